/*
 * Returns the result of forwarding a message: a request id, a success flag and a failure reason,
 * stored under "n", "I" and "H" beside the fixed "C" tag. load accepts only that tag, and ToString
 * repeats the values under full names.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;

namespace _protocol.liveChat.message
{
	/**
	 * 客服服务器转发消息给应用服务器的结果
	 */
	public class MessageLiveChatServerForAppServerResult : JsonProtocol
	{
		/**
		 * 跟app端请求的标识
		 */
		public string requestId { get; set; }
		/**
		 * 绑定成功？
		 */
		public bool successful { get; set; }
		/**
		 * 失败原因
		 */
		public string failMsg { get; set; }
		public DorvaLiaJObject exportJSONObject ()
		{
			DorvaLiaJObject jsonObject = new DorvaLiaJObject ();
			jsonObject.Add ("C", "8s");
			if (requestId != null) {
				jsonObject.Add ("n", requestId);

			}
			// A false flag is omitted entirely, so the receiver sees failure only as a missing "I"
			// key, which it reads as false.
			if (successful) {
				jsonObject.Add ("I", successful);
			}
			if (failMsg != null) {
				jsonObject.Add ("H", failMsg);

			}
			return jsonObject;
		}
		/// <summary>
		/// Any exception while reading values is caught and turns into false, though properties
		/// read before it may already be set.
		/// </summary>
		public  bool load(DorvaLiaJObject jSONObject){
			if (!(jSONObject.isHasKey ("C"))) {
				return false;
			}
			try {
				if (!(jSONObject.get ("C").asString ().Equals ("8s"))) {
					return false;
				}
				if (jSONObject.isHasKey ("n")) {
					requestId=(jSONObject.get ("n").asString ());
				}
				if (jSONObject.isHasKey ("I")) {
					successful=(jSONObject.get ("I").asBool ());
				}
				if (jSONObject.isHasKey ("H")) {
					failMsg=(jSONObject.get ("H").asString ());
				}
				return true;
			} catch (Exception) {
			}
			return false;
		}
		public override  string ToString(){
			DorvaLiaJObject jsonObject = new DorvaLiaJObject();
			jsonObject.Add ("class", "_protocol.liveChat.message.MessageLiveChatServerForAppServerResult");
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
