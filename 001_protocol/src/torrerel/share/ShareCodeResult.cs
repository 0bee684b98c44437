/*
 * Carries a count, a request identifier, a success flag and a failure message as the "7m" reply,
 * with export, load and readable ToString forms.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
namespace _protocol.torrerel.share {
	public class ShareCodeResult:JsonProtocol {
		public long nums {get;set;}
		public string requestId {get;set;}
		public bool successful {get;set;}
		public string failMsg {get;set;}
		public DorvaLiaJObject exportJSONObject () {
			DorvaLiaJObject retJSONObject = new DorvaLiaJObject ();
			retJSONObject.Add ("C","7m");
			// nums is a long; a value of 0 is omitted, and any other value is read back with
			// asLong to match the property type.
			if (nums != 0L) {
				retJSONObject.Add ("8", nums);
			}
			if (requestId != null) {
				retJSONObject.Add ("t", requestId);
			}
			// Key "4" appears only when successful is true; a receiver with a fresh instance reads
			// its absence as false.
			if (successful) {
				retJSONObject.Add ("4", successful);
			}
			if (failMsg != null) {
				retJSONObject.Add ("k", failMsg);
			}
			return retJSONObject;
		}
		public bool load (DorvaLiaJObject jSONObject) {
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			try {
				if (!jSONObject.get("C").asString().Equals ("7m")) {
					return false;
				}
				if ( jSONObject.isHasKey("8") ) {
					nums = jSONObject.get("8").asLong();
				}
				if ( jSONObject.isHasKey("t") ) {
					requestId = jSONObject.get("t").asString();
				}
				if ( jSONObject.isHasKey("4") ) {
					successful = jSONObject.get("4").asBool();
				}
				// failMsg is independent of successful: load keeps both if both are present, and
				// no check ties them together.
				if ( jSONObject.isHasKey("k") ) {
					failMsg = jSONObject.get("k").asString();
				}
				return true;
			} catch (Exception e) {
			}
			return false;
		}
		override public string ToString() {
			DorvaLiaJObject jSONObjet = new DorvaLiaJObject ();
			jSONObjet.Add ("class","_protocol.torrerel.share.ShareCodeResult");
			if (nums != 0L) {
				jSONObjet.Add ("nums", nums);
			}
			if (requestId != null) {
				jSONObjet.Add ("requestId", requestId);
			}
			if (successful) {
				jSONObjet.Add ("successful", successful);
			}
			if (failMsg != null) {
				jSONObjet.Add ("failMsg", failMsg);
			}
			return jSONObjet.ToString ();
		}
	}
}
