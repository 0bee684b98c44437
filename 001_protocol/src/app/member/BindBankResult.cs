/*
 * Converts the reply to the bank card binding request to and from a DorvaLiaJObject tagged "C" =
 * "C". The reply holds a request id, a success flag and a failure message. Export writes only set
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
    /// 绑定银行卡返回
    /// </summary>
    public class BindBankResult:JsonProtocol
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
            // The tag value is the same letter as the tag key, and load compares it with "C".
            result.Add ("C","C");
			
			
			if(this.requestId!=null){
				result.Add ("i",this.requestId);
			}

            
			
			// successful is written only when true. A new instance loaded without "l" keeps its
			// default false, so false is still recovered.
			if(this.successful){
				result.Add ("l",this.successful);
			}

            
			
			if(this.failMsg!=null){
				result.Add ("S",this.failMsg);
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
				// A different tag returns false before any property changes.
				if(!(jSONObject.get("C").asString().Equals("C"))){
					return false;
				}

				
				if(jSONObject.isHasKey("i")){
					this.requestId=jSONObject.get("i").asString();
				}

				
				if(jSONObject.isHasKey("l")){
					this.successful=jSONObject.get("l").asBool();
				}

				
				if(jSONObject.isHasKey("S")){
					this.failMsg=jSONObject.get("S").asString();
				}
				// Any exception while reading or converting is caught below, and load then returns
				// false.
				return true;
			} catch (Exception e) {
			}
            //载入失败时
            return false;
		}
		
		public override string ToString(){
			DorvaLiaJObject jSONObject=new DorvaLiaJObject();
			jSONObject.Add ("class","_protocol.app.member.BindBankResult");
			
			if(this.requestId!=null){
				jSONObject.Add("requestId", this.requestId);
			}
			
			// successful is listed only when true, matching the export rule.
			if(this.successful){
				jSONObject.Add("successful", this.successful);
			}
			
			if(this.failMsg!=null){
				jSONObject.Add("failMsg", this.failMsg);
			}
			return jSONObject.ToString();
		}

        public BindBankResult()
        {
        }
    }
}
