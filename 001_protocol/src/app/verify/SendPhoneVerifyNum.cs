/*
 * Builds and reads the message tagged "G", which has a phone number under "A", a country code
 * under "y" and a request id under "M". exportJSONObject omits null strings, load reads whichever
 * keys are present, and ToString lists the values under their property names.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.app.verify
{
    public class SendPhoneVerifyNum : JsonProtocol
    {
        public string phoneNum { set; get; }
        public string phoneCountryCode { set; get; }
        public string requestId { set; get; }

        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject result = new DorvaLiaJObject();
            // The tag is a single character here, but load compares the whole string with Equals,
            // so a value such as "GH" is rejected.
            result.Add("C", "G");
            if (phoneNum != null)
            {
                result.Add("A", phoneNum);
            }
            if (phoneCountryCode != null)
            {
                result.Add("y", phoneCountryCode);
            }
            if (requestId != null)
            {
                result.Add("M", requestId);
            }
            return result;
        }

        /// <summary>
        /// Returns true for any object tagged "G", even one with no phone number; this method does
        /// not check that a number or country code was supplied.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if (!jSONObject.get("C").asString().Equals("G"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("A"))
                {
                    this.phoneNum = jSONObject.get("A").asString();
                }
                if (jSONObject.isHasKey("y"))
                {
                    this.phoneCountryCode = jSONObject.get("y").asString();
                }
                if (jSONObject.isHasKey("M"))
                {
                    this.requestId = jSONObject.get("M").asString();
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
            jSONObject.Add("class", "_protocol.app.verify.SendPhoneVerifyNum");
            if (phoneNum != null)
            {
                jSONObject.Add("phoneNum", phoneNum);
            }
            if (phoneCountryCode != null)
            {
                jSONObject.Add("phoneCountryCode", phoneCountryCode);
            }
            if (requestId != null)
            {
                jSONObject.Add("requestId", requestId);
            }
            return jSONObject.ToString();
        }
    }
}
