/*
 * Serializes a record of nickName, id, content text, addTime, adoptId and membersId to a compact
 * JSON object tagged "6U", restores it from such an object, and formats it as readable JSON.
 * exportJSONObject and load must agree on the single-character keys, because a key changed on one
 * side only is skipped by load without error.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
namespace _protocol.torrerel.order.adopot {
	public class AdoptLogShow:JsonProtocol {
		/// <summary>
		/// These static text values belong to no instance, so neither exportJSONObject nor ToString
		/// writes them, and load does not check content against them.
		/// </summary>
		public static readonly string SUBSCRIBE_SUCCESS = "预约成功";
		public static readonly string BUY_SUCCESS = "抢购成功";
		public static readonly string PAY_SUCCESS = "支付成功";
		public static readonly string PAY_AGAIN = "驳回付款信息";
		public static readonly string VERIFY_FROTRANSFEROR_MEMBER = "待卖家确认";
		public static readonly string PAY_ERROR = "订单失败";
		public static readonly string FRO_SYSTEM = "系统分配";
		public static readonly string ADOPT_FREEZE = "订单被冻结";
		public string nickName {get;set;}
		public int id {get;set;}
		public string content {get;set;}
		public long addTime {get;set;}
		public int adoptId {get;set;}
		public int membersId {get;set;}
		public DorvaLiaJObject exportJSONObject () {
			DorvaLiaJObject retJSONObject = new DorvaLiaJObject ();
			retJSONObject.Add ("C","6U");
			if (nickName != null) {
				retJSONObject.Add ("Z", nickName);
			}
			// Zero numeric fields are omitted, so an id of 0 and a missing id look the same to the
			// receiver.
			if (id != 0) {
				retJSONObject.Add ("p", id);
			}
			if (content != null) {
				retJSONObject.Add ("9", content);
			}
			if (addTime != 0L) {
				retJSONObject.Add ("4", addTime);
			}
			if (adoptId != 0) {
				retJSONObject.Add ("Q", adoptId);
			}
			if (membersId != 0) {
				retJSONObject.Add ("N", membersId);
			}
			return retJSONObject;
		}
		public bool load (DorvaLiaJObject jSONObject) {
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			try {
				if (!jSONObject.get("C").asString().Equals ("6U")) {
					return false;
				}
				if ( jSONObject.isHasKey("Z") ) {
					nickName = jSONObject.get("Z").asString();
				}
				if ( jSONObject.isHasKey("p") ) {
					id = jSONObject.get("p").asInt();
				}
				if ( jSONObject.isHasKey("9") ) {
					content = jSONObject.get("9").asString();
				}
				if ( jSONObject.isHasKey("4") ) {
					addTime = jSONObject.get("4").asLong();
				}
				if ( jSONObject.isHasKey("Q") ) {
					adoptId = jSONObject.get("Q").asInt();
				}
				if ( jSONObject.isHasKey("N") ) {
					membersId = jSONObject.get("N").asInt();
				}
				return true;
			} catch (Exception e) {
			}
			return false;
		}
		override public string ToString() {
			DorvaLiaJObject jSONObjet = new DorvaLiaJObject ();
			jSONObjet.Add ("class","_protocol.torrerel.order.adopot.AdoptLogShow");
			if (nickName != null) {
				jSONObjet.Add ("nickName", nickName);
			}
			if (id != 0) {
				jSONObjet.Add ("id", id);
			}
			if (content != null) {
				jSONObjet.Add ("content", content);
			}
			if (addTime != 0L) {
				jSONObjet.Add ("addTime", addTime);
			}
			if (adoptId != 0) {
				jSONObjet.Add ("adoptId", adoptId);
			}
			if (membersId != 0) {
				jSONObjet.Add ("membersId", membersId);
			}
			return jSONObjet.ToString ();
		}
	}
}
