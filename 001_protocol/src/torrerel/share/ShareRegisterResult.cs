/*
 * Encodes the "7o" reply of count, request identifier, success flag and failure message as a
 * compact JSON object, restores it, and formats it with full names.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
namespace _protocol.torrerel.share {
	public class ShareRegisterResult:JsonProtocol {
		public long nums {get;set;}
		public string requestId {get;set;}
		public bool successful {get;set;}
		public string failMsg {get;set;}
		public DorvaLiaJObject exportJSONObject () {
			DorvaLiaJObject retJSONObject = new DorvaLiaJObject ();
			retJSONObject.Add ("C","7o");
			// These are the same fields as in ShareCodeResult but under other letters ("3", "d",
			// "b", "i"), so neither reply can be loaded into the other's class, and the tag check
			// rejects it anyway.
			if (nums != 0L) {
				retJSONObject.Add ("3", nums);
			}
			if (requestId != null) {
				retJSONObject.Add ("d", requestId);
			}
			if (successful) {
				retJSONObject.Add ("b", successful);
			}
			if (failMsg != null) {
				retJSONObject.Add ("i", failMsg);
			}
			return retJSONObject;
		}
		public bool load (DorvaLiaJObject jSONObject) {
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			try {
				if (!jSONObject.get("C").asString().Equals ("7o")) {
					return false;
				}
				if ( jSONObject.isHasKey("3") ) {
					nums = jSONObject.get("3").asLong();
				}
				if ( jSONObject.isHasKey("d") ) {
					requestId = jSONObject.get("d").asString();
				}
				if ( jSONObject.isHasKey("b") ) {
					// asBool fills successful only if "b" is present; export never writes false,
					// so a reply loaded into a reused instance can still show an earlier true.
					successful = jSONObject.get("b").asBool();
				}
				if ( jSONObject.isHasKey("i") ) {
					failMsg = jSONObject.get("i").asString();
				}
				return true;
			} catch (Exception e) {
			}
			return false;
		}
		override public string ToString() {
			DorvaLiaJObject jSONObjet = new DorvaLiaJObject ();
			jSONObjet.Add ("class","_protocol.torrerel.share.ShareRegisterResult");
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
