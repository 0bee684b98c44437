/*
 * Builds and parses the "9V" request holding memberID, status, adminId, password, two limit values
 * and a request identifier, and renders a readable JSON string of them. exportJSONObject sends
 * every non-default value, password included, while ToString shows only that a password is
 * present.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
namespace _protocol.torrerel.system.Setting.userSetting {
	public class DeleteSystemUser:JsonProtocol {
		/// <summary>
		/// memberID is a string while adminId is an int; export writes them under "w" and "R", and
		/// load reads them back with asString and asInt to match.
		/// </summary>
		public string memberID {get;set;}
		public int status {get;set;}
		public int adminId {get;set;}
		public string password {get;set;}
		public int limitStart {get;set;}
		public int limitLength {get;set;}
		public string requestId {get;set;}
		public DorvaLiaJObject exportJSONObject () {
			DorvaLiaJObject retJSONObject = new DorvaLiaJObject ();
			retJSONObject.Add ("C","9V");
			if (memberID != null) {
				retJSONObject.Add ("w", memberID);
			}
			// A status of 0 is not written, so the receiver cannot tell 0 apart from an absent
			// status.
			if (status != 0) {
				retJSONObject.Add ("n", status);
			}
			if (adminId != 0) {
				retJSONObject.Add ("R", adminId);
			}
			if (password != null) {
				retJSONObject.Add ("S", password);
			}
			if (limitStart != 0) {
				retJSONObject.Add ("x", limitStart);
			}
			if (limitLength != 0) {
				retJSONObject.Add ("z", limitLength);
			}
			if (requestId != null) {
				retJSONObject.Add ("f", requestId);
			}
			return retJSONObject;
		}
		public bool load (DorvaLiaJObject jSONObject) {
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			try {
				if (!jSONObject.get("C").asString().Equals ("9V")) {
					return false;
				}
				if ( jSONObject.isHasKey("w") ) {
					memberID = jSONObject.get("w").asString();
				}
				if ( jSONObject.isHasKey("n") ) {
					status = jSONObject.get("n").asInt();
				}
				if ( jSONObject.isHasKey("R") ) {
					adminId = jSONObject.get("R").asInt();
				}
				if ( jSONObject.isHasKey("S") ) {
					password = jSONObject.get("S").asString();
				}
				if ( jSONObject.isHasKey("x") ) {
					limitStart = jSONObject.get("x").asInt();
				}
				if ( jSONObject.isHasKey("z") ) {
					limitLength = jSONObject.get("z").asInt();
				}
				if ( jSONObject.isHasKey("f") ) {
					requestId = jSONObject.get("f").asString();
				}
				return true;
			} catch (Exception e) {
			}
			return false;
		}
		override public string ToString() {
			DorvaLiaJObject jSONObjet = new DorvaLiaJObject ();
			jSONObjet.Add ("class","_protocol.torrerel.system.Setting.userSetting.DeleteSystemUser");
			if (memberID != null) {
				jSONObjet.Add ("memberID", memberID);
			}
			if (status != 0) {
				jSONObjet.Add ("status", status);
			}
			if (adminId != 0) {
				jSONObjet.Add ("adminId", adminId);
			}
			// ToString prints a fixed "******" in place of any set password, so its text does not
			// contain the password's value; a null password leaves the key out entirely.
			if (password != null) {
				jSONObjet.Add ("password", "******");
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
