/*
 * Carries a bind id, a customer service id and a request id, written under the short keys "N", "d"
 * and "O" beside the fixed "C" tag. load reads them back only when that tag matches. Zero ints and
 * null strings are left out on export, and load leaves those properties unchanged. ToString gives
 * the same values under their full names with a "class" entry.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;

namespace _protocol.liveChat.memberDeviceBindCustomerService
{
	/**
	 * 客服服务器，代客服发消息
	 */
	public class CustomerReplaceServer : JsonProtocol
	{
		/**
		 * 会员设备绑定标识
		 */
		public int bindId { get; set; }
		/**
		 * 代发的客服id
		 */
		public int customerServerId { get; set; }
		/**
		 * 标识
		 */
		public string requestId { get; set; }
		public DorvaLiaJObject exportJSONObject ()
		{
			DorvaLiaJObject jsonObject = new DorvaLiaJObject ();
			jsonObject.Add ("C", "8x");
			if (bindId != 0) {
				jsonObject.Add ("N", bindId);
			}
			if (customerServerId != 0) {
				jsonObject.Add ("d", customerServerId);
			}
			// A null requestId writes no "O" key, so the receiving load leaves its own requestId
			// as it was.
			if (requestId != null) {
				jsonObject.Add ("O", requestId);

			}
			return jsonObject;
		}
		public  bool load(DorvaLiaJObject jSONObject){
			if (!(jSONObject.isHasKey ("C"))) {
				return false;
			}
			try {
				// If reading "C" as a string throws, the catch below turns it into false rather
				// than letting the exception escape.
				if (!(jSONObject.get ("C").asString ().Equals ("8x"))) {
					return false;
				}
				if (jSONObject.isHasKey ("N")) {
					bindId=(jSONObject.get ("N").asInt ());
				}
				if (jSONObject.isHasKey ("d")) {
					customerServerId=(jSONObject.get ("d").asInt ());
				}
				if (jSONObject.isHasKey ("O")) {
					requestId=(jSONObject.get ("O").asString ());
				}
				return true;
			} catch (Exception) {
			}
			return false;
		}
		public override  string ToString(){
			DorvaLiaJObject jsonObject = new DorvaLiaJObject();
			jsonObject.Add ("class", "_protocol.liveChat.memberDeviceBindCustomerService.CustomerReplaceServer");
			if (bindId != 0) {
				jsonObject.Add ("bindId", bindId);
			}
			if (customerServerId != 0) {
				jsonObject.Add ("customerServerId", customerServerId);
			}
			if (requestId != null) {
				jsonObject.Add ("requestId", requestId);

			}
			return jsonObject.ToString ();	
		}
	    
	}
}
