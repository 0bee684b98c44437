/*
 * Converts a request to bind an Alipay account to and from a DorvaLiaJObject with short keys. The
 * request carries an account, a name, QR code image text, an embedded login result and a request
 * id. exportJSONObject tags the object with "C" = "M" and writes only the non-null values. load
 * accepts only an object tagged "M", copies back whichever keys are present and hands the nested
 * login result to LogInResultJsonProtocol.load. ToString builds a separate readable form with full
 * property names and a "class" entry; it has no "C" tag, so it is not input for load.
 */
using System;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using _protocol;

namespace _protocol.app.member
{
    /// <summary>
    /// 绑定支付宝的请求
    /// </summary>
    public class BindAlipay:JsonProtocol
    {
        
        
        /// <summary>
        /// 支付宝账号
        /// </summary>
       
		public string alipayAccount{ get; set;}
        
        
        /// <summary>
        /// 支付宝姓名
        /// </summary>
       
		public string alipayName{ get; set;}
        
        
        /// <summary>
        /// 支付宝二维码图片
        /// </summary>
       
		public string alipayQRCode{ get; set;}
        
        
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
            // The "C" entry is written first and unconditionally, because load rejects any object
            // whose "C" is missing or differs from "M".
            DorvaLiaJObject result=new DorvaLiaJObject();
            result.Add ("C","M");
			
			
			// Null values are left out rather than written, so on load a missing key means the
			// property was null at export time.
			if(this.alipayAccount!=null){
				result.Add ("0",this.alipayAccount);
			}

            
			
			if(this.alipayName!=null){
				result.Add ("t",this.alipayName);
			}

            
			
			if(this.alipayQRCode!=null){
				result.Add ("5",this.alipayQRCode);
			}

            
			// The login result is nested as its own object under "L", built by its
			// exportJSONObject, rather than flattened into this one.
			if(this.logInResultJsonProtocol!=null){
				result.Add ("L",this.logInResultJsonProtocol.exportJSONObject());
			}
            
			
			if(this.requestId!=null){
				result.Add ("k",this.requestId);
			}

            
            
			
			return result;
        }
        /// <summary>
        /// 导入对象格式
        /// </summary>
		public bool load(DorvaLiaJObject jSONObject){
			//如果判断当前的jsonobject有这个编号，并且不是当前这个协议
			if(!jSONObject.isHasKey("C") ){
				// An object with no type tag at all is rejected here, before the try block.
				return false;
			}
			try {
				// A different tag means the object belongs to another protocol class, and no
				// property is touched in that case.
				if(!(jSONObject.get("C").asString().Equals("M"))){
					return false;
				}

				
				// An absent key leaves the current property value as it is, so a reused instance
				// keeps values from an earlier load.
				if(jSONObject.isHasKey("0")){
					this.alipayAccount=jSONObject.get("0").asString();
				}

				
				if(jSONObject.isHasKey("t")){
					this.alipayName=jSONObject.get("t").asString();
				}

				
				if(jSONObject.isHasKey("5")){
					this.alipayQRCode=jSONObject.get("5").asString();
				}

				
				if(jSONObject.isHasKey("L")){
					DorvaLiaJObject _logInResultJsonProtocol=jSONObject.get("L").asDorvaLiaJObject ();
					LogInResultJsonProtocol _logInResultJsonProtocolOBJ = new LogInResultJsonProtocol();
					// If the nested load fails, load returns false. Account, name and QR code
					// assigned above stay set, and requestId is not read.
					if(_logInResultJsonProtocolOBJ.load(_logInResultJsonProtocol)){
						this.logInResultJsonProtocol=_logInResultJsonProtocolOBJ;
					}else{
						//子项解析失败
						return false;
					}
				}

				
				if(jSONObject.isHasKey("k")){
					this.requestId=jSONObject.get("k").asString();
				}
				// Any exception thrown while reading or converting a value is caught below and
				// reported as false.
				return true;
			} catch (Exception e) {
			}
            //载入失败时
            return false;
		}
		
		public override string ToString(){
			DorvaLiaJObject jSONObject=new DorvaLiaJObject();
			jSONObject.Add ("class","_protocol.app.member.BindAlipay");
			
			if(this.alipayAccount!=null){
				jSONObject.Add("alipayAccount", this.alipayAccount);
			}
			
			if(this.alipayName!=null){
				jSONObject.Add("alipayName", this.alipayName);
			}
			
			if(this.alipayQRCode!=null){
				jSONObject.Add("alipayQRCode", this.alipayQRCode);
			}
			
			if(this.logInResultJsonProtocol!=null){
				// The nested result is embedded by building a DorvaLiaJObject from its ToString
				// text, so it shows its own readable keys.
				jSONObject.Add("logInResultJsonProtocol",new DorvaLiaJObject(this.logInResultJsonProtocol.ToString()));
			}
			
			if(this.requestId!=null){
				jSONObject.Add("requestId", this.requestId);
			}
			return jSONObject.ToString();
		}

    }
}
