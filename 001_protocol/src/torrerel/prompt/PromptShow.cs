/*
 * Moves a prompt record with title, content, web path, image reference, rank, timestamps and a
 * belong category between instance properties and a compact JSON object tagged "7C". load reads
 * back whatever keys exportJSONObject wrote, and ToString gives the same fields under their full
 * names for logging.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
namespace _protocol.torrerel.prompt {
	public class PromptShow:JsonProtocol {
		/// <summary>
		/// These constants name the belong values 1 to 4 listed at that property; nothing in this
		/// class enforces that belong holds one of them.
		/// </summary>
		public static readonly int NOT_ACTIVETED_PROMPT = 1;
		public static readonly int RECHARGE_PROMPT = 2;
		public static readonly int RECHARGE_MONEY = 3;
		public static readonly int SERVICE_CENTER_PROMPT = 4;
		public string skey {get;set;}
		public string webPath {get;set;}
		public string title {get;set;}
		public int id {get;set;}
		// 排序
		public int rank {get;set;}
		public string content {get;set;}
		public long updateTime {get;set;}
		public long addTime {get;set;}
		// 归属 1=注册激活区 2=充值区 3=充值区-金额 4=客服中心
		public int belong {get;set;}
		public string imgUrlId {get;set;}
		public DorvaLiaJObject exportJSONObject () {
			DorvaLiaJObject retJSONObject = new DorvaLiaJObject ();
			retJSONObject.Add ("C","7C");
			if (skey != null) {
				retJSONObject.Add ("H", skey);
			}
			if (webPath != null) {
				retJSONObject.Add ("v", webPath);
			}
			if (title != null) {
				retJSONObject.Add ("K", title);
			}
			if (id != 0) {
				retJSONObject.Add ("N", id);
			}
			if (rank != 0) {
				retJSONObject.Add ("b", rank);
			}
			if (content != null) {
				// The same letter means different fields in different protocol classes: "M" is
				// content here but the success flag in ExResult, so a key only has meaning
				// together with the "C" tag.
				retJSONObject.Add ("M", content);
			}
			if (updateTime != 0L) {
				retJSONObject.Add ("D", updateTime);
			}
			if (addTime != 0L) {
				retJSONObject.Add ("l", addTime);
			}
			// A belong of 0 is outside the listed values and is sent by omitting "Q", so a
			// receiver keeps belong at 0 on a fresh instance.
			if (belong != 0) {
				retJSONObject.Add ("Q", belong);
			}
			if (imgUrlId != null) {
				retJSONObject.Add ("Y", imgUrlId);
			}
			return retJSONObject;
		}
		public bool load (DorvaLiaJObject jSONObject) {
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			try {
				// The tag is checked before any property is written, so an object of another type
				// leaves this instance unchanged.
				if (!jSONObject.get("C").asString().Equals ("7C")) {
					return false;
				}
				if ( jSONObject.isHasKey("H") ) {
					skey = jSONObject.get("H").asString();
				}
				if ( jSONObject.isHasKey("v") ) {
					webPath = jSONObject.get("v").asString();
				}
				if ( jSONObject.isHasKey("K") ) {
					title = jSONObject.get("K").asString();
				}
				if ( jSONObject.isHasKey("N") ) {
					id = jSONObject.get("N").asInt();
				}
				if ( jSONObject.isHasKey("b") ) {
					rank = jSONObject.get("b").asInt();
				}
				if ( jSONObject.isHasKey("M") ) {
					content = jSONObject.get("M").asString();
				}
				if ( jSONObject.isHasKey("D") ) {
					updateTime = jSONObject.get("D").asLong();
				}
				if ( jSONObject.isHasKey("l") ) {
					addTime = jSONObject.get("l").asLong();
				}
				if ( jSONObject.isHasKey("Q") ) {
					belong = jSONObject.get("Q").asInt();
				}
				if ( jSONObject.isHasKey("Y") ) {
					imgUrlId = jSONObject.get("Y").asString();
				}
				return true;
			} catch (Exception e) {
			}
			return false;
		}
		/// <summary>
		/// An object built this way has a "class" key and no "C" key, so load would reject it.
		/// </summary>
		override public string ToString() {
			DorvaLiaJObject jSONObjet = new DorvaLiaJObject ();
			jSONObjet.Add ("class","_protocol.torrerel.prompt.PromptShow");
			if (skey != null) {
				jSONObjet.Add ("skey", skey);
			}
			if (webPath != null) {
				jSONObjet.Add ("webPath", webPath);
			}
			if (title != null) {
				jSONObjet.Add ("title", title);
			}
			if (id != 0) {
				jSONObjet.Add ("id", id);
			}
			if (rank != 0) {
				jSONObjet.Add ("rank", rank);
			}
			if (content != null) {
				jSONObjet.Add ("content", content);
			}
			if (updateTime != 0L) {
				jSONObjet.Add ("updateTime", updateTime);
			}
			if (addTime != 0L) {
				jSONObjet.Add ("addTime", addTime);
			}
			if (belong != 0) {
				jSONObjet.Add ("belong", belong);
			}
			if (imgUrlId != null) {
				jSONObjet.Add ("imgUrlId", imgUrlId);
			}
			return jSONObjet.ToString ();
		}
	}
}
