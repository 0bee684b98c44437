/*
 * Converts a forgotten-password request to and from a DorvaLiaJObject with short keys. The request
 * carries a phone number, an SMS verify code, the new password text and a request id. It has no
 * embedded login result. exportJSONObject tags it "C" = "H" and writes only non-null values. load
 * accepts only "H" and copies back present keys. ToString gives a readable copy, including the
 * password text, under full property names.
 */
using System;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using _protocol;

namespace _protocol.app.member
{
    /// <summary>
    /// 忘记密码
    /// </summary>
    public class ForgetPassword:JsonProtocol
    {
        
        
        /// <summary>
        /// 手机号码
        /// </summary>
       
		public string phoneNum{ get; set;}
        
        
        /// <summary>
        /// 短信验证码
        /// </summary>
       
		public string verifyCode{ get; set;}
        
        
        /// <summary>
        /// 新密码，加密文本
        /// </summary>
       
		public string newPassword{ get; set;}
        
        
        /// <summary>
        /// 请求ID
        /// </summary>
       
		public string requestId{ get; set;}


        /// <summary>
        /// 导出对象格式
        /// </summary>
        
        
        public DorvaLiaJObject exportJSONObject (){
            DorvaLiaJObject result=new DorvaLiaJObject();
            // load checks for "H", so export and load must keep the same tag.
            result.Add ("C","H");
			
			
			// Null values are skipped, and the reader sees the key as absent.
			if(this.phoneNum!=null){
				result.Add ("A",this.phoneNum);
			}

            
			
			if(this.verifyCode!=null){
				result.Add ("V",this.verifyCode);
			}

            
			
			if(this.newPassword!=null){
				result.Add ("L",this.newPassword);
			}

            
			
			if(this.requestId!=null){
				result.Add ("q",this.requestId);
			}

            
            
			
			return result;
        }
        /// <summary>
        /// 导入对象格式
        /// </summary>
		public bool load(DorvaLiaJObject jSONObject){
			//如果判断当前的jsonobject有这个编号，并且不是当前这个协议
			if(!jSONObject.isHasKey("C") ){
				// An object with no tag is rejected before the try block.
				return false;
			}
			try {
				// A different tag returns false and assigns nothing.
				if(!(jSONObject.get("C").asString().Equals("H"))){
					return false;
				}

				
				// Absent keys leave properties as they are, so a reused instance keeps older
				// values.
				if(jSONObject.isHasKey("A")){
					this.phoneNum=jSONObject.get("A").asString();
				}

				
				if(jSONObject.isHasKey("V")){
					this.verifyCode=jSONObject.get("V").asString();
				}

				
				if(jSONObject.isHasKey("L")){
					this.newPassword=jSONObject.get("L").asString();
				}

				
				if(jSONObject.isHasKey("q")){
					this.requestId=jSONObject.get("q").asString();
				}
				// All four values are plain strings with no nested object. Only a thrown
				// exception, caught below, can still make load return false here.
				return true;
			} catch (Exception e) {
			}
            //载入失败时
            return false;
		}
		
		public override string ToString(){
			DorvaLiaJObject jSONObject=new DorvaLiaJObject();
			jSONObject.Add ("class","_protocol.app.member.ForgetPassword");
			
			if(this.phoneNum!=null){
				jSONObject.Add("phoneNum", this.phoneNum);
			}
			
			if(this.verifyCode!=null){
				jSONObject.Add("verifyCode", this.verifyCode);
			}
			
			if(this.newPassword!=null){
				jSONObject.Add("newPassword", this.newPassword);
			}
			
			if(this.requestId!=null){
				jSONObject.Add("requestId", this.requestId);
			}
			return jSONObject.ToString();
		}

    }
}
