/*
 * Wraps a forwarded chat message together with its bind id, chat, logged-in customer info and
 * request id. exportJSONObject writes the tag under "C", the scalars directly, and the three
 * nested objects through their own exportJSONObject. load checks the tag and rebuilds each nested
 * object with a new instance and its load. The tag differs from MessageAppServerForLiveChatServer
 * even though the fields match, so an object exported by that class is rejected here. ToString
 * lists the same values under full names.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;

namespace _protocol.liveChat.message
{
	/**
	 * 客服服务器转发消息给应用服务器
	 */
	public class MessageLiveChatServerForAppServer : JsonProtocol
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
		 * 已登陆成功的客户信息
		 */
		public _protocol.app.LogInResultJsonProtocol logInResultJsonProtocol { get; set; }
		/**
		 * 转发的消息
		 */
		public _protocol.liveChat.forLiveChat.Msg msg { get; set; }
		/**
		 * 跟app端请求的标识
		 */
		public string requestId { get; set; }
		public DorvaLiaJObject exportJSONObject ()
		{
			DorvaLiaJObject jsonObject = new DorvaLiaJObject ();
			jsonObject.Add ("C", "8Q");
			// A zero bindId is not written and load leaves it at its default, so 0 comes back
			// unchanged.
			if (bindId != 0) {
				jsonObject.Add ("J", bindId);
			}
			if (liveChat != null) {
				jsonObject.Add ("1", liveChat.exportJSONObject ());

			}
			if (logInResultJsonProtocol != null) {
				jsonObject.Add ("w", logInResultJsonProtocol.exportJSONObject ());

			}
			if (msg != null) {
				jsonObject.Add ("a", msg.exportJSONObject ());

			}
			if (requestId != null) {
				jsonObject.Add ("5", requestId);

			}
			return jsonObject;
		}
		public  bool load(DorvaLiaJObject jSONObject){
			if (!(jSONObject.isHasKey ("C"))) {
				return false;
			}
			try {
				if (!(jSONObject.get ("C").asString ().Equals ("8Q"))) {
					return false;
				}
				if (jSONObject.isHasKey ("J")) {
					bindId=(jSONObject.get ("J").asInt ());
				}
				// Each nested object is assigned only after its own load succeeds. A failure
				// returns false at once, though fields loaded earlier stay set on this instance.
				if (jSONObject.isHasKey ("1")) {
					DorvaLiaJObject tem1Obj = jSONObject.get ("1").asDorvaLiaJObject ();
					_protocol.liveChat.forLiveChat.LiveChat tem12Obj = new _protocol.liveChat.forLiveChat.LiveChat ();
					if (tem12Obj.load (tem1Obj)) {
						liveChat=(tem12Obj);
					} else {
						return false;
					}
				}
				if (jSONObject.isHasKey ("w")) {
					DorvaLiaJObject tem2Obj = jSONObject.get ("w").asDorvaLiaJObject ();
					_protocol.app.LogInResultJsonProtocol tem22Obj = new _protocol.app.LogInResultJsonProtocol ();
					if (tem22Obj.load (tem2Obj)) {
						logInResultJsonProtocol=(tem22Obj);
					} else {
						return false;
					}
				}
				if (jSONObject.isHasKey ("a")) {
					DorvaLiaJObject tem3Obj = jSONObject.get ("a").asDorvaLiaJObject ();
					_protocol.liveChat.forLiveChat.Msg tem32Obj = new _protocol.liveChat.forLiveChat.Msg ();
					if (tem32Obj.load (tem3Obj)) {
						msg=(tem32Obj);
					} else {
						return false;
					}
				}
				// requestId is read last, so any nested failure above leaves it unset.
				if (jSONObject.isHasKey ("5")) {
					requestId=(jSONObject.get ("5").asString ());
				}
				return true;
			} catch (Exception) {
			}
			return false;
		}
		public override  string ToString(){
			DorvaLiaJObject jsonObject = new DorvaLiaJObject();
			jsonObject.Add ("class", "_protocol.liveChat.message.MessageLiveChatServerForAppServer");
			if (bindId != 0) {
				jsonObject.Add ("bindId", bindId);
			}
			if (liveChat != null) {
				jsonObject.Add ("liveChat", new DorvaLiaJObject (liveChat.ToString ()));

			}
			if (logInResultJsonProtocol != null) {
				jsonObject.Add ("logInResultJsonProtocol", new DorvaLiaJObject (logInResultJsonProtocol.ToString ()));

			}
			// Nested values are added as DorvaLiaJObject instances built from the nested ToString
			// text rather than as that text.
			if (msg != null) {
				jsonObject.Add ("msg", new DorvaLiaJObject (msg.ToString ()));

			}
			if (requestId != null) {
				jsonObject.Add ("requestId", requestId);

			}
			return jsonObject.ToString ();	
		}
	    
	}
}
