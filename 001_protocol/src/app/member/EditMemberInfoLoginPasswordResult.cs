/*
 * Converts the reply to the login password change to and from a DorvaLiaJObject tagged "C" = "1f".
 * The reply holds a request id, a success flag and a failure message. Export writes only set
 * values, load checks the tag and copies present keys back, and ToString gives a readable version
 * with full names.
 */
using System;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using _protocol;

namespace _protocol.app.member
{
    /// <summary>
    /// 修改会员信息[登录密码][返回]
    /// </summary>
    public class EditMemberInfoLoginPasswordResult:JsonProtocol
    {
        
        
        /// <summary>
        /// 请求Id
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
            // The tag differs from the request's "1g", and load compares it with "1f".
            result.Add ("C","1f");
			
			
			if(this.requestId!=null){
				result.Add ("I",this.requestId);
			}

            
			
			// Only a true flag is written. When "l" is absent, load leaves successful unchanged,
			// which is false on a new instance.
			if(this.successful){
				result.Add ("l",this.successful);
			}

            
			
			if(this.failMsg!=null){
				result.Add ("z",this.failMsg);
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
				// A tag mismatch returns false with no property touched.
				if(!(jSONObject.get("C").asString().Equals("1f"))){
					return false;
				}

				
				if(jSONObject.isHasKey("I")){
					this.requestId=jSONObject.get("I").asString();
				}

				
				if(jSONObject.isHasKey("l")){
					this.successful=jSONObject.get("l").asBool();
				}

				
				if(jSONObject.isHasKey("z")){
					this.failMsg=jSONObject.get("z").asString();
				}
				// Exceptions from get or the conversions are caught below, and load then returns
				// false.
				return true;
			} catch (Exception e) {
			}
            //载入失败时
            return false;
		}
		
		public override string ToString(){
			DorvaLiaJObject jSONObject=new DorvaLiaJObject();
			jSONObject.Add ("class","_protocol.app.member.EditMemberInfoLoginPasswordResult");
			
			if(this.requestId!=null){
				jSONObject.Add("requestId", this.requestId);
			}
			
			// Mirrors the export: successful is listed only when true.
			if(this.successful){
				jSONObject.Add("successful", this.successful);
			}
			
			if(this.failMsg!=null){
				jSONObject.Add("failMsg", this.failMsg);
			}
			return jSONObject.ToString();
		}

        public EditMemberInfoLoginPasswordResult()
        {
        }
    }
}
