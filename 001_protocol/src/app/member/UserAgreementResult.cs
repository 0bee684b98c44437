/*
 * Carries a title, agreement text, request id, success flag and failure message as a
 * DorvaLiaJObject with class code "5z". exportJSONObject writes each non-null string and a true
 * flag under single-character keys. load reads back whichever keys are present after the class
 * check. ToString lists the same values under property names.
 */
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;

namespace _protocol.app.member
{
    /// <summary>
    /// 用户协议返回
    /// </summary>
    public class UserAgreementResult : JsonProtocol
    {
        public string userAgreementTitle { get; set; }
        public string userAgreement { get; set; }
        public string requestId { get; set; }
        public bool successful { get; set; }
        public string failMsg { get; set; }
            
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject data_DorvaLiaJObject = new DorvaLiaJObject();

            //包名类
            data_DorvaLiaJObject.Add("C", "5z");

            //可选字段
            if (null != this.userAgreementTitle)
            {
                // The title goes under "D" and the body under "q"; each key is paired with its
                // read in load, so renaming one side alone makes the value vanish on read without
                // an error, since missing keys are skipped.
                data_DorvaLiaJObject.Add("D", this.userAgreementTitle);
            }
            if (null != this.userAgreement)
            {
                data_DorvaLiaJObject.Add("q", this.userAgreement);
            }
            if (null != this.requestId)
            {
                data_DorvaLiaJObject.Add("Z", this.requestId);
            }
            if (this.successful)
            {
                data_DorvaLiaJObject.Add("A", this.successful);
            }
            if (null != this.failMsg)
            {
                // Key "0" is a string key like the others, not an index; with successful true and
                // failMsg null, only "A" of the last two keys is written, e.g.
                // {"C":"5z","A":true}.
                data_DorvaLiaJObject.Add("0", this.failMsg);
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
                if (!jSONObject.get("C").asString().Equals("5z"))
                {
                    return false;
                }
                //可选字段
                if (jSONObject.isHasKey("D"))
                {
                    this.userAgreementTitle = jSONObject.get("D").asString();
                }
                //可选字段
                if (jSONObject.isHasKey("q"))
                {
                    this.userAgreement = jSONObject.get("q").asString();
                }
                //可选字段
                if (jSONObject.isHasKey("Z"))
                {
                    this.requestId = jSONObject.get("Z").asString();
                }
                //可选字段
                if (jSONObject.isHasKey("A"))
                {
                    // The flag and the message are read independently, and load does not check
                    // that they agree, so "A" true and a "0" message are both accepted together.
                    this.successful = jSONObject.get("A").asBool();
                }
                //可选字段
                if (jSONObject.isHasKey("0"))
                {
                    this.failMsg = jSONObject.get("0").asString();
                }
                // Keys this class does not read are ignored, so extra keys in the input do not
                // make load fail.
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
            DorvaLiaJObject_this.Add("class", "_protocol.app.member.UserAgreementResult");
            //可选属性
            if (this.userAgreementTitle != null)
            {
                DorvaLiaJObject_this.Add("userAgreementTitle", this.userAgreementTitle);
            }
            if (this.userAgreement != null)
            {
                DorvaLiaJObject_this.Add("userAgreement", this.userAgreement);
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
