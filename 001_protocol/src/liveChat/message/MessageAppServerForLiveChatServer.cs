/*
 * Wraps a forwarded chat message with its bind id, chat, logged-in customer info and request id.
 * exportJSONObject writes the scalar fields directly under single-character keys and nests the
 * three object fields by calling their own exportJSONObject. load reverses this, building each
 * nested object as a fresh instance and filling it with that instance's own load. A payload is
 * accepted only when "C" carries this type's tag, and any nested load failure rejects the whole
 * message. ToString mirrors the fields under full names.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;

namespace _protocol.liveChat.message
{
	/**
	 * 应用服务器转发消息给客服服务器
	 */
	public class MessageAppServerForLiveChatServer : JsonProtocol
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
			jsonObject.Add ("C", "8G");
			if (bindId != 0) {
				jsonObject.Add ("8", bindId);
			}
			// A null nested object is omitted rather than written as an empty object, so load
			// keeps the property null.
			if (liveChat != null) {
				jsonObject.Add ("Z", liveChat.exportJSONObject ());

			}
			if (logInResultJsonProtocol != null) {
				jsonObject.Add ("0", logInResultJsonProtocol.exportJSONObject ());

			}
			if (msg != null) {
				jsonObject.Add ("n", msg.exportJSONObject ());

			}
			if (requestId != null) {
				jsonObject.Add ("V", requestId);

			}
			return jsonObject;
		}
		public  bool load(DorvaLiaJObject jSONObject){
			if (!(jSONObject.isHasKey ("C"))) {
				return false;
			}
			try {
				if (!(jSONObject.get ("C").asString ().Equals ("8G"))) {
					return false;
				}
				if (jSONObject.isHasKey ("8")) {
					bindId=(jSONObject.get ("8").asInt ());
				}
				// Nested fields load in the order "Z", "0", "n". An earlier one is already
				// assigned when a later one fails, so a false result can leave the instance partly
				// filled.
				if (jSONObject.isHasKey ("Z")) {
					DorvaLiaJObject tem1Obj = jSONObject.get ("Z").asDorvaLiaJObject ();
					_protocol.liveChat.forLiveChat.LiveChat tem12Obj = new _protocol.liveChat.forLiveChat.LiveChat ();
					if (tem12Obj.load (tem1Obj)) {
						liveChat=(tem12Obj);
					} else {
						// Returning false here stops before msg and requestId are read.
						return false;
					}
				}
				if (jSONObject.isHasKey ("0")) {
					DorvaLiaJObject tem2Obj = jSONObject.get ("0").asDorvaLiaJObject ();
					_protocol.app.LogInResultJsonProtocol tem22Obj = new _protocol.app.LogInResultJsonProtocol ();
					if (tem22Obj.load (tem2Obj)) {
						logInResultJsonProtocol=(tem22Obj);
					} else {
						return false;
					}
				}
				if (jSONObject.isHasKey ("n")) {
					DorvaLiaJObject tem3Obj = jSONObject.get ("n").asDorvaLiaJObject ();
					_protocol.liveChat.forLiveChat.Msg tem32Obj = new _protocol.liveChat.forLiveChat.Msg ();
					if (tem32Obj.load (tem3Obj)) {
						msg=(tem32Obj);
					} else {
						return false;
					}
				}
				if (jSONObject.isHasKey ("V")) {
					requestId=(jSONObject.get ("V").asString ());
				}
				return true;
			} catch (Exception) {
			}
			return false;
		}
		public override  string ToString(){
			DorvaLiaJObject jsonObject = new DorvaLiaJObject();
			jsonObject.Add ("class", "_protocol.liveChat.message.MessageAppServerForLiveChatServer");
			if (bindId != 0) {
				jsonObject.Add ("bindId", bindId);
			}
			if (liveChat != null) {
				// The nested value is added as a DorvaLiaJObject built from the nested ToString
				// text rather than as that text itself.
				jsonObject.Add ("liveChat", new DorvaLiaJObject (liveChat.ToString ()));

			}
			if (logInResultJsonProtocol != null) {
				jsonObject.Add ("logInResultJsonProtocol", new DorvaLiaJObject (logInResultJsonProtocol.ToString ()));

			}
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
