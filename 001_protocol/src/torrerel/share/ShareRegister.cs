/*
 * Serializes a request holding a phone number, a phone verification code, a share code, two limit
 * values and a request identifier into a compact JSON object tagged "7n". It loads that object
 * back and prints the fields as readable JSON. Its key letters differ from ShareCode's for similar
 * fields, e.g. PhoneNumber is "5" here and "P" there, so each class must be read with its own
 * load.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
namespace _protocol.torrerel.share {
	//分享验证码
	public class ShareRegister:JsonProtocol {
		public string PhoneNumber {get;set;}
		public string PhoneVerificationCode {get;set;}
		public string ShareCode {get;set;}
		public int limitStart {get;set;}
		public int limitLength {get;set;}
		public string requestId {get;set;}
		public DorvaLiaJObject exportJSONObject () {
			DorvaLiaJObject retJSONObject = new DorvaLiaJObject ();
			retJSONObject.Add ("C","7n");
			if (PhoneNumber != null) {
				retJSONObject.Add ("5", PhoneNumber);
			}
			if (PhoneVerificationCode != null) {
				retJSONObject.Add ("s", PhoneVerificationCode);
			}
			if (ShareCode != null) {
				retJSONObject.Add ("k", ShareCode);
			}
			// Zero limits are dropped, e.g. limitStart=0, limitLength=20 exports "O":20 and no
			// "M".
			if (limitStart != 0) {
				retJSONObject.Add ("M", limitStart);
			}
			if (limitLength != 0) {
				retJSONObject.Add ("O", limitLength);
			}
			if (requestId != null) {
				retJSONObject.Add ("B", requestId);
			}
			return retJSONObject;
		}
		public bool load (DorvaLiaJObject jSONObject) {
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			try {
				// A mismatched tag returns false before any property is touched; once the tag
				// matches, each key is optional and read independently.
				if (!jSONObject.get("C").asString().Equals ("7n")) {
					return false;
				}
				if ( jSONObject.isHasKey("5") ) {
					PhoneNumber = jSONObject.get("5").asString();
				}
				if ( jSONObject.isHasKey("s") ) {
					PhoneVerificationCode = jSONObject.get("s").asString();
				}
				if ( jSONObject.isHasKey("k") ) {
					ShareCode = jSONObject.get("k").asString();
				}
				if ( jSONObject.isHasKey("M") ) {
					limitStart = jSONObject.get("M").asInt();
				}
				if ( jSONObject.isHasKey("O") ) {
					limitLength = jSONObject.get("O").asInt();
				}
				if ( jSONObject.isHasKey("B") ) {
					requestId = jSONObject.get("B").asString();
				}
				return true;
			} catch (Exception e) {
			}
			return false;
		}
		override public string ToString() {
			DorvaLiaJObject jSONObjet = new DorvaLiaJObject ();
			jSONObjet.Add ("class","_protocol.torrerel.share.ShareRegister");
			if (PhoneNumber != null) {
				jSONObjet.Add ("PhoneNumber", PhoneNumber);
			}
			if (PhoneVerificationCode != null) {
				jSONObjet.Add ("PhoneVerificationCode", PhoneVerificationCode);
			}
			if (ShareCode != null) {
				jSONObjet.Add ("ShareCode", ShareCode);
			}
			if (limitStart != 0) {
				jSONObjet.Add ("limitStart", limitStart);
			}
			if (limitLength != 0) {
				jSONObjet.Add ("limitLength", limitLength);
			}
			if (requestId != null) {
				jSONObjet.Add ("requestId", requestId);
			}
			return jSONObjet.ToString ();
		}
	}
}
