/*
 * Carries a request id, a success flag and a failure message with class code "F". Export writes
 * only non-null strings and a true flag. load checks the code and copies the keys present.
 * ToString gives the property-named view.
 */
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;

namespace _protocol.app.member
{
    public class VerifiedMemberResult : JsonProtocol
    {
        public string requestId { get; set; }
        public bool successful { get; set; }
        public string failMsg { get; set; }
            
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject data_DorvaLiaJObject = new DorvaLiaJObject();

            //包名类
            data_DorvaLiaJObject.Add("C", "F");

            //可选字段
            if (null != this.requestId)
            {
                // Keys "5", "T" and "n" belong to this class alone and must match the reads in
                // load, which look up the same three strings.
                data_DorvaLiaJObject.Add("5", this.requestId);
            }
            if (this.successful)
            {
                data_DorvaLiaJObject.Add("T", this.successful);
            }
            if (null != this.failMsg)
            {
                data_DorvaLiaJObject.Add("n", this.failMsg);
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
                if (!jSONObject.get("C").asString().Equals("F"))
                {
                    return false;
                }
                //可选字段
                if (jSONObject.isHasKey("5"))
                {
                    this.requestId = jSONObject.get("5").asString();
                }
                //可选字段
                if (jSONObject.isHasKey("T"))
                {
                    // A value that asBool cannot handle throws into the catch, giving false after
                    // requestId may already have been set.
                    this.successful = jSONObject.get("T").asBool();
                }
                //可选字段
                if (jSONObject.isHasKey("n"))
                {
                    this.failMsg = jSONObject.get("n").asString();
                }
                // An object holding only {"C":"F"} loads as true; on a new instance requestId and
                // failMsg stay null and successful stays false.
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
            DorvaLiaJObject_this.Add("class", "_protocol.app.member.VerifiedMemberResult");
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
