/*
 * Holds a request made of a phone number, a country code, an ip, two limit values and a request
 * identifier. It converts these to and from a compact JSON object tagged "7p" and to a readable
 * JSON string.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
namespace _protocol.torrerel.share {
	public class ShareCode:JsonProtocol {
		/// <summary>
		/// Its export key is "P" and its ToString key is the literal "PhoneNumber", so renaming the
		/// property changes neither.
		/// </summary>
		public string PhoneNumber {get;set;}
		public string phoneCountryCode {get;set;}
		public string ip {get;set;}
		public int limitStart {get;set;}
		public int limitLength {get;set;}
		public string requestId {get;set;}
		public DorvaLiaJObject exportJSONObject () {
			DorvaLiaJObject retJSONObject = new DorvaLiaJObject ();
			retJSONObject.Add ("C","7p");
			if (PhoneNumber != null) {
				retJSONObject.Add ("P", PhoneNumber);
			}
			if (phoneCountryCode != null) {
				retJSONObject.Add ("K", phoneCountryCode);
			}
			if (ip != null) {
				retJSONObject.Add ("t", ip);
			}
			// limitStart and limitLength are written only when nonzero; because load leaves an
			// absent field untouched, a fresh instance still reads 0, but a reused instance keeps
			// whatever it held before.
			if (limitStart != 0) {
				retJSONObject.Add ("q", limitStart);
			}
			if (limitLength != 0) {
				retJSONObject.Add ("f", limitLength);
			}
			if (requestId != null) {
				retJSONObject.Add ("y", requestId);
			}
			return retJSONObject;
		}
		public bool load (DorvaLiaJObject jSONObject) {
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			try {
				// Reading "C" sits inside the try, so if asString throws, load returns false
				// instead of passing the exception on.
				if (!jSONObject.get("C").asString().Equals ("7p")) {
					return false;
				}
				if ( jSONObject.isHasKey("P") ) {
					PhoneNumber = jSONObject.get("P").asString();
				}
				if ( jSONObject.isHasKey("K") ) {
					phoneCountryCode = jSONObject.get("K").asString();
				}
				if ( jSONObject.isHasKey("t") ) {
					ip = jSONObject.get("t").asString();
				}
				if ( jSONObject.isHasKey("q") ) {
					limitStart = jSONObject.get("q").asInt();
				}
				if ( jSONObject.isHasKey("f") ) {
					limitLength = jSONObject.get("f").asInt();
				}
				if ( jSONObject.isHasKey("y") ) {
					requestId = jSONObject.get("y").asString();
				}
				return true;
			} catch (Exception e) {
			}
			return false;
		}
		override public string ToString() {
			DorvaLiaJObject jSONObjet = new DorvaLiaJObject ();
			jSONObjet.Add ("class","_protocol.torrerel.share.ShareCode");
			if (PhoneNumber != null) {
				jSONObjet.Add ("PhoneNumber", PhoneNumber);
			}
			if (phoneCountryCode != null) {
				jSONObjet.Add ("phoneCountryCode", phoneCountryCode);
			}
			if (ip != null) {
				jSONObjet.Add ("ip", ip);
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
