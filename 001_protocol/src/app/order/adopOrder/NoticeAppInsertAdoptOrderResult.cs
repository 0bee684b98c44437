/*
 * Notice about an inserted adoption order. It carries an optional nested CatMarketVo, a type code,
 * a user ID, a request ID, and a success flag with a failure message, tagged "99" under key "C".
 * Export skips null, zero and false values. load requires the same tag, loads the nested market
 * object through its own load, and fails the whole message if that load fails. ToString prints the
 * same content under full property names.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using _protocol.pojo;

namespace _protocol.app.order.adopOrder
{
    public class NoticeAppInsertAdoptOrderResult : JsonProtocol
    {


        /// <summary>
        /// The nested object is exported through its own exportJSONObject, so the keys inside "N"
        /// are whatever CatMarketVo writes.
        /// </summary>
        public CatMarketVo catMarketVo
        {
            set;
            get;
        }
        /// <summary>
        /// 1全局购买  2订购  3疯狂抢购
        /// </summary>
        public static readonly int GLOBAL = 1;
        /// <summary>
        /// Together with GLOBAL these are the values the type comment describes. Type 0 is not one
        /// of them and is never exported.
        /// </summary>
        public static readonly int SUBSCRIBE = 2;
        public static readonly int PURCHASE = 3;
        /// <summary>
        /// 类型
        /// </summary>
        public int type
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 用户编号
        /// </summary>
        public int userId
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
            
            retJSONObject.Add("C", "99");
            if (catMarketVo != null)
            {
                retJSONObject.Add("N", catMarketVo.exportJSONObject());
            }
            // A type of 0 sends no "K", and a fresh receiver reads type as 0.
            if (type != 0)
            {
                retJSONObject.Add("K", type);
            }
            if (userId != 0)
            {
                retJSONObject.Add("8", userId);
            }
            if (requestId != null)
            {
                retJSONObject.Add("x", requestId);
            }
            // Only a true flag is sent; a failed notice carries no "l" and reads back as false.
            if (successful == true)
            {
                retJSONObject.Add("l", successful);
            }
            if (failMsg != null)
            {
                retJSONObject.Add("e", failMsg);
            }
            return retJSONObject;
        }
        
        
        /// <summary>
        /// Returns false on a missing or wrong tag, a failed nested load, or any conversion
        /// exception. When the nested load fails, none of the later keys are read.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if ((jSONObject.isHasKey("C") == false))
            {
                return false;
            }
            try
            {
                if ((jSONObject.get("C").asString().Equals("99") == false))
                {
                    return false;
                }
                if (jSONObject.isHasKey("N"))
                {
                    DorvaLiaJObject value = jSONObject.get("N").asDorvaLiaJObject();
                    CatMarketVo valueJavaBean = new CatMarketVo();
                    // The new CatMarketVo is attached only after its load succeeds, so this call
                    // never leaves catMarketVo pointing at a partly read object.
                    if (valueJavaBean.load(value))
                    {
                        this.catMarketVo = valueJavaBean;
                    }
                    else
                    {
                        return false;
                    }
                }
                if (jSONObject.isHasKey("K"))
                {
                    this.type = jSONObject.get("K").asInt();
                }
                if (jSONObject.isHasKey("8"))
                {
                    this.userId = jSONObject.get("8").asInt();
                }
                if (jSONObject.isHasKey("x"))
                {
                    this.requestId = jSONObject.get("x").asString();
                }
                if (jSONObject.isHasKey("l"))
                {
                    this.successful = jSONObject.get("l").asBool();
                }
                if (jSONObject.isHasKey("e"))
                {
                    this.failMsg = jSONObject.get("e").asString();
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
            jSONObject.Add("class", "_protocol.app.order.adopOrder.NoticeAppInsertAdoptOrderResult");
            
            
            if (catMarketVo != null)
            {
                // The nested part is built from CatMarketVo's own ToString text, so it shows
                // readable names rather than export keys.
                jSONObject.Add("catMarketVo", new DorvaLiaJObject(catMarketVo.ToString()));
            }
            
            if (type != 0)
            {
                jSONObject.Add("type", type);
            }
            
            if (userId != 0)
            {
                jSONObject.Add("userId", userId);
            }
            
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
