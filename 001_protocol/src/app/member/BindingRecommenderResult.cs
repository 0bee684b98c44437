/*
 * Converts the reply to the recommender binding request to and from a DorvaLiaJObject tagged "C" =
 * "7b". The reply holds a request id, a success flag and a failure message. Export skips unset
 * values, load checks the tag before copying present keys, and ToString gives a readable form with
 * full names.
 */
using System;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using _protocol;

namespace _protocol.app.member
{
    /// <summary>
    /// 绑定推荐人返回
    /// </summary>
    public class BindingRecommenderResult:JsonProtocol
    {
        
        
        /// <summary>
        /// 请求ID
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
            // The tag must equal the "7b" that load checks, or the reply cannot be read back.
            result.Add ("C","7b");
			
			
			if(this.requestId!=null){
				result.Add ("6",this.requestId);
			}

            
			
			// false is not written. On load, a missing "r" leaves successful at its current value,
			// false for a new instance.
			if(this.successful){
				result.Add ("r",this.successful);
			}

            
			
			if(this.failMsg!=null){
				result.Add ("m",this.failMsg);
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
				// A mismatched tag returns false before any property is read.
				if(!(jSONObject.get("C").asString().Equals("7b"))){
					return false;
				}

				
				if(jSONObject.isHasKey("6")){
					this.requestId=jSONObject.get("6").asString();
				}

				
				if(jSONObject.isHasKey("r")){
					this.successful=jSONObject.get("r").asBool();
				}

				
				if(jSONObject.isHasKey("m")){
					this.failMsg=jSONObject.get("m").asString();
				}
				// Exceptions during reading or conversion are caught below and give false.
				return true;
			} catch (Exception e) {
			}
            //载入失败时
            return false;
		}
		
		public override string ToString(){
			DorvaLiaJObject jSONObject=new DorvaLiaJObject();
			jSONObject.Add ("class","_protocol.app.member.BindingRecommenderResult");
			
			if(this.requestId!=null){
				jSONObject.Add("requestId", this.requestId);
			}
			
			// successful appears only when true, in line with the export.
			if(this.successful){
				jSONObject.Add("successful", this.successful);
			}
			
			if(this.failMsg!=null){
				jSONObject.Add("failMsg", this.failMsg);
			}
			return jSONObject.ToString();
		}

        public BindingRecommenderResult()
        {
        }
    }
}
