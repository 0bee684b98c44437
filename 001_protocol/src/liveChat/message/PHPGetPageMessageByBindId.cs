/*
 * Asks for one page of messages matching a PHPMessageCondition, giving a start position and a
 * length along with a request id. exportJSONObject writes these under short keys, with the
 * condition nested through its own exportJSONObject. load reverses this and rejects anything
 * without the fixed "C" tag. ToString logs the same values under full names.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;

namespace _protocol.liveChat.message
{
	/**
	 * 查询分页消息
	 */
	public class PHPGetPageMessageByBindId : JsonProtocol
	{
		/**
		 * limit开始位置
		 */
		public int limitStart { get; set; }
		/**
		 * limit长度
		 */
		public int limitLength { get; set; }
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
			jsonObject.Add ("C", "8R");
			// Zero values are skipped. With limitStart 0 and limitLength 20, only "A": 20 is
			// written, and load leaves limitStart at its default 0, so the first page still
			// arrives as start 0.
			if (limitStart != 0) {
				jsonObject.Add ("r", limitStart);
			}
			if (limitLength != 0) {
				jsonObject.Add ("A", limitLength);
			}
			if (phpMessageCondition != null) {
				jsonObject.Add ("t", phpMessageCondition.exportJSONObject ());

			}
			if (requestId != null) {
				jsonObject.Add ("k", requestId);

			}
			return jsonObject;
		}
		public  bool load(DorvaLiaJObject jSONObject){
			if (!(jSONObject.isHasKey ("C"))) {
				return false;
			}
			try {
				if (!(jSONObject.get ("C").asString ().Equals ("8R"))) {
					return false;
				}
				if (jSONObject.isHasKey ("r")) {
					limitStart=(jSONObject.get ("r").asInt ());
				}
				if (jSONObject.isHasKey ("A")) {
					limitLength=(jSONObject.get ("A").asInt ());
				}
				if (jSONObject.isHasKey ("t")) {
					DorvaLiaJObject tem1Obj = jSONObject.get ("t").asDorvaLiaJObject ();
					PHPMessageCondition tem12Obj = new PHPMessageCondition ();
					// A condition that fails its own load rejects the request before requestId is
					// read, though limitStart and limitLength are already set by then.
					if (tem12Obj.load (tem1Obj)) {
						phpMessageCondition=(tem12Obj);
					} else {
						return false;
					}
				}
				if (jSONObject.isHasKey ("k")) {
					requestId=(jSONObject.get ("k").asString ());
				}
				return true;
			} catch (Exception) {
			}
			return false;
		}
		public override  string ToString(){
			DorvaLiaJObject jsonObject = new DorvaLiaJObject();
			jsonObject.Add ("class", "_protocol.liveChat.message.PHPGetPageMessageByBindId");
			if (limitStart != 0) {
				jsonObject.Add ("limitStart", limitStart);
			}
			if (limitLength != 0) {
				jsonObject.Add ("limitLength", limitLength);
			}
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
