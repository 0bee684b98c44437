/*
 * Converts a request to bind a bank card to and from a DorvaLiaJObject with short keys. The
 * request carries a card number, a card name, a holder name, an embedded login result and a
 * request id. exportJSONObject tags the object with "C" = "8" and writes only non-null values.
 * load accepts only that tag, restores present keys in order and passes the nested login result to
 * LogInResultJsonProtocol.load. ToString produces a readable copy with full property names, not
 * the wire keys.
 */
using System;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using _protocol;

namespace _protocol.app.member
{
    /// <summary>
    /// 绑定银行卡请求
    /// </summary>
    public class BindBank:JsonProtocol
    {
        
        
        /// <summary>
        /// 银行卡号
        /// </summary>
       
		public string bankCardNum{ get; set;}
        
        
        /// <summary>
        /// 银行卡名称
        /// </summary>
       
		public string bankCardName{ get; set;}
        
        
        /// <summary>
        /// 银行卡持有人姓名
        /// </summary>
       
		public string bankUserName{ get; set;}
        
        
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
            // The tag must match the "8" checked in load, or this object's own export would be
            // rejected when read back.
            result.Add ("C","8");
			
			
			// A null value is omitted, so the key is simply absent on the reading side.
			if(this.bankCardNum!=null){
				result.Add ("s",this.bankCardNum);
			}

            
			
			if(this.bankCardName!=null){
				result.Add ("H",this.bankCardName);
			}

            
			
			if(this.bankUserName!=null){
				result.Add ("c",this.bankUserName);
			}

            
			// The login result goes under "f" as a nested object taken from its own
			// exportJSONObject.
			if(this.logInResultJsonProtocol!=null){
				result.Add ("f",this.logInResultJsonProtocol.exportJSONObject());
			}
            
			
			if(this.requestId!=null){
				result.Add ("j",this.requestId);
			}

            
            
			
			return result;
        }
        /// <summary>
        /// 导入对象格式
        /// </summary>
		public bool load(DorvaLiaJObject jSONObject){
			//如果判断当前的jsonobject有这个编号，并且不是当前这个协议
			if(!jSONObject.isHasKey("C") ){
				// Objects with no "C" key are refused outright, outside the try block.
				return false;
			}
			try {
				// Any other tag means a different protocol class, and the object is left
				// unchanged.
				if(!(jSONObject.get("C").asString().Equals("8"))){
					return false;
				}

				
				// Keys that are missing do not clear the property, so values from a previous load
				// on the same instance survive.
				if(jSONObject.isHasKey("s")){
					this.bankCardNum=jSONObject.get("s").asString();
				}

				
				if(jSONObject.isHasKey("H")){
					this.bankCardName=jSONObject.get("H").asString();
				}

				
				if(jSONObject.isHasKey("c")){
					this.bankUserName=jSONObject.get("c").asString();
				}

				
				if(jSONObject.isHasKey("f")){
					DorvaLiaJObject _logInResultJsonProtocol=jSONObject.get("f").asDorvaLiaJObject ();
					LogInResultJsonProtocol _logInResultJsonProtocolOBJ = new LogInResultJsonProtocol();
					// A failed nested load makes the whole load return false. The card fields set
					// above remain assigned, and requestId under "j" is skipped.
					if(_logInResultJsonProtocolOBJ.load(_logInResultJsonProtocol)){
						this.logInResultJsonProtocol=_logInResultJsonProtocolOBJ;
					}else{
						//子项解析失败
						return false;
					}
				}

				
				if(jSONObject.isHasKey("j")){
					this.requestId=jSONObject.get("j").asString();
				}
				// Reaching here means the tag matched and every present value converted.
				// Exceptions go to the catch below and give false.
				return true;
			} catch (Exception e) {
			}
            //载入失败时
            return false;
		}
		
		public override string ToString(){
			DorvaLiaJObject jSONObject=new DorvaLiaJObject();
			jSONObject.Add ("class","_protocol.app.member.BindBank");
			
			if(this.bankCardNum!=null){
				jSONObject.Add("bankCardNum", this.bankCardNum);
			}
			
			if(this.bankCardName!=null){
				jSONObject.Add("bankCardName", this.bankCardName);
			}
			
			if(this.bankUserName!=null){
				jSONObject.Add("bankUserName", this.bankUserName);
			}
			
			if(this.logInResultJsonProtocol!=null){
				// The nested object is rebuilt from its ToString text, so this output shows its
				// readable form.
				jSONObject.Add("logInResultJsonProtocol",new DorvaLiaJObject(this.logInResultJsonProtocol.ToString()));
			}
			
			if(this.requestId!=null){
				jSONObject.Add("requestId", this.requestId);
			}
			return jSONObject.ToString();
		}

    }
}
