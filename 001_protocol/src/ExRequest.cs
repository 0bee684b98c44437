/*
 * Carries a request identifier to and from a compact JSON object tagged with type code "6W", and
 * renders a readable JSON string with full field names for logging.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
namespace _protocol {
	public class ExRequest:JsonProtocol {
		public string requestId {get;set;}
		public DorvaLiaJObject exportJSONObject () {
			DorvaLiaJObject retJSONObject = new DorvaLiaJObject ();
			retJSONObject.Add ("C","6W");
			// A null requestId leaves key "A" out, so the exported object may hold only the "C"
			// tag.
			if (requestId != null) {
				retJSONObject.Add ("A", requestId);
			}
			return retJSONObject;
		}
		public bool load (DorvaLiaJObject jSONObject) {
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			try {
				// The tag check is an exact, case-sensitive string match; a different tag returns
				// false before any field is touched.
				if (!jSONObject.get("C").asString().Equals ("6W")) {
					return false;
				}
				if ( jSONObject.isHasKey("A") ) {
					requestId = jSONObject.get("A").asString();
				}
				return true;
			} catch (Exception e) {
			}
			return false;
		}
		override public string ToString() {
			DorvaLiaJObject jSONObjet = new DorvaLiaJObject ();
			jSONObjet.Add ("class","_protocol.ExRequest");
			if (requestId != null) {
				jSONObjet.Add ("requestId", requestId);
			}
			return jSONObjet.ToString ();
		}
	}
}
