/*
 * Holds the "9U" reply of count, request identifier, success flag and failure message, converting
 * it to a compact JSON object, back from one, and to a readable string.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
namespace _protocol.torrerel.system.Setting.userSetting {
	public class DeleteSystemUserResult:JsonProtocol {
		public long nums {get;set;}
		public string requestId {get;set;}
		public bool successful {get;set;}
		public string failMsg {get;set;}
		public DorvaLiaJObject exportJSONObject () {
			DorvaLiaJObject retJSONObject = new DorvaLiaJObject ();
			retJSONObject.Add ("C","9U");
			if (nums != 0L) {
				// nums 0 and successful false are both dropped on export, so an empty reply
				// {"C":"9U"} loads as nums 0 and successful false on a fresh instance.
				retJSONObject.Add ("v", nums);
			}
			if (requestId != null) {
				retJSONObject.Add ("T", requestId);
			}
			if (successful) {
				retJSONObject.Add ("2", successful);
			}
			if (failMsg != null) {
				retJSONObject.Add ("c", failMsg);
			}
			return retJSONObject;
		}
		public bool load (DorvaLiaJObject jSONObject) {
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			try {
				// Only tag "9U" is accepted; the request's tag "9V" differs by one character, so a
				// request object loaded here returns false.
				if (!jSONObject.get("C").asString().Equals ("9U")) {
					return false;
				}
				if ( jSONObject.isHasKey("v") ) {
					nums = jSONObject.get("v").asLong();
				}
				if ( jSONObject.isHasKey("T") ) {
					requestId = jSONObject.get("T").asString();
				}
				if ( jSONObject.isHasKey("2") ) {
					successful = jSONObject.get("2").asBool();
				}
				if ( jSONObject.isHasKey("c") ) {
					failMsg = jSONObject.get("c").asString();
				}
				return true;
			} catch (Exception e) {
			}
			return false;
		}
		/// <summary>
		/// The output lists only fields with non-default values, after a "class" entry naming this
		/// type.
		/// </summary>
		override public string ToString() {
			DorvaLiaJObject jSONObjet = new DorvaLiaJObject ();
			jSONObjet.Add ("class","_protocol.torrerel.system.Setting.userSetting.DeleteSystemUserResult");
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
