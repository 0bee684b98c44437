/*
 * Converts the reply to the Alipay binding request to and from a DorvaLiaJObject tagged "C" = "Q".
 * The reply holds a request id, a success flag and a failure message. exportJSONObject writes only
 * values that are set, load checks the tag before copying present keys back, and ToString gives a
 * readable form with full names.
 */
using System;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using _protocol;

namespace _protocol.app.member
{
    /// <summary>
    /// 绑定支付宝的回应
    /// </summary>
    public class BindAlipayResult:JsonProtocol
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
            // load compares this tag with "Q", so the export and the check must keep the same
            // value.
            result.Add ("C","Q");
			
			
			if(this.requestId!=null){
				result.Add ("W",this.requestId);
			}

            
			
			// A false flag is not written. On load, successful then keeps its current value, which
			// is false on a new instance, so a false result still comes back as false.
			if(this.successful){
				result.Add ("0",this.successful);
			}

            
			
			if(this.failMsg!=null){
				result.Add ("q",this.failMsg);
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
				if(!(jSONObject.get("C").asString().Equals("Q"))){
					return false;
				}

				
				if(jSONObject.isHasKey("W")){
					this.requestId=jSONObject.get("W").asString();
				}

				
				if(jSONObject.isHasKey("0")){
					this.successful=jSONObject.get("0").asBool();
				}

				
				if(jSONObject.isHasKey("q")){
					this.failMsg=jSONObject.get("q").asString();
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
			jSONObject.Add ("class","_protocol.app.member.BindAlipayResult");
			
			if(this.requestId!=null){
				jSONObject.Add("requestId", this.requestId);
			}
			
			// As in the export, successful appears in the text only when it is true.
			if(this.successful){
				jSONObject.Add("successful", this.successful);
			}
			
			if(this.failMsg!=null){
				jSONObject.Add("failMsg", this.failMsg);
			}
			return jSONObject.ToString();
		}

        public BindAlipayResult()
        {
        }
    }
}
