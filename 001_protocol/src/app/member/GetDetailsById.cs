/*
 * Converts a request for details by id to and from a DorvaLiaJObject tagged "C" = "6B". The
 * request carries an integer id and a request id. Export omits an id of 0 and a null request id,
 * load restores present keys after checking the tag, and ToString gives a readable form.
 */
using System;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using _protocol;

namespace _protocol.app.member
{
    /// <summary>
    /// 获取详情
    /// </summary>
    public class GetDetailsById:JsonProtocol
    {
        
        
        /// <summary>
        /// 会员Id
        /// </summary>
       
		public int id{ get; set;}
        
        
        /// <summary>
        /// 请求id
        /// </summary>
       
		public string requestId{ get; set;}


        /// <summary>
        /// 导出对象格式
        /// </summary>
        
        
        public DorvaLiaJObject exportJSONObject (){
            DorvaLiaJObject result=new DorvaLiaJObject();
            result.Add ("C","6B");
			
			
			// An id of 0 is not written. On load, a missing "w" keeps id at its current value, 0
			// for a new instance, so 0 survives the round trip. An id of 25 is written and read
			// back as 25.
			if(this.id!=0){
				result.Add ("w",this.id);
			}

            
			
			if(this.requestId!=null){
				result.Add ("U",this.requestId);
			}

            
            
			
			return result;
        }
        /// <summary>
        /// 导入对象格式
        /// </summary>
		public bool load(DorvaLiaJObject jSONObject){
			//如果判断当前的jsonobject有这个编号，并且不是当前这个协议
			if(!jSONObject.isHasKey("C") ){
				return false;
			}
			try {
				// Any tag other than "6B" returns false with id and requestId untouched.
				if(!(jSONObject.get("C").asString().Equals("6B"))){
					return false;
				}

				
				if(jSONObject.isHasKey("w")){
					this.id=jSONObject.get("w").asInt();
				}

				
				if(jSONObject.isHasKey("U")){
					this.requestId=jSONObject.get("U").asString();
				}
				// Exceptions, including a failed asInt conversion, are caught below and reported
				// as false.
				return true;
			} catch (Exception e) {
			}
            //载入失败时
            return false;
		}
		
		public override string ToString(){
			DorvaLiaJObject jSONObject=new DorvaLiaJObject();
			jSONObject.Add ("class","_protocol.app.member.GetDetailsById");
			
			if(this.id!=0){
				jSONObject.Add("id", this.id);
			}
			
			if(this.requestId!=null){
				jSONObject.Add("requestId", this.requestId);
			}
			return jSONObject.ToString();
		}

    }
}
