/*
 * Maps an integer count, a request id, a success flag and a failure message to and from a JSON
 * object tagged "8c" under key "C". Each field is exported only when it differs from its default.
 * Load reads only the keys that are present and leaves the others unchanged, so a fresh instance
 * round-trips with equal values. ToString produces a readable form under the property names.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat
{
    public class GetLiveChatNumsResult : JsonProtocol
    {
        public int nums { get; set; }

        public string requestId { get; set; }

        public bool successful { get; set; }

        public string failMsg { get; set; }

        public DorvaLiaJObject exportJSONObject()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "8c");
            // A count of 0 is not written. For example, nums = 0 with successful = true exports as
            // {"C":"8c","S":true}, and loading that into a new instance gives nums 0 again.
            if (this.nums != 0)
            {
                jSONObject.Add("k", this.nums);
            }
            if (this.requestId != null)
            {
                jSONObject.Add("V", this.requestId);
            }
            // A false flag is omitted, so the receiver sees a missing "S" key, not a false value.
            if (this.successful)
            {
                jSONObject.Add("S", this.successful);
            }
            if (this.failMsg != null)
            {
                jSONObject.Add("w", this.failMsg);
            }
            return jSONObject;
        }

        public bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if (!jSONObject.get("C").asString().Equals("8c"))
                {
                    return false;
                }
                // Fields are read in order "k", "V", "S", "w". If a later conversion throws, the
                // earlier fields are already assigned when false is returned.
                if (jSONObject.isHasKey("k"))
                {
                    this.nums = jSONObject.get("k").asInt();
                }
                if (jSONObject.isHasKey("V"))
                {
                    this.requestId = jSONObject.get("V").asString();
                }
                if (jSONObject.isHasKey("S"))
                {
                    this.successful = jSONObject.get("S").asBool();
                }
                if (jSONObject.isHasKey("w"))
                {
                    this.failMsg = jSONObject.get("w").asString();
                }
                return true;
            }
            catch (Exception)
            {
            }
            // Reached only through the empty catch; the caller gets false and no exception detail.
            return false;
        }

        public override string ToString()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.liveChat.GetLiveChatNumsResult");
            if (this.nums != 0)
            {
                jSONObject.Add("nums", this.nums);
            }
            if (this.requestId != null)
            {
                jSONObject.Add("requestId", this.requestId);
            }
            if (this.successful)
            {
                jSONObject.Add("successful", this.successful);
            }
            if (this.failMsg != null)
            {
                jSONObject.Add("failMsg", this.failMsg);
            }
            return jSONObject.ToString();
        }
    }
}
