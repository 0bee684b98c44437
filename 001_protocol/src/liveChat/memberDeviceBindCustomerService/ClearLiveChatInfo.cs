/*
 * Converts a request holding only a bind id between the wire form and a readable form.
 * exportJSONObject writes the fixed tag under "C" and bindId under the short key "e". load accepts
 * an object only when "C" holds that same tag, then reads "e". ToString writes a class name and
 * the full property name.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;

namespace _protocol.liveChat.memberDeviceBindCustomerService
{
	/**
	 * 清除聊天信息
	 */
	public class ClearLiveChatInfo : JsonProtocol
	{
		/**
		 * bindId
		 */
		public int bindId { get; set; }
		public DorvaLiaJObject exportJSONObject ()
		{
			DorvaLiaJObject jsonObject = new DorvaLiaJObject ();
			jsonObject.Add ("C", "8I");
			// Zero is omitted here; load then keeps the default 0, so a zero value still comes
			// back as 0.
			if (bindId != 0) {
				jsonObject.Add ("e", bindId);
			}
			return jsonObject;
		}
		public  bool load(DorvaLiaJObject jSONObject){
			if (!(jSONObject.isHasKey ("C"))) {
				return false;
			}
			try {
				if (!(jSONObject.get ("C").asString ().Equals ("8I"))) {
					return false;
				}
				if (jSONObject.isHasKey ("e")) {
					bindId=(jSONObject.get ("e").asInt ());
				}
				return true;
			} catch (Exception) {
			}
			return false;
		}
		public override  string ToString(){
			DorvaLiaJObject jsonObject = new DorvaLiaJObject();
			jsonObject.Add ("class", "_protocol.liveChat.memberDeviceBindCustomerService.ClearLiveChatInfo");
			if (bindId != 0) {
				jsonObject.Add ("bindId", bindId);
			}
			return jsonObject.ToString ();	
		}
	    
	}
}
