/*
 * Converts a request to bind a recommender to and from a DorvaLiaJObject with short keys. The
 * request carries a nickname, a phone number, an embedded login result and a request id.
 * exportJSONObject tags it with "C" = "7c" and adds only non-null values. load accepts only "7c",
 * copies back present keys and relies on LogInResultJsonProtocol.load for the nested result.
 * ToString builds a readable copy with full property names.
 */
using System;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using _protocol;

namespace _protocol.app.member
{
    /// <summary>
    /// 绑定推荐人请求
    /// </summary>
    public class BindingRecommender:JsonProtocol
    {
        
        
        /// <summary>
        /// 推荐人呢称
        /// </summary>
       
		public string nickName{ get; set;}
        
        
        /// <summary>
        /// 手机号
        /// </summary>
       
		public string phoneNum{ get; set;}
        
        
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
            // load checks for exactly "7c", so this tag and that comparison must change together.
            result.Add ("C","7c");
			
			
			if(this.nickName!=null){
				result.Add ("r",this.nickName);
			}

            
			
			if(this.phoneNum!=null){
				result.Add ("A",this.phoneNum);
			}

            
			// The login result is nested under "d" using its own exportJSONObject.
			if(this.logInResultJsonProtocol!=null){
				result.Add ("d",this.logInResultJsonProtocol.exportJSONObject());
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
				// An object with no tag is rejected before the try block.
				return false;
			}
			try {
				// A tag other than "7c" leaves every property untouched.
				if(!(jSONObject.get("C").asString().Equals("7c"))){
					return false;
				}

				
				// Keys that are absent do not reset properties, so a reused instance keeps older
				// values.
				if(jSONObject.isHasKey("r")){
					this.nickName=jSONObject.get("r").asString();
				}

				
				if(jSONObject.isHasKey("A")){
					this.phoneNum=jSONObject.get("A").asString();
				}

				
				if(jSONObject.isHasKey("d")){
					DorvaLiaJObject _logInResultJsonProtocol=jSONObject.get("d").asDorvaLiaJObject ();
					LogInResultJsonProtocol _logInResultJsonProtocolOBJ = new LogInResultJsonProtocol();
					// If the nested result fails to load, load returns false. nickName and
					// phoneNum may already be set, and requestId is not read.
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
				// Exceptions from get or the conversions are caught below and reported as false.
				return true;
			} catch (Exception e) {
			}
            //载入失败时
            return false;
		}
		
		public override string ToString(){
			DorvaLiaJObject jSONObject=new DorvaLiaJObject();
			jSONObject.Add ("class","_protocol.app.member.BindingRecommender");
			
			if(this.nickName!=null){
				jSONObject.Add("nickName", this.nickName);
			}
			
			if(this.phoneNum!=null){
				jSONObject.Add("phoneNum", this.phoneNum);
			}
			
			if(this.logInResultJsonProtocol!=null){
				// The nested result is shown through its ToString text, rebuilt as a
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
