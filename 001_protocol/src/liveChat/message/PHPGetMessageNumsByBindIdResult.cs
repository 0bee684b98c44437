/*
 * Returns a message count with a request id, success flag and failure reason under short keys
 * beside the fixed "C" tag. load accepts only that tag, and ToString repeats the values under full
 * names.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;

namespace _protocol.liveChat.message
{
	/**
	 * 查询消息数量结果
	 */
	public class PHPGetMessageNumsByBindIdResult : JsonProtocol
	{
		/**
		 * 消息数
		 */
		public int nums { get; set; }
		/**
		 * 标识
		 */
		public string requestId { get; set; }
		/**
		 * 结果
		 */
		public bool successful { get; set; }
		/**
		 * 失败原因
		 */
		public string failMsg { get; set; }
		public DorvaLiaJObject exportJSONObject ()
		{
			DorvaLiaJObject jsonObject = new DorvaLiaJObject ();
			jsonObject.Add ("C", "86");
			// A count of 0 is not written. load then leaves nums at its default, so a zero count
			// reads back as 0 on a fresh instance.
			if (nums != 0) {
				jsonObject.Add ("b", nums);
			}
			if (requestId != null) {
				jsonObject.Add ("D", requestId);

			}
			// False is omitted the same way, so a result with nums 0 and successful false exports
			// only the tag and any non-null strings.
			if (successful) {
				jsonObject.Add ("1", successful);
			}
			if (failMsg != null) {
				jsonObject.Add ("d", failMsg);

			}
			return jsonObject;
		}
		/// <summary>
		/// Properties are set as each key is read, and keys absent from the input keep whatever
		/// value the instance already had.
		/// </summary>
		public  bool load(DorvaLiaJObject jSONObject){
			if (!(jSONObject.isHasKey ("C"))) {
				return false;
			}
			try {
				if (!(jSONObject.get ("C").asString ().Equals ("86"))) {
					return false;
				}
				if (jSONObject.isHasKey ("b")) {
					nums=(jSONObject.get ("b").asInt ());
				}
				if (jSONObject.isHasKey ("D")) {
					requestId=(jSONObject.get ("D").asString ());
				}
				if (jSONObject.isHasKey ("1")) {
					successful=(jSONObject.get ("1").asBool ());
				}
				if (jSONObject.isHasKey ("d")) {
					failMsg=(jSONObject.get ("d").asString ());
				}
				return true;
			} catch (Exception) {
			}
			return false;
		}
		public override  string ToString(){
			DorvaLiaJObject jsonObject = new DorvaLiaJObject();
			jsonObject.Add ("class", "_protocol.liveChat.message.PHPGetMessageNumsByBindIdResult");
			if (nums != 0) {
				jsonObject.Add ("nums", nums);
			}
			if (requestId != null) {
				jsonObject.Add ("requestId", requestId);

			}
			if (successful) {
				jsonObject.Add ("successful", successful);

			}
			if (failMsg != null) {
				jsonObject.Add ("failMsg", failMsg);

			}
			return jsonObject.ToString ();	
		}
	    
	}
}
