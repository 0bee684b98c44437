/*
 * Converts the reply to the details request to and from a DorvaLiaJObject tagged "C" = "6F". The
 * reply holds an integer id, phone, nickname, request id, success flag and failure message.
 * exportJSONObject leaves out an id of 0, a false flag and null strings. load accepts only "6F"
 * and copies back whichever keys are present. ToString gives a readable copy with full names under
 * the same omission rules.
 */
using System;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using _protocol;

namespace _protocol.app.member
{
    /// <summary>
    /// 获取详情返回信息
    /// </summary>
    public class GetDetailsByIdResult:JsonProtocol
    {
        
        
        /// <summary>
        /// 会员Id
        /// </summary>
       
		public int id{ get; set;}
        
        
        /// <summary>
        /// 电话
        /// </summary>
       
		public string phone{ get; set;}
        
        
        /// <summary>
        /// 呢称
        /// </summary>
       
		public string nickName{ get; set;}
        
        
        /// <summary>
        /// 请求id
        /// </summary>
       
		public string requestId{ get; set;}
        
        
        /// <summary>
        /// true成功 false失败 
        /// </summary>
       
		public bool successful{ get; set;}
        
        
        /// <summary>
        /// 失败原因 
        /// </summary>
       
		public string failMsg{ get; set;}


        /// <summary>
        /// 导出对象格式
        /// </summary>
        
        
        public DorvaLiaJObject exportJSONObject (){
            DorvaLiaJObject result=new DorvaLiaJObject();
            // load checks for exactly "6F", so this tag and that comparison have to change
            // together.
            result.Add ("C","6F");
			
			
			// An id of 0 is skipped. load then keeps id unchanged, 0 on a new instance, so 0 is
			// still recovered.
			if(this.id!=0){
				result.Add ("e",this.id);
			}

            
			
			if(this.phone!=null){
				result.Add ("Q",this.phone);
			}

            
			
			if(this.nickName!=null){
				result.Add ("B",this.nickName);
			}

            
			
			if(this.requestId!=null){
				result.Add ("2",this.requestId);
			}

            
			
			// A false flag is not written. A missing "k" leaves successful at its current value,
			// false for a new instance.
			if(this.successful){
				result.Add ("k",this.successful);
			}

            
			
			if(this.failMsg!=null){
				result.Add ("T",this.failMsg);
			}

            
            
			
			return result;
        }
        /// <summary>
        /// 导入对象格式
        /// </summary>
		public bool load(DorvaLiaJObject jSONObject){
			//如果判断当前的jsonobject有这个编号，并且不是当前这个协议
			if(!jSONObject.isHasKey("C") ){
				// An object without a tag is rejected before the try block.
				return false;
			}
			try {
				// A different tag returns false with every property left as it was.
				if(!(jSONObject.get("C").asString().Equals("6F"))){
					return false;
				}

				
				// Absent keys do not reset properties, so a reused instance keeps values from an
				// earlier load.
				if(jSONObject.isHasKey("e")){
					this.id=jSONObject.get("e").asInt();
				}

				
				if(jSONObject.isHasKey("Q")){
					this.phone=jSONObject.get("Q").asString();
				}

				
				if(jSONObject.isHasKey("B")){
					this.nickName=jSONObject.get("B").asString();
				}

				
				if(jSONObject.isHasKey("2")){
					this.requestId=jSONObject.get("2").asString();
				}

				
				if(jSONObject.isHasKey("k")){
					this.successful=jSONObject.get("k").asBool();
				}

				
				if(jSONObject.isHasKey("T")){
					this.failMsg=jSONObject.get("T").asString();
				}
				// Exceptions from any get or conversion are caught below and turn into false.
				// Properties assigned before the exception stay set.
				return true;
			} catch (Exception e) {
			}
            //载入失败时
            return false;
		}
		
		public override string ToString(){
			DorvaLiaJObject jSONObject=new DorvaLiaJObject();
			jSONObject.Add ("class","_protocol.app.member.GetDetailsByIdResult");
			
			// ToString follows the export rules: id only when non-zero, successful only when true,
			// strings only when non-null.
			if(this.id!=0){
				jSONObject.Add("id", this.id);
			}
			
			if(this.phone!=null){
				jSONObject.Add("phone", this.phone);
			}
			
			if(this.nickName!=null){
				jSONObject.Add("nickName", this.nickName);
			}
			
			if(this.requestId!=null){
				jSONObject.Add("requestId", this.requestId);
			}
			
			if(this.successful){
				jSONObject.Add("successful", this.successful);
			}
			
			if(this.failMsg!=null){
				jSONObject.Add("failMsg", this.failMsg);
			}
			return jSONObject.ToString();
		}

        public GetDetailsByIdResult()
        {
        }
    }
}
