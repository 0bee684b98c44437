/*
 * Carries a login-result object and a request id in the DorvaLiaJObject format. exportJSONObject
 * nests the login result's own exported object under "P" and puts the id under "2", each only when
 * non-null. load reverses this and hands the nested part to LogInResultJsonProtocol.load. ToString
 * gives a property-named view, which load cannot read back because that view has no "C" key.
 */
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;

namespace _protocol.app.member
{
    public class PromotionProfit : JsonProtocol
    {
        /// <summary>
        /// 标识会员信息
        /// </summary>
        public LogInResultJsonProtocol logInResultJsonProtocol { get; set; }
        public string requestId { get; set; }
            
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject data_DorvaLiaJObject = new DorvaLiaJObject();

            //包名类
            data_DorvaLiaJObject.Add("C", "35");

            //可选字段
            if (null != this.logInResultJsonProtocol)
            {
                // The nested value is whatever LogInResultJsonProtocol.exportJSONObject returns,
                // so its key layout is defined by that class, not here.
                data_DorvaLiaJObject.Add("P", this.logInResultJsonProtocol.exportJSONObject());
            }
            if (null != this.requestId)
            {
                data_DorvaLiaJObject.Add("2", this.requestId);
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
                if (!jSONObject.get("C").asString().Equals("35"))
                {
                    return false;
                }
                //可选字段
                if (jSONObject.isHasKey("P"))
                {
                    DorvaLiaJObject tmpJSONObject = jSONObject.get("P").asDorvaLiaJObject();
                    // The nested object is loaded into a fresh instance and assigned only on
                    // success, so a rejected nested object never replaces the current property,
                    // and the whole load then returns false.
                    LogInResultJsonProtocol tmpLogInResultJsonProtocol = new LogInResultJsonProtocol();
                    if (tmpLogInResultJsonProtocol.load(tmpJSONObject))
                    {
                        this.logInResultJsonProtocol = tmpLogInResultJsonProtocol;
                    }
                    else
                    {
                        return false;
                    }
                }
                //可选字段
                if (jSONObject.isHasKey("2"))
                {
                    // By this point "P" may already be assigned, so if reading "2" throws, the
                    // catch returns false and leaves the object partly filled.
                    this.requestId = jSONObject.get("2").asString();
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
            DorvaLiaJObject_this.Add("class", "_protocol.app.member.PromotionProfit");
            //可选属性
            if (this.logInResultJsonProtocol != null)
            {
                DorvaLiaJObject_this.Add("logInResultJsonProtocol", new DorvaLiaJObject(this.logInResultJsonProtocol.ToString()));
            }
            if (this.requestId != null)
            {
                DorvaLiaJObject_this.Add("requestId", this.requestId);
            }
            return DorvaLiaJObject_this.ToString();
        }
    }
}
