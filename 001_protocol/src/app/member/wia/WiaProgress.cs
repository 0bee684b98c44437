/*
 * Carries a login result and a request id under class code "5p", in the same shape as
 * MemberCatProfit but with its own keys "5" and "1". Export nests the login result's exported
 * object and adds the id when non-null. load checks "C", loads the nested object first, and
 * returns false if that fails. ToString renders a property-named view.
 */
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using _protocol.app.member;

namespace _protocol.app.member.wia
{
    public class WiaProgress : JsonProtocol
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
            data_DorvaLiaJObject.Add("C", "5p");

            //可选字段
            if (null != this.logInResultJsonProtocol)
            {
                // Key "5" holds the nested login result here, while in VerifiedMemberResult the
                // same "5" holds a request id, so keys only mean something together with the class
                // code.
                data_DorvaLiaJObject.Add("5", this.logInResultJsonProtocol.exportJSONObject());
            }
            if (null != this.requestId)
            {
                data_DorvaLiaJObject.Add("1", this.requestId);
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
                if (!jSONObject.get("C").asString().Equals("5p"))
                {
                    return false;
                }
                //可选字段
                if (jSONObject.isHasKey("5"))
                {
                    DorvaLiaJObject tmpJSONObject = jSONObject.get("5").asDorvaLiaJObject();
                    LogInResultJsonProtocol tmpLogInResultJsonProtocol = new LogInResultJsonProtocol();
                    // Order matters for partial results: the nested login result is read before
                    // "1", so when it fails, requestId is never read and keeps its previous value.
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
                if (jSONObject.isHasKey("1"))
                {
                    this.requestId = jSONObject.get("1").asString();
                }
                // Returns true for {"C":"5p"} with neither optional field present.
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
            DorvaLiaJObject_this.Add("class", "_protocol.app.member.wia.WiaProgress");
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
