/*
 * Describes a paged work order query: an id, an offset and a record count for the page, and a
 * request id, in a JSON object tagged "h" under key "C". The tag and the limitStart key share the
 * letter "h" without clashing, because the tag lives under "C". Zeros are dropped on export, so a
 * first page with limitStart 0 is sent without "h" and read back as 0 by default.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;

namespace _protocol.app.workOrder{
public class MyWorkorder :JsonProtocol{
		public int id { get; set; }
		public int limitStart { get; set; }//查询偏移量 查询开始位
		public int limitLength { get; set; }//查询记录数 从limitStart 开始
		public string requestId { get; set; }//请求编号
	
	
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","h");
			
	        if(id != 0) {
	            jSONObject.Add("u", id);
	        }
	        if(limitStart != 0) {
	            jSONObject.Add("h", limitStart);
	        }
	        if(limitLength != 0) {
	            jSONObject.Add("d", limitLength);
	        }
	        if (requestId != null) {
	            jSONObject.Add("Y",requestId);
	        }
			return jSONObject;
		}
	
		/// <summary>
		/// Absent keys leave the current values in place, so a reused instance can carry over an
		/// old limitStart or limitLength. Any conversion error returns false.
		/// </summary>
		public bool load(DorvaLiaJObject jSONObject){
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			
			try{
				if(!jSONObject.get("C").asString().Equals("h")){ 
					return false;
				}
				if (jSONObject.isHasKey ("u")) {
					id = jSONObject.get("u").asInt();
				}
				if (jSONObject.isHasKey ("h")) {
					limitStart = jSONObject.get("h").asInt();
				}
				if (jSONObject.isHasKey ("d")) {
					limitLength = jSONObject.get("d").asInt();
				}
				if (jSONObject.isHasKey ("Y")) {
					requestId = jSONObject.get("Y").asString();
				}
					
				return true;
			}catch(Exception e){
			}
			return false;
		}
	
		public override string ToString () {
			DorvaLiaJObject dorvaLiaJObject = new DorvaLiaJObject();
			dorvaLiaJObject.Add("class", "_protocol.app.workOrder.MyWorkorder");
	        if(id != 0) {
	            dorvaLiaJObject.Add("id", id);
	        }
	        if(limitStart != 0) {
	            dorvaLiaJObject.Add("limitStart", limitStart);
	        }
	        if(limitLength != 0) {
	            dorvaLiaJObject.Add("limitLength", limitLength);
	        }
	        if (requestId != null) {
	            dorvaLiaJObject.Add("requestId",requestId);
	        }
			return dorvaLiaJObject.ToString();
		}
	}
}
