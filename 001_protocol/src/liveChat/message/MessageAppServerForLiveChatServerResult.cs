/*
 * Reports the outcome of forwarding a message: bind id, the chat, request id, a success flag and a
 * failure reason. exportJSONObject and load translate these to and from short keys under the fixed
 * "C" tag, with the chat nested through its own exportJSONObject and load. ToString repeats the
 * values under their full names.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;

namespace _protocol.liveChat.message
{
	/**
	 * 应用服务器转发消息给客服服务器的结果
	 */
	public class MessageAppServerForLiveChatServerResult : JsonProtocol
	{
		/**
		 * 绑定id
		 */
		public int bindId { get; set; }
		/**
		 * 聊天
		 */
		public _protocol.liveChat.forLiveChat.LiveChat liveChat { get; set; }
		/**
		 * 跟app端请求的标识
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
			jsonObject.Add ("C", "80");
			if (bindId != 0) {
				jsonObject.Add ("X", bindId);
			}
			if (liveChat != null) {
				jsonObject.Add ("A", liveChat.exportJSONObject ());

			}
			if (requestId != null) {
				jsonObject.Add ("B", requestId);

			}
			// Only true is written. False is left out, and because load sets successful only when
			// "5" is present, a fresh instance reads it back as false.
			if (successful) {
				jsonObject.Add ("5", successful);
			}
			if (failMsg != null) {
				jsonObject.Add ("9", failMsg);

			}
			return jsonObject;
		}
		/// <summary>
		/// load does not clear properties first. A key missing from the input leaves whatever value
		/// the instance already held, so a reused instance can carry old values over.
		/// </summary>
		public  bool load(DorvaLiaJObject jSONObject){
			if (!(jSONObject.isHasKey ("C"))) {
				return false;
			}
			try {
				if (!(jSONObject.get ("C").asString ().Equals ("80"))) {
					return false;
				}
				if (jSONObject.isHasKey ("X")) {
					bindId=(jSONObject.get ("X").asInt ());
				}
				// A chat that fails its own load makes this whole result fail, before requestId,
				// successful and failMsg are read.
				if (jSONObject.isHasKey ("A")) {
					DorvaLiaJObject tem1Obj = jSONObject.get ("A").asDorvaLiaJObject ();
					_protocol.liveChat.forLiveChat.LiveChat tem12Obj = new _protocol.liveChat.forLiveChat.LiveChat ();
					if (tem12Obj.load (tem1Obj)) {
						liveChat=(tem12Obj);
					} else {
						return false;
					}
				}
				if (jSONObject.isHasKey ("B")) {
					requestId=(jSONObject.get ("B").asString ());
				}
				if (jSONObject.isHasKey ("5")) {
					successful=(jSONObject.get ("5").asBool ());
				}
				if (jSONObject.isHasKey ("9")) {
					failMsg=(jSONObject.get ("9").asString ());
				}
				return true;
			} catch (Exception) {
			}
			return false;
		}
		public override  string ToString(){
			DorvaLiaJObject jsonObject = new DorvaLiaJObject();
			jsonObject.Add ("class", "_protocol.liveChat.message.MessageAppServerForLiveChatServerResult");
			if (bindId != 0) {
				jsonObject.Add ("bindId", bindId);
			}
			if (liveChat != null) {
				jsonObject.Add ("liveChat", new DorvaLiaJObject (liveChat.ToString ()));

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
