/*
 * Holds the filter for message queries: a bind id, a content string, and a start and end time as
 * long values. exportJSONObject writes each non-default field under a single-letter key beside the
 * fixed "C" tag, and load reads them back only when that tag matches. The count and page requests
 * nest it through these same two methods.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;

namespace _protocol.liveChat.message
{
	/**
	 * 消息查询条件
	 */
	public class PHPMessageCondition : JsonProtocol
	{
		/**
		 * 绑定id
		 */
		public int bindId { get; set; }
		/**
		 * 聊天内容
		 */
		public string content { get; set; }
		/**
		 * 开始时间
		 */
		public long startTime { get; set; }
		/**
		 * 结束时间
		 */
		public long endTime { get; set; }
		public DorvaLiaJObject exportJSONObject ()
		{
			DorvaLiaJObject jsonObject = new DorvaLiaJObject ();
			jsonObject.Add ("C", "8X");
			if (bindId != 0) {
				jsonObject.Add ("l", bindId);
			}
			if (content != null) {
				jsonObject.Add ("d", content);

			}
			// Times are 64-bit and read with asLong. A time of 0 is omitted, so an unset bound
			// reads back as 0.
			if (startTime != 0) {
				jsonObject.Add ("c", startTime);
			}
			if (endTime != 0) {
				jsonObject.Add ("e", endTime);
			}
			return jsonObject;
		}
		/// <summary>
		/// Any exception during reading is caught and gives false.
		/// </summary>
		public  bool load(DorvaLiaJObject jSONObject){
			if (!(jSONObject.isHasKey ("C"))) {
				return false;
			}
			try {
				if (!(jSONObject.get ("C").asString ().Equals ("8X"))) {
					return false;
				}
				if (jSONObject.isHasKey ("l")) {
					bindId=(jSONObject.get ("l").asInt ());
				}
				if (jSONObject.isHasKey ("d")) {
					content=(jSONObject.get ("d").asString ());
				}
				if (jSONObject.isHasKey ("c")) {
					startTime=(jSONObject.get ("c").asLong ());
				}
				if (jSONObject.isHasKey ("e")) {
					endTime=(jSONObject.get ("e").asLong ());
				}
				return true;
			} catch (Exception) {
			}
			return false;
		}
		public override  string ToString(){
			DorvaLiaJObject jsonObject = new DorvaLiaJObject();
			jsonObject.Add ("class", "_protocol.liveChat.message.PHPMessageCondition");
			if (bindId != 0) {
				jsonObject.Add ("bindId", bindId);
			}
			if (content != null) {
				jsonObject.Add ("content", content);

			}
			if (startTime != 0) {
				jsonObject.Add ("startTime", startTime);
			}
			if (endTime != 0) {
				jsonObject.Add ("endTime", endTime);
			}
			return jsonObject.ToString ();	
		}
	    
	}
}
