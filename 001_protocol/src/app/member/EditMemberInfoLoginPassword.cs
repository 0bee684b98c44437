/*
 * Converts a request to change the login password to and from a DorvaLiaJObject with short keys.
 * The request carries old and new password text, an embedded login result and a request id.
 * exportJSONObject tags it "C" = "1g" and writes only non-null values. load accepts only "1g" and
 * passes the nested login result to LogInResultJsonProtocol.load. ToString includes both password
 * strings exactly as they are held, under readable names.
 */
using System;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using _protocol;

namespace _protocol.app.member
{
    /// <summary>
    /// 修改会员信息[登录密码]
    /// </summary>
    public class EditMemberInfoLoginPassword:JsonProtocol
    {
        
        
        /// <summary>
        /// 旧密码，加密文本
        /// </summary>
       
		public string oldPassword{ get; set;}
        
        
        /// <summary>
        /// 新密码，加密文本
        /// </summary>
       
		public string newPassword{ get; set;}
        
        
        /// <summary>
        /// 登录返回对象
        /// </summary>

        public LogInResultJsonProtocol logInResultJsonProtocol { get; set; }

        /// <summary>
        /// 请求Id
        /// </summary>
       
		public string requestId{ get; set;}


        /// <summary>
        /// 导出对象格式
        /// </summary>
        
        
        public DorvaLiaJObject exportJSONObject (){
            DorvaLiaJObject result=new DorvaLiaJObject();
            // load compares against "1g", so this tag and that check must stay identical.
            result.Add ("C","1g");
			
			
			// The password strings are copied as they are held; this method does not change them.
			if(this.oldPassword!=null){
				result.Add ("0",this.oldPassword);
			}

            
			
			if(this.newPassword!=null){
				result.Add ("S",this.newPassword);
			}

            
			// The login result is nested under "3" as the object returned by its own
			// exportJSONObject.
			if(this.logInResultJsonProtocol!=null){
				result.Add ("3",this.logInResultJsonProtocol.exportJSONObject());
			}
            
			
			if(this.requestId!=null){
				result.Add ("5",this.requestId);
			}

            
            
			
			return result;
        }
        /// <summary>
        /// 导入对象格式
        /// </summary>
		public bool load(DorvaLiaJObject jSONObject){
			//如果判断当前的jsonobject有这个编号，并且不是当前这个协议
			if(!jSONObject.isHasKey("C") ){
				// A missing tag is rejected before the try block.
				return false;
			}
			try {
				// A different tag means another protocol class, and nothing is assigned.
				if(!(jSONObject.get("C").asString().Equals("1g"))){
					return false;
				}

				
				// An absent key keeps the current property value, so a reused instance keeps data
				// from an earlier load.
				if(jSONObject.isHasKey("0")){
					this.oldPassword=jSONObject.get("0").asString();
				}

				
				if(jSONObject.isHasKey("S")){
					this.newPassword=jSONObject.get("S").asString();
				}

				
				if(jSONObject.isHasKey("3")){
					DorvaLiaJObject _logInResultJsonProtocol=jSONObject.get("3").asDorvaLiaJObject ();
					LogInResultJsonProtocol _logInResultJsonProtocolOBJ = new LogInResultJsonProtocol();
					// A failed nested load returns false. Both passwords may already be set, and
					// requestId under "5" is not read.
					if(_logInResultJsonProtocolOBJ.load(_logInResultJsonProtocol)){
						this.logInResultJsonProtocol=_logInResultJsonProtocolOBJ;
					}else{
						//子项解析失败
						return false;
					}
				}

				
				if(jSONObject.isHasKey("5")){
					this.requestId=jSONObject.get("5").asString();
				}
				// Exceptions from reading or converting are caught below and turned into false.
				return true;
			} catch (Exception e) {
			}
            //载入失败时
            return false;
		}
		
		public override string ToString(){
			DorvaLiaJObject jSONObject=new DorvaLiaJObject();
			jSONObject.Add ("class","_protocol.app.member.EditMemberInfoLoginPassword");
			
			if(this.oldPassword!=null){
				jSONObject.Add("oldPassword", this.oldPassword);
			}
			
			if(this.newPassword!=null){
				jSONObject.Add("newPassword", this.newPassword);
			}
			
			if(this.logInResultJsonProtocol!=null){
				// The nested result is embedded by rebuilding a DorvaLiaJObject from its ToString
				// text.
				jSONObject.Add("logInResultJsonProtocol",new DorvaLiaJObject(this.logInResultJsonProtocol.ToString()));
			}
			
			if(this.requestId!=null){
				jSONObject.Add("requestId", this.requestId);
			}
			return jSONObject.ToString();
		}

    }
}
