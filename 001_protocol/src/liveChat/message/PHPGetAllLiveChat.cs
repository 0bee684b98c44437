/*
 * Requests all chats and carries only a request id, under "b" beside the fixed "C" tag that load
 * requires. A null requestId is not written, and load then leaves the property null. ToString
 * shows the same value under its full name.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;

namespace _protocol.liveChat.message
{
	/**
	 * 查询所有聊天
	 */
	public class PHPGetAllLiveChat : JsonProtocol
	{
		/**
		 * 跟app端请求的标识
		 */
		public string requestId { get; set; }
		public DorvaLiaJObject exportJSONObject ()
		{
			DorvaLiaJObject jsonObject = new DorvaLiaJObject ();
			jsonObject.Add ("C", "7y");
			if (requestId != null) {
				jsonObject.Add ("b", requestId);

			}
			return jsonObject;
		}
		public  bool load(DorvaLiaJObject jSONObject){
			if (!(jSONObject.isHasKey ("C"))) {
				return false;
			}
			try {
				if (!(jSONObject.get ("C").asString ().Equals ("7y"))) {
					return false;
				}
				if (jSONObject.isHasKey ("b")) {
					requestId=(jSONObject.get ("b").asString ());
				}
				return true;
			} catch (Exception) {
			}
			return false;
		}
		public override  string ToString(){
			DorvaLiaJObject jsonObject = new DorvaLiaJObject();
			jsonObject.Add ("class", "_protocol.liveChat.message.PHPGetAllLiveChat");
			if (requestId != null) {
				jsonObject.Add ("requestId", requestId);

			}
			return jsonObject.ToString ();	
		}
	    
	}
}
