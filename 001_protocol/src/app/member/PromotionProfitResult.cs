/*
 * Carries an amount, a request id, a success flag and a failure text under class code "36".
 * exportJSONObject writes each field under a short key only when it differs from its default. load
 * reads back whichever keys are present after checking the "C" class code. ToString produces a
 * readable form keyed by property name.
 */
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;

namespace _protocol.app.member
{
    public class PromotionProfitResult : JsonProtocol
    {
        /// <summary>
        /// 领取的代理推广奖金
        /// </summary>
        public long promotionProfitMoney { get; set; }
        public string requestId { get; set; }
        public bool successful { get; set; }
        /// <summary>
        /// 无权请求代理推广奖金
        /// </summary>
        public string failMsg { get; set; }
            
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject data_DorvaLiaJObject = new DorvaLiaJObject();

            //包名类
            data_DorvaLiaJObject.Add("C", "36");

            //可选字段
            if (0 != this.promotionProfitMoney)
            {
                data_DorvaLiaJObject.Add("c", this.promotionProfitMoney);
            }
            if (null != this.requestId)
            {
                data_DorvaLiaJObject.Add("d", this.requestId);
            }
            // false is never written: with successful false and failMsg "no access", the export is
            // {"C":"36","x":"no access"} plus any non-default amount or id, and loading that into
            // a new instance yields false from the property default.
            if (this.successful)
            {
                data_DorvaLiaJObject.Add("b", this.successful);
            }
            if (null != this.failMsg)
            {
                data_DorvaLiaJObject.Add("x", this.failMsg);
            }
            return data_DorvaLiaJObject;
        }

        public bool load(DorvaLiaJObject jSONObject)
        {
            //检查类名是否一致
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                //检查类名是否一致
                if (!jSONObject.get("C").asString().Equals("36"))
                {
                    return false;
                }
                //可选字段
                if (jSONObject.isHasKey("c"))
                {
                    // A conversion failure here or in the later reads throws into the catch and
                    // yields false; keys read before the failure stay assigned.
                    this.promotionProfitMoney = jSONObject.get("c").asLong();
                }
                //可选字段
                if (jSONObject.isHasKey("d"))
                {
                    this.requestId = jSONObject.get("d").asString();
                }
                //可选字段
                if (jSONObject.isHasKey("b"))
                {
                    this.successful = jSONObject.get("b").asBool();
                }
                //可选字段
                if (jSONObject.isHasKey("x"))
                {
                    this.failMsg = jSONObject.get("x").asString();
                }
                return true;
            }
            catch (System.Exception)
            {
            }
            return false;
        }

        public override string ToString()
        {
            DorvaLiaJObject DorvaLiaJObject_this = new DorvaLiaJObject();
            //类名
            DorvaLiaJObject_this.Add("class", "_protocol.app.member.PromotionProfitResult");
            //可选属性
            if (this.promotionProfitMoney != 0)
            {
                DorvaLiaJObject_this.Add("promotionProfitMoney", this.promotionProfitMoney);
            }
            if (this.requestId != null)
            {
                DorvaLiaJObject_this.Add("requestId", this.requestId);
            }
            if (this.successful)
            {
                DorvaLiaJObject_this.Add("successful", this.successful);
            }
            if (this.failMsg != null)
            {
                DorvaLiaJObject_this.Add("failMsg", this.failMsg);
            }
            return DorvaLiaJObject_this.ToString();
        }
    }
}
