/*
 * Request that marks the order with the given id with a payment state and a request ID, tagged
 * "3R" under key "C". Export skips zero numbers and a null request ID. load checks the tag and
 * reads the three short keys when they are present. ToString shows the same values by property
 * name.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;


namespace _protocol.app.order.adopOrder
{
    public class SellerConfirm : JsonProtocol
    {
        
        
        /// <summary>
        /// 编号
        /// </summary>
        public int id
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 是否已经收到钱 0 未收到   1已收到 2有人有意见
        /// </summary>
        public int isPay
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 请求编号
        /// </summary>
        public string requestId
        {
            set;
            get;
        }
        
        
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject retJSONObject = new DorvaLiaJObject();
            
            retJSONObject.Add("C", "3R");
            if (id != 0)
            {
                retJSONObject.Add("4", id);
            }
            // An isPay of 0 is sent by leaving out "s", and a receiver using a fresh instance
            // reads it back as 0; 1 or 2 appear as "s":1 or "s":2.
            if (isPay != 0)
            {
                retJSONObject.Add("s", isPay);
            }
            if (requestId != null)
            {
                retJSONObject.Add("i", requestId);
            }
            return retJSONObject;
        }
        
        
        /// <summary>
        /// Fails on a missing or wrong tag or on a value that will not convert. isPay is not
        /// checked against the three documented values, so any int is accepted.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if ((jSONObject.isHasKey("C") == false))
            {
                return false;
            }
            try
            {
                if ((jSONObject.get("C").asString().Equals("3R") == false))
                {
                    return false;
                }
                if (jSONObject.isHasKey("4"))
                {
                    // An id absent from the message leaves id at its current value; on a fresh
                    // instance that is 0.
                    this.id = jSONObject.get("4").asInt();
                }
                if (jSONObject.isHasKey("s"))
                {
                    this.isPay = jSONObject.get("s").asInt();
                }
                if (jSONObject.isHasKey("i"))
                {
                    this.requestId = jSONObject.get("i").asString();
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
            jSONObject.Add("class", "_protocol.app.order.adopOrder.SellerConfirm");
            
            
            if (id != 0)
            {
                jSONObject.Add("id", id);
            }
            
            if (isPay != 0)
            {
                jSONObject.Add("isPay", isPay);
            }
            
            if (requestId != null)
            {
                jSONObject.Add("requestId", requestId);
            }
            
            return jSONObject.ToString();
        }
    }
}
