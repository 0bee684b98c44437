/*
 * Asks for a message count matching a PHPMessageCondition, with a request id. The condition nests
 * under "4" through its own exportJSONObject and load, and the request id sits under "p". load
 * requires the fixed "C" tag first. ToString logs both under full names.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;

namespace _protocol.liveChat.message
{
	/**
	 * 查询消息数量
	 */
	public class PHPGetMessageNumsByBindId : JsonProtocol
	{
		/**
		 * 查询条件
		 */
	    public PHPMessageCondition phpMessageCondition { get; set; }
		/**
		 * 标识
		 */
		public string requestId { get; set; }
		public DorvaLiaJObject exportJSONObject ()
		{
			DorvaLiaJObject jsonObject = new DorvaLiaJObject ();
			jsonObject.Add ("C", "8k");
			// Without a condition the "4" key is absent, and load leaves phpMessageCondition null.
			if (phpMessageCondition != null) {
				jsonObject.Add ("4", phpMessageCondition.exportJSONObject ());

			}
			if (requestId != null) {
				jsonObject.Add ("p", requestId);

			}
			return jsonObject;
		}
		public  bool load(DorvaLiaJObject jSONObject){
			if (!(jSONObject.isHasKey ("C"))) {
				return false;
			}
			try {
				if (!(jSONObject.get ("C").asString ().Equals ("8k"))) {
					return false;
				}
				if (jSONObject.isHasKey ("4")) {
					DorvaLiaJObject tem1Obj = jSONObject.get ("4").asDorvaLiaJObject ();
					PHPMessageCondition tem12Obj = new PHPMessageCondition ();
					// If the condition fails its own load, this request is rejected before
					// requestId is read.
					if (tem12Obj.load (tem1Obj)) {
						phpMessageCondition=(tem12Obj);
					} else {
						return false;
					}
				}
				if (jSONObject.isHasKey ("p")) {
					requestId=(jSONObject.get ("p").asString ());
				}
				return true;
			} catch (Exception) {
			}
			return false;
		}
		public override  string ToString(){
			DorvaLiaJObject jsonObject = new DorvaLiaJObject();
			jsonObject.Add ("class", "_protocol.liveChat.message.PHPGetMessageNumsByBindId");
			if (phpMessageCondition != null) {
				jsonObject.Add ("phpMessageCondition", new DorvaLiaJObject (phpMessageCondition.ToString ()));

			}
			if (requestId != null) {
				jsonObject.Add ("requestId", requestId);

			}
			return jsonObject.ToString ();	
		}
	    
	}
}
