/*
 * Carries a nested login result and a request id under class code "3G". Export nests the login
 * result's exported object under "r" and the id under "v". load validates "C", then loads the
 * nested object through LogInResultJsonProtocol.load and fails as a whole if that fails. ToString
 * renders both fields under property names.
 */
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using _protocol.app.member;

namespace _protocol.app.member.cat
{
    public class MemberCatProfit : JsonProtocol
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
            data_DorvaLiaJObject.Add("C", "3G");

            //可选字段
            if (null != this.logInResultJsonProtocol)
            {
                // Nothing is added for a null login result, so {"C":"3G","v":id} is a valid
                // export; load accepts it and leaves the login result null on a new instance.
                data_DorvaLiaJObject.Add("r", this.logInResultJsonProtocol.exportJSONObject());
            }
            if (null != this.requestId)
            {
                data_DorvaLiaJObject.Add("v", this.requestId);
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
                if (!jSONObject.get("C").asString().Equals("3G"))
                {
                    return false;
                }
                //可选字段
                if (jSONObject.isHasKey("r"))
                {
                    DorvaLiaJObject tmpJSONObject = jSONObject.get("r").asDorvaLiaJObject();
                    // The nested object is loaded into a temporary and assigned only on success,
                    // so a failed nested load leaves logInResultJsonProtocol unchanged, and
                    // requestId is not read in that case.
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
                if (jSONObject.isHasKey("v"))
                {
                    this.requestId = jSONObject.get("v").asString();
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
            DorvaLiaJObject_this.Add("class", "_protocol.app.member.cat.MemberCatProfit");
            //可选属性
            if (this.logInResultJsonProtocol != null)
            {
                // Built from the nested object's ToString output rather than its exportJSONObject
                // result, keeping this view separate from the wire keys.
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
