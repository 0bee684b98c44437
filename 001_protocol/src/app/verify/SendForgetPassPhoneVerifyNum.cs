/*
 * Builds and reads the request tagged "1O", which carries a phone country code and number under
 * "w" and "8", an embedded LogInResultJsonProtocol under "a", and a request id under "c". The
 * embedded object is written with its own exportJSONObject and read with its own load, so its keys
 * live inside the "a" object and do not clash with this message's keys. ToString gives a readable
 * copy that shows the embedded object through its own ToString.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.app.verify
{
    public class SendForgetPassPhoneVerifyNum : JsonProtocol
    {
        public string phoneCountryCode { set; get; }
        public string phoneNum { set; get; }
        public LogInResultJsonProtocol logInResultJsonProtocol { set; get; }
        public string requestId { set; get; }

        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject result = new DorvaLiaJObject();
            result.Add("C", "1O");
            if (phoneCountryCode != null)
            {
                result.Add("w", phoneCountryCode);
            }
            if (phoneNum != null)
            {
                result.Add("8", phoneNum);
            }
            if (logInResultJsonProtocol != null)
            {
                result.Add("a", logInResultJsonProtocol.exportJSONObject());
            }
            if (requestId != null)
            {
                result.Add("c", requestId);
            }
            return result;
        }

        /// <summary>
        /// Returns false if the tag is missing or is not "1O", if the embedded login result fails
        /// its own load, or if reading throws. phoneCountryCode and phoneNum may already be set by
        /// then, because they are read first.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if (!jSONObject.get("C").asString().Equals("1O"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("w"))
                {
                    this.phoneCountryCode = jSONObject.get("w").asString();
                }
                if (jSONObject.isHasKey("8"))
                {
                    this.phoneNum = jSONObject.get("8").asString();
                }
                if (jSONObject.isHasKey("a"))
                {
                    DorvaLiaJObject tmpProtocol = jSONObject.get("a").asDorvaLiaJObject();
                    LogInResultJsonProtocol tmpVar = new LogInResultJsonProtocol();
                    // A rejected nested object ends the whole parse, so "c" is not read and
                    // requestId keeps its prior value.
                    if (tmpVar.load(tmpProtocol))
                    {
                        this.logInResultJsonProtocol = tmpVar;
                    }
                    else
                    {
                        return false;
                    }
                }
                if (jSONObject.isHasKey("c"))
                {
                    this.requestId = jSONObject.get("c").asString();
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
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.app.verify.SendForgetPassPhoneVerifyNum");
            if (phoneCountryCode != null)
            {
                jSONObject.Add("phoneCountryCode", phoneCountryCode);
            }
            if (phoneNum != null)
            {
                jSONObject.Add("phoneNum", phoneNum);
            }
            if (logInResultJsonProtocol != null)
            {
                // The readable form nests the login result's own ToString text.
                jSONObject.Add("logInResultJsonProtocol", new DorvaLiaJObject(logInResultJsonProtocol.ToString()));
            }
            if (requestId != null)
            {
                jSONObject.Add("requestId", requestId);
            }
            return jSONObject.ToString();
        }
    }
}
