/*
 * Returns the list of customer services found, plus request id, success flag and failure reason.
 * exportJSONObject turns each list element into a JSON object through the element's own
 * exportJSONObject and collects them into an array under "B". load reads that array back, loading
 * every element into a new CustomerService. The fixed "C" tag must match for load to accept the
 * object, and ToString repeats everything under full names.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;
using System.Collections.Generic;

namespace _protocol.liveChat.message
{
	/**
	 * 查询所有聊天结果
	 */
	public class PHPGetAllLiveChatResult : JsonProtocol
	{
		/**
		 * 客服
		 */
	    public List<_protocol.liveChat.customerService.CustomerService> customerServices { get; set; }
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
			jsonObject.Add ("C", "8u");
			// A null or empty list writes no "B" key at all, so after load on a fresh instance an
			// empty list arrives as null rather than as an empty list.
			if (customerServices != null && customerServices.Count > 0) {
				DorvaLiaJArray jaCustomerServices = new DorvaLiaJArray();
				foreach (var jo in customerServices) {
					jaCustomerServices.Add (jo.exportJSONObject ());
				}
				jsonObject.Add ("B", jaCustomerServices);
			}
			if (requestId != null) {
				jsonObject.Add ("I", requestId);

			}
			if (successful) {
				jsonObject.Add ("Q", successful);
			}
			if (failMsg != null) {
				jsonObject.Add ("T", failMsg);

			}
			return jsonObject;
		}
		public  bool load(DorvaLiaJObject jSONObject){
			if (!(jSONObject.isHasKey ("C"))) {
				return false;
			}
			try {
				if (!(jSONObject.get ("C").asString ().Equals ("8u"))) {
					return false;
				}
				if (jSONObject.isHasKey ("B")) {
					DorvaLiaJArray ja = jSONObject.get ("B").asDorvaLiaJArray ();
					// Elements collect into a temporary list that replaces customerServices only
					// after all of them load. For example, with three elements where the second
					// fails, load returns false and the property keeps its earlier value.
					List<_protocol.liveChat.customerService.CustomerService> tems = new List<_protocol.liveChat.customerService.CustomerService> ();
					for (int i = 0; i < ja.size (); i++) {
						_protocol.liveChat.customerService.CustomerService obj = new _protocol.liveChat.customerService.CustomerService ();
						if (obj.load (ja.get (i).asDorvaLiaJObject ())) {
							tems.Add (obj);
						} else {
							return false;
						}
					}
					customerServices=(tems);
				}
				if (jSONObject.isHasKey ("I")) {
					requestId=(jSONObject.get ("I").asString ());
				}
				if (jSONObject.isHasKey ("Q")) {
					successful=(jSONObject.get ("Q").asBool ());
				}
				if (jSONObject.isHasKey ("T")) {
					failMsg=(jSONObject.get ("T").asString ());
				}
				return true;
			} catch (Exception) {
			}
			return false;
		}
		public override  string ToString(){
			DorvaLiaJObject jsonObject = new DorvaLiaJObject();
			jsonObject.Add ("class", "_protocol.liveChat.message.PHPGetAllLiveChatResult");
			if (customerServices != null && customerServices.Count > 0) {
				DorvaLiaJArray jaCustomerServices = new DorvaLiaJArray();
				foreach (var jo in customerServices) {
					// Each element is added as a DorvaLiaJObject built from its ToString text
					// rather than from exportJSONObject.
					jaCustomerServices.Add (new DorvaLiaJObject (jo.ToString ()));
				}
				jsonObject.Add ("customerServices", jaCustomerServices);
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
