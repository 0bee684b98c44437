/*
 * Converts the reply to the forgotten-password request to and from a DorvaLiaJObject tagged "C" =
 * "4". The reply holds a request id, a success flag and a failure message. Export writes only set
 * values, load checks the tag before reading present keys, and ToString gives a readable version
 * with full names.
 */
using System;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using _protocol;

namespace _protocol.app.member
{
    /// <summary>
    /// 忘记密码返回
    /// </summary>
    public class ForgetPasswordResult:JsonProtocol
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
            // load compares the tag with "4", so both must stay the same.
            result.Add ("C","4");
			
			
			if(this.requestId!=null){
				result.Add ("s",this.requestId);
			}

            
			
			// successful is written only when true. A missing "F" on load leaves it unchanged,
			// false on a new instance.
			if(this.successful){
				result.Add ("F",this.successful);
			}

            
			
			if(this.failMsg!=null){
				result.Add ("h",this.failMsg);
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
				// A mismatched tag returns false before any property changes.
				if(!(jSONObject.get("C").asString().Equals("4"))){
					return false;
				}

				
				if(jSONObject.isHasKey("s")){
					this.requestId=jSONObject.get("s").asString();
				}

				
				if(jSONObject.isHasKey("F")){
					this.successful=jSONObject.get("F").asBool();
				}

				
				if(jSONObject.isHasKey("h")){
					this.failMsg=jSONObject.get("h").asString();
				}
				// Exceptions from reading or converting values are caught below and reported as
				// false.
				return true;
			} catch (Exception e) {
			}
            //载入失败时
            return false;
		}
		
		public override string ToString(){
			DorvaLiaJObject jSONObject=new DorvaLiaJObject();
			jSONObject.Add ("class","_protocol.app.member.ForgetPasswordResult");
			
			if(this.requestId!=null){
				jSONObject.Add("requestId", this.requestId);
			}
			
			// successful shows only when true, matching the export.
			if(this.successful){
				jSONObject.Add("successful", this.successful);
			}
			
			if(this.failMsg!=null){
				jSONObject.Add("failMsg", this.failMsg);
			}
			return jSONObject.ToString();
		}

        public ForgetPasswordResult()
        {
        }
    }
}
