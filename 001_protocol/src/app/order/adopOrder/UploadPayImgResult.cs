/*
 * Reply to the payment image upload, carrying the request ID, a success flag and a failure
 * message, tagged "8z" under key "C". Export omits null strings and a false flag. load requires
 * the tag and reads each key when it is present. ToString is a readable form under property names,
 * not the wire form.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.app.order.adopOrder
{
    public class UploadPayImgResult : JsonProtocol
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
            
            retJSONObject.Add("C", "8z");
            if (requestId != null)
            {
                retJSONObject.Add("x", requestId);
            }
            // A false flag writes nothing, so the reader gets false from the default.
            if (successful == true)
            {
                retJSONObject.Add("Z", successful);
            }
            if (failMsg != null)
            {
                retJSONObject.Add("f", failMsg);
            }
            return retJSONObject;
        }
        
        
        /// <summary>
        /// An object holding only the tag loads as a failure with a null ID and message. A wrong or
        /// missing tag, or a value that throws on conversion, makes load return false.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if ((jSONObject.isHasKey("C") == false))
            {
                return false;
            }
            try
            {
                if ((jSONObject.get("C").asString().Equals("8z") == false))
                {
                    return false;
                }
                if (jSONObject.isHasKey("x"))
                {
                    this.requestId = jSONObject.get("x").asString();
                }
                if (jSONObject.isHasKey("Z"))
                {
                    this.successful = jSONObject.get("Z").asBool();
                }
                if (jSONObject.isHasKey("f"))
                {
                    this.failMsg = jSONObject.get("f").asString();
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
            jSONObject.Add("class", "_protocol.app.order.adopOrder.UploadPayImgResult");
            
            
            if (requestId != null)
            {
                jSONObject.Add("requestId", requestId);
            }
            
            // Same rule as export: a false flag is left out of the printed form too.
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
