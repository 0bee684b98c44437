/*
 * Maps a reply holding a request identifier, a success flag and a failure text onto a compact JSON
 * object tagged "6V" and back, and renders a readable JSON string for logs.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
namespace _protocol {
	public class ExResult:JsonProtocol {
		public string requestId {get;set;}
		public bool successful {get;set;}
		public string failMsg {get;set;}
		public DorvaLiaJObject exportJSONObject () {
			DorvaLiaJObject retJSONObject = new DorvaLiaJObject ();
			retJSONObject.Add ("C","6V");
			if (requestId != null) {
				retJSONObject.Add ("B", requestId);
			}
			// Only true is written, and false is sent by leaving "M" out; e.g. successful=false,
			// failMsg="x" exports just {"C":"6V","r":"x"}.
			if (successful) {
				retJSONObject.Add ("M", successful);
			}
			if (failMsg != null) {
				retJSONObject.Add ("r", failMsg);
			}
			return retJSONObject;
		}
		public bool load (DorvaLiaJObject jSONObject) {
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			try {
				if (!jSONObject.get("C").asString().Equals ("6V")) {
					return false;
				}
				if ( jSONObject.isHasKey("B") ) {
					requestId = jSONObject.get("B").asString();
				}
				// A missing "M" leaves successful at its current value, which is false only on a
				// fresh instance.
				if ( jSONObject.isHasKey("M") ) {
					successful = jSONObject.get("M").asBool();
				}
				if ( jSONObject.isHasKey("r") ) {
					failMsg = jSONObject.get("r").asString();
				}
				return true;
			} catch (Exception e) {
			}
			return false;
		}
		override public string ToString() {
			DorvaLiaJObject jSONObjet = new DorvaLiaJObject ();
			jSONObjet.Add ("class","_protocol.ExResult");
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
