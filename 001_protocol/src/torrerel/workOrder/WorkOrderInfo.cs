/*
 * Transfers a work order record, covering user, nickname, title, content, image id, reply text,
 * replier, reply time and reply state, between its properties and a compact JSON object tagged
 * "75". exportJSONObject writes each string that is not null and each number that is not zero
 * under a one-character key, and load reads each key back only if it is present. ToString writes
 * the same values under full property names after a "class" entry, so it suits logs but cannot be
 * fed back to load.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
namespace _protocol.torrerel.workOrder {
	public class WorkOrderInfo:JsonProtocol {
		public string user {get;set;}
		public string nickName {get;set;}
		public string replyPersonNickName {get;set;}
		public string webPath {get;set;}
		public string skey {get;set;}
		public int id {get;set;}
		public long receiveTime {get;set;}
		public int sendMemberId {get;set;}
		public string workOrderTitle {get;set;}
		public string workOrderContent {get;set;}
		/// <summary>
		/// imgUrlId is an int here, exported only when nonzero and read back with asInt.
		/// </summary>
		public int imgUrlId {get;set;}
		public string liveChatReply {get;set;}
		public int replyPerson {get;set;}
		public long replyTime {get;set;}
		/// <summary>
		/// A replyState of 0 is never exported, so a receiver cannot see an explicit 0 state; it
		/// reads as 0 only on a fresh instance.
		/// </summary>
		public int replyState {get;set;}
		public DorvaLiaJObject exportJSONObject () {
			DorvaLiaJObject retJSONObject = new DorvaLiaJObject ();
			// The tag is stored as the string "75" and load compares strings, so a value in "C" is
			// accepted only if asString yields exactly "75".
			retJSONObject.Add ("C","75");
			if (user != null) {
				retJSONObject.Add ("5", user);
			}
			if (nickName != null) {
				retJSONObject.Add ("V", nickName);
			}
			if (replyPersonNickName != null) {
				retJSONObject.Add ("1", replyPersonNickName);
			}
			if (webPath != null) {
				retJSONObject.Add ("p", webPath);
			}
			if (skey != null) {
				retJSONObject.Add ("b", skey);
			}
			if (id != 0) {
				retJSONObject.Add ("k", id);
			}
			// receiveTime and replyTime are longs written only when nonzero, e.g. receiveTime=5,
			// replyTime=0 exports "9":5 and no "G".
			if (receiveTime != 0L) {
				retJSONObject.Add ("9", receiveTime);
			}
			if (sendMemberId != 0) {
				retJSONObject.Add ("Q", sendMemberId);
			}
			if (workOrderTitle != null) {
				retJSONObject.Add ("3", workOrderTitle);
			}
			if (workOrderContent != null) {
				retJSONObject.Add ("6", workOrderContent);
			}
			if (imgUrlId != 0) {
				retJSONObject.Add ("c", imgUrlId);
			}
			if (liveChatReply != null) {
				retJSONObject.Add ("8", liveChatReply);
			}
			if (replyPerson != 0) {
				retJSONObject.Add ("O", replyPerson);
			}
			if (replyTime != 0L) {
				retJSONObject.Add ("G", replyTime);
			}
			if (replyState != 0) {
				retJSONObject.Add ("a", replyState);
			}
			return retJSONObject;
		}
		/// <summary>
		/// Fifteen optional keys are read one by one after the tag check; keys not listed here are
		/// ignored, and a missing key leaves that property as it was.
		/// </summary>
		public bool load (DorvaLiaJObject jSONObject) {
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			try {
				if (!jSONObject.get("C").asString().Equals ("75")) {
					return false;
				}
				if ( jSONObject.isHasKey("5") ) {
					user = jSONObject.get("5").asString();
				}
				if ( jSONObject.isHasKey("V") ) {
					nickName = jSONObject.get("V").asString();
				}
				if ( jSONObject.isHasKey("1") ) {
					replyPersonNickName = jSONObject.get("1").asString();
				}
				if ( jSONObject.isHasKey("p") ) {
					webPath = jSONObject.get("p").asString();
				}
				if ( jSONObject.isHasKey("b") ) {
					skey = jSONObject.get("b").asString();
				}
				if ( jSONObject.isHasKey("k") ) {
					id = jSONObject.get("k").asInt();
				}
				if ( jSONObject.isHasKey("9") ) {
					receiveTime = jSONObject.get("9").asLong();
				}
				if ( jSONObject.isHasKey("Q") ) {
					sendMemberId = jSONObject.get("Q").asInt();
				}
				if ( jSONObject.isHasKey("3") ) {
					workOrderTitle = jSONObject.get("3").asString();
				}
				if ( jSONObject.isHasKey("6") ) {
					workOrderContent = jSONObject.get("6").asString();
				}
				if ( jSONObject.isHasKey("c") ) {
					imgUrlId = jSONObject.get("c").asInt();
				}
				if ( jSONObject.isHasKey("8") ) {
					liveChatReply = jSONObject.get("8").asString();
				}
				if ( jSONObject.isHasKey("O") ) {
					replyPerson = jSONObject.get("O").asInt();
				}
				if ( jSONObject.isHasKey("G") ) {
					replyTime = jSONObject.get("G").asLong();
				}
				if ( jSONObject.isHasKey("a") ) {
					replyState = jSONObject.get("a").asInt();
				}
				return true;
			} catch (Exception e) {
			}
			return false;
		}
		/// <summary>
		/// Unlike export, this uses the property names as keys, e.g. workOrderTitle instead of "3".
		/// </summary>
		override public string ToString() {
			DorvaLiaJObject jSONObjet = new DorvaLiaJObject ();
			jSONObjet.Add ("class","_protocol.torrerel.workOrder.WorkOrderInfo");
			if (user != null) {
				jSONObjet.Add ("user", user);
			}
			if (nickName != null) {
				jSONObjet.Add ("nickName", nickName);
			}
			if (replyPersonNickName != null) {
				jSONObjet.Add ("replyPersonNickName", replyPersonNickName);
			}
			if (webPath != null) {
				jSONObjet.Add ("webPath", webPath);
			}
			if (skey != null) {
				jSONObjet.Add ("skey", skey);
			}
			if (id != 0) {
				jSONObjet.Add ("id", id);
			}
			if (receiveTime != 0L) {
				jSONObjet.Add ("receiveTime", receiveTime);
			}
			if (sendMemberId != 0) {
				jSONObjet.Add ("sendMemberId", sendMemberId);
			}
			if (workOrderTitle != null) {
				jSONObjet.Add ("workOrderTitle", workOrderTitle);
			}
			if (workOrderContent != null) {
				jSONObjet.Add ("workOrderContent", workOrderContent);
			}
			if (imgUrlId != 0) {
				jSONObjet.Add ("imgUrlId", imgUrlId);
			}
			if (liveChatReply != null) {
				jSONObjet.Add ("liveChatReply", liveChatReply);
			}
			if (replyPerson != 0) {
				jSONObjet.Add ("replyPerson", replyPerson);
			}
			if (replyTime != 0L) {
				jSONObjet.Add ("replyTime", replyTime);
			}
			if (replyState != 0) {
				jSONObjet.Add ("replyState", replyState);
			}
			return jSONObjet.ToString ();
		}
	}
}
