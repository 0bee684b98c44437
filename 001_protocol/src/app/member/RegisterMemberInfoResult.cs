/*
 * Carries a request id, a success flag and a failure message as a DorvaLiaJObject with class code
 * "2". exportJSONObject writes only non-default values. load copies back the keys present after
 * the code check. ToString gives a property-named form for display.
 */
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;

namespace _protocol.app.member
{
    /// <summary>
    /// 注册结果返回
    /// </summary>
    public class RegisterMemberInfoResult : JsonProtocol
    {
        public string requestId { get; set; }
        public bool successful { get; set; }
        public string failMsg { get; set; }
            
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject data_DorvaLiaJObject = new DorvaLiaJObject();

            //包名类
            data_DorvaLiaJObject.Add("C", "2");

            //可选字段
            if (null != this.requestId)
            {
                data_DorvaLiaJObject.Add("7", this.requestId);
            }
            // With successful false, the export is {"C":"2"} plus any id and message, and loading
            // that into a new instance leaves successful at its default false.
            if (this.successful)
            {
                data_DorvaLiaJObject.Add("Z", this.successful);
            }
            if (null != this.failMsg)
            {
                data_DorvaLiaJObject.Add("w", this.failMsg);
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
                if (!jSONObject.get("C").asString().Equals("2"))
                {
                    return false;
                }
                //可选字段
                if (jSONObject.isHasKey("7"))
                {
                    this.requestId = jSONObject.get("7").asString();
                }
                //可选字段
                if (jSONObject.isHasKey("Z"))
                {
                    this.successful = jSONObject.get("Z").asBool();
                }
                //可选字段
                if (jSONObject.isHasKey("w"))
                {
                    this.failMsg = jSONObject.get("w").asString();
                }
                // Returns true even when none of the optional keys exist, so {"C":"2"} alone loads
                // as an empty result.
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
            DorvaLiaJObject_this.Add("class", "_protocol.app.member.RegisterMemberInfoResult");
            //可选属性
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
