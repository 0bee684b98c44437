/*
 * Wraps a request id in a DorvaLiaJObject with class code "5y" and reads it back. exportJSONObject
 * adds "g" only for a non-null id. load checks "C" before reading "g". ToString gives a readable
 * form.
 */
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;

namespace _protocol.app.member
{
    /// <summary>
    /// 用户协议
    /// </summary>
    public class UserAgreement : JsonProtocol
    {
        public string requestId { get; set; }
            
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject data_DorvaLiaJObject = new DorvaLiaJObject();

            //包名类
            data_DorvaLiaJObject.Add("C", "5y");

            //可选字段
            if (null != this.requestId)
            {
                // An instance with no id exports as {"C":"5y"} alone, which load still accepts,
                // returning true.
                data_DorvaLiaJObject.Add("g", this.requestId);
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
                if (!jSONObject.get("C").asString().Equals("5y"))
                {
                    return false;
                }
                //可选字段
                if (jSONObject.isHasKey("g"))
                {
                    this.requestId = jSONObject.get("g").asString();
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
            DorvaLiaJObject_this.Add("class", "_protocol.app.member.UserAgreement");
            //可选属性
            if (this.requestId != null)
            {
                DorvaLiaJObject_this.Add("requestId", this.requestId);
            }
            return DorvaLiaJObject_this.ToString();
        }
    }
}
