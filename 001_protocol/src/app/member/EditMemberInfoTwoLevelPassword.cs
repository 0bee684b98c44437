/*
 * Converts a request to set a new second-level password to and from a DorvaLiaJObject with short
 * keys. The request carries an SMS verify code, the new password text, an embedded login result
 * and a request id. exportJSONObject tags it "C" = "1T" and adds only non-null values. load
 * accepts only "1T" and uses LogInResultJsonProtocol.load for the nested result. ToString gives a
 * readable copy that includes the code and password text.
 */
using System;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using _protocol;

namespace _protocol.app.member
{
    /// <summary>
    /// 修改会员信息[二级密码]
    /// </summary>
    public class EditMemberInfoTwoLevelPassword:JsonProtocol
    {
        
        
        /// <summary>
        /// 短信验证码
        /// </summary>
       
		public string verifyCode{ get; set;}
        
        
        /// <summary>
        /// 新的二级密码，加密文本
        /// </summary>
       
		public string twoLevelPassword{ get; set;}
        
        
        /// <summary>
        /// 登录返回对象
        /// </summary>

        public LogInResultJsonProtocol logInResultJsonProtocol { get; set; }

        /// <summary>
        /// 请求ID
        /// </summary>
       
		public string requestId{ get; set;}


        /// <summary>
        /// 导出对象格式
        /// </summary>
        
        
        public DorvaLiaJObject exportJSONObject (){
            DorvaLiaJObject result=new DorvaLiaJObject();
            // load checks for exactly "1T", so this tag must stay in step with that check.
            result.Add ("C","1T");
			
			
			// A null value is omitted, and the reader sees the key as absent.
			if(this.verifyCode!=null){
				result.Add ("J",this.verifyCode);
			}

            
			
			if(this.twoLevelPassword!=null){
				result.Add ("4",this.twoLevelPassword);
			}

            
			// The login result goes under "V" as a nested object from its own exportJSONObject.
			if(this.logInResultJsonProtocol!=null){
				result.Add ("V",this.logInResultJsonProtocol.exportJSONObject());
			}
            
			
			if(this.requestId!=null){
				result.Add ("O",this.requestId);
			}

            
            
			
			return result;
        }
        /// <summary>
        /// 导入对象格式
        /// </summary>
		public bool load(DorvaLiaJObject jSONObject){
			//如果判断当前的jsonobject有这个编号，并且不是当前这个协议
			if(!jSONObject.isHasKey("C") ){
				// An object without "C" is refused before the try block.
				return false;
			}
			try {
				// Any other tag leaves the object unchanged and returns false.
				if(!(jSONObject.get("C").asString().Equals("1T"))){
					return false;
				}

				
				// Missing keys do not clear properties, so values from an earlier load remain.
				if(jSONObject.isHasKey("J")){
					this.verifyCode=jSONObject.get("J").asString();
				}

				
				if(jSONObject.isHasKey("4")){
					this.twoLevelPassword=jSONObject.get("4").asString();
				}

				
				if(jSONObject.isHasKey("V")){
					DorvaLiaJObject _logInResultJsonProtocol=jSONObject.get("V").asDorvaLiaJObject ();
					LogInResultJsonProtocol _logInResultJsonProtocolOBJ = new LogInResultJsonProtocol();
					// If the nested load fails, load returns false. verifyCode and
					// twoLevelPassword may already be set, and requestId is skipped.
					if(_logInResultJsonProtocolOBJ.load(_logInResultJsonProtocol)){
						this.logInResultJsonProtocol=_logInResultJsonProtocolOBJ;
					}else{
						//子项解析失败
						return false;
					}
				}

				
				if(jSONObject.isHasKey("O")){
					this.requestId=jSONObject.get("O").asString();
				}
				// Exceptions from reading or converting are caught below and reported as false.
				return true;
			} catch (Exception e) {
			}
            //载入失败时
            return false;
		}
		
		public override string ToString(){
			DorvaLiaJObject jSONObject=new DorvaLiaJObject();
			jSONObject.Add ("class","_protocol.app.member.EditMemberInfoTwoLevelPassword");
			
			if(this.verifyCode!=null){
				jSONObject.Add("verifyCode", this.verifyCode);
			}
			
			if(this.twoLevelPassword!=null){
				jSONObject.Add("twoLevelPassword", this.twoLevelPassword);
			}
			
			if(this.logInResultJsonProtocol!=null){
				// The nested result appears through its ToString text, rebuilt as a
				// DorvaLiaJObject.
				jSONObject.Add("logInResultJsonProtocol",new DorvaLiaJObject(this.logInResultJsonProtocol.ToString()));
			}
			
			if(this.requestId!=null){
				jSONObject.Add("requestId", this.requestId);
			}
			return jSONObject.ToString();
		}

    }
}
