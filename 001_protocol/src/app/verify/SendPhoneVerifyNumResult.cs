/*
 * Serializes and parses the reply tagged "9F", which has a long count under "4", a request id
 * under "K", and a success flag and failure text under "B" and "e". Writing drops default values,
 * loading restores only the keys present, and ToString produces a readable version with the full
 * property names.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.app.verify
{
    public class SendPhoneVerifyNumResult : JsonProtocol
    {
        public long nums { set; get; }
        public string requestId { set; get; }
        public bool successful { set; get; }
        public string failMsg { set; get; }

        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject result = new DorvaLiaJObject();
            result.Add("C", "9F");
            // nums is written only when non-zero; reading uses asLong, so the value is kept as a
            // 64-bit count.
            if (nums != 0)
            {
                result.Add("4", nums);
            }
            if (requestId != null)
            {
                result.Add("K", requestId);
            }
            // A failed reply carries no "B" key at all rather than a false value; load treats that
            // absence as false.
            if (successful)
            {
                result.Add("B", successful);
            }
            if (failMsg != null)
            {
                result.Add("e", failMsg);
            }
            return result;
        }

        /// <summary>
        /// The tag check runs before any field is read, so a reply of another type never changes
        /// this object's properties.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if (!jSONObject.get("C").asString().Equals("9F"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("4"))
                {
                    this.nums = jSONObject.get("4").asLong();
                }
                if (jSONObject.isHasKey("K"))
                {
                    this.requestId = jSONObject.get("K").asString();
                }
                if (jSONObject.isHasKey("B"))
                {
                    this.successful = jSONObject.get("B").asBool();
                }
                // failMsg is read independently of the flag, so it may be set even when successful
                // is true.
                if (jSONObject.isHasKey("e"))
                {
                    this.failMsg = jSONObject.get("e").asString();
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
            jSONObject.Add("class", "_protocol.app.verify.SendPhoneVerifyNumResult");
            if (nums != 0)
            {
                jSONObject.Add("nums", nums);
            }
            if (requestId != null)
            {
                jSONObject.Add("requestId", requestId);
            }
            if (successful)
            {
                jSONObject.Add("successful", successful);
            }
            if (failMsg != null)
            {
                jSONObject.Add("failMsg", failMsg);
            }
            return jSONObject.ToString();
        }
    }
}
