/*
 * Returns one page of messages with a request id, success flag and failure reason. Each Message is
 * exported through its own exportJSONObject into an array under "K", and load rebuilds the list by
 * loading every array element into a new Message. load requires the fixed "C" tag, and ToString
 * repeats the values under full names.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;
using System.Collections.Generic;

namespace _protocol.liveChat.message
{
	/**
	 * 查询分页消息结果
	 */
	public class PHPGetPageMessageByBindIdResult : JsonProtocol
	{
		/**
		 * 消息
		 */
	    public List<Message> messages { get; set; }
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
			jsonObject.Add ("C", "8P");
			// An empty page writes no "K" key, so on a fresh instance load leaves messages null
			// rather than empty.
			if (messages != null && messages.Count > 0) {
				DorvaLiaJArray jaMessages = new DorvaLiaJArray();
				foreach (var jo in messages) {
					jaMessages.Add (jo.exportJSONObject ());
				}
				jsonObject.Add ("K", jaMessages);
			}
			if (requestId != null) {
				jsonObject.Add ("Y", requestId);

			}
			if (successful) {
				// Only a true flag is exported; a missing "u" reads back as the default false.
				jsonObject.Add ("u", successful);
			}
			if (failMsg != null) {
				jsonObject.Add ("t", failMsg);

			}
			return jsonObject;
		}
		public  bool load(DorvaLiaJObject jSONObject){
			if (!(jSONObject.isHasKey ("C"))) {
				return false;
			}
			try {
				if (!(jSONObject.get ("C").asString ().Equals ("8P"))) {
					return false;
				}
				if (jSONObject.isHasKey ("K")) {
					DorvaLiaJArray ja = jSONObject.get ("K").asDorvaLiaJArray ();
					// messages is replaced only once every element loads. If, say, the fifth of
					// ten elements fails, load returns false and the property is untouched, and
					// requestId and the flag are not yet read.
					List<Message> tems = new List<Message> ();
					for (int i = 0; i < ja.size (); i++) {
						Message obj = new Message ();
						if (obj.load (ja.get (i).asDorvaLiaJObject ())) {
							tems.Add (obj);
						} else {
							return false;
						}
					}
					messages=(tems);
				}
				if (jSONObject.isHasKey ("Y")) {
					requestId=(jSONObject.get ("Y").asString ());
				}
				if (jSONObject.isHasKey ("u")) {
					successful=(jSONObject.get ("u").asBool ());
				}
				if (jSONObject.isHasKey ("t")) {
					failMsg=(jSONObject.get ("t").asString ());
				}
				return true;
			} catch (Exception) {
			}
			return false;
		}
		public override  string ToString(){
			DorvaLiaJObject jsonObject = new DorvaLiaJObject();
			jsonObject.Add ("class", "_protocol.liveChat.message.PHPGetPageMessageByBindIdResult");
			if (messages != null && messages.Count > 0) {
				DorvaLiaJArray jaMessages = new DorvaLiaJArray();
				foreach (var jo in messages) {
					jaMessages.Add (new DorvaLiaJObject (jo.ToString ()));
				}
				jsonObject.Add ("messages", jaMessages);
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
