/*
 * Converts the reply to the second-level password change to and from a DorvaLiaJObject tagged "C"
 * = "1S". The reply holds a request id, a success flag and a failure message. Export writes only
 * set values, load checks the tag before copying present keys, and ToString gives a readable form
 * with full names.
 */
using System;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using _protocol;

namespace _protocol.app.member
{
    /// <summary>
    /// 修改会员信息[二级密码][返回]
    /// </summary>
    public class EditMemberInfoTwoLevelPasswordResult:JsonProtocol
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
            // load compares this tag with "1S", so both places have to agree.
            result.Add ("C","1S");
			
			
			if(this.requestId!=null){
				result.Add ("t",this.requestId);
			}

            
			
			// A false flag is left out. load then keeps successful as it is, false for a new
			// instance, so false still comes back.
			if(this.successful){
				result.Add ("Y",this.successful);
			}

            
			
			if(this.failMsg!=null){
				result.Add ("M",this.failMsg);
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
				// A tag mismatch returns false before any property is read.
				if(!(jSONObject.get("C").asString().Equals("1S"))){
					return false;
				}

				
				if(jSONObject.isHasKey("t")){
					this.requestId=jSONObject.get("t").asString();
				}

				
				if(jSONObject.isHasKey("Y")){
					this.successful=jSONObject.get("Y").asBool();
				}

				
				if(jSONObject.isHasKey("M")){
					this.failMsg=jSONObject.get("M").asString();
				}
				// Exceptions during reading or conversion are caught below and give false.
				return true;
			} catch (Exception e) {
			}
            //载入失败时
            return false;
		}
		
		public override string ToString(){
			DorvaLiaJObject jSONObject=new DorvaLiaJObject();
			jSONObject.Add ("class","_protocol.app.member.EditMemberInfoTwoLevelPasswordResult");
			
			if(this.requestId!=null){
				jSONObject.Add("requestId", this.requestId);
			}
			
			// successful is listed only when true, the same rule as the export.
			if(this.successful){
				jSONObject.Add("successful", this.successful);
			}
			
			if(this.failMsg!=null){
				jSONObject.Add("failMsg", this.failMsg);
			}
			return jSONObject.ToString();
		}

        public EditMemberInfoTwoLevelPasswordResult()
        {
        }
    }
}
