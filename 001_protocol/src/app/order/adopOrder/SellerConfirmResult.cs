/*
 * Reply to the seller confirmation, carrying the request ID, a success flag and a failure message,
 * tagged "3Q" under key "C". Export writes the request ID and failure message only when non-null,
 * and the flag only when true. load requires the tag and reads each key when it is present.
 * ToString gives the readable form under property names.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.app.order.adopOrder
{
    public class SellerConfirmResult : JsonProtocol
    {
        
        
        /// <summary>
        /// 请求编号
        /// </summary>
        public string requestId
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 操作是否成功
        /// </summary>
        public bool successful
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 操作失败原因
        /// </summary>
        public string failMsg
        {
            set;
            get;
        }
        
        
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject retJSONObject = new DorvaLiaJObject();
            
            retJSONObject.Add("C", "3Q");
            if (requestId != null)
            {
                retJSONObject.Add("m", requestId);
            }
            // Only true is sent; a failed reply carries no "D", and the reader keeps the default
            // false.
            if (successful == true)
            {
                retJSONObject.Add("D", successful);
            }
            if (failMsg != null)
            {
                retJSONObject.Add("g", failMsg);
            }
            return retJSONObject;
        }
        
        
        /// <summary>
        /// An object holding just the tag loads successfully with all three properties at their
        /// defaults. A wrong or missing tag, or a conversion that throws, returns false and keeps
        /// any properties set before the throw.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if ((jSONObject.isHasKey("C") == false))
            {
                return false;
            }
            try
            {
                if ((jSONObject.get("C").asString().Equals("3Q") == false))
                {
                    return false;
                }
                if (jSONObject.isHasKey("m"))
                {
                    // The key letters differ from the other result classes ("m" here, "j", "u" or
                    // "x" elsewhere), so each class must read its own keys.
                    this.requestId = jSONObject.get("m").asString();
                }
                if (jSONObject.isHasKey("D"))
                {
                    this.successful = jSONObject.get("D").asBool();
                }
                if (jSONObject.isHasKey("g"))
                {
                    this.failMsg = jSONObject.get("g").asString();
                }
                return true;
            }
            catch (System.Exception )
            {
            }
            return false;
        }
        
        
        public override string ToString()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.app.order.adopOrder.SellerConfirmResult");
            
            
            if (requestId != null)
            {
                jSONObject.Add("requestId", requestId);
            }
            
            if (successful == true)
            {
                jSONObject.Add("successful", successful);
            }
            
            if (failMsg != null)
            {
                jSONObject.Add("failMsg", failMsg);
            }
            
            return jSONObject.ToString();
        }
    }
}
