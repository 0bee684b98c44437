/*
 * Maps a start offset, a length and a request id to and from a JSON object tagged "8V" under key
 * "C". Export writes a numeric field only when it is non-zero, and load reads only the keys that
 * are present. ToString gives a readable form under the property names.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat
{
    public class GetPageLiveChat : JsonProtocol
    {
        public int limitStart { get; set; }

        public int limitLength { get; set; }

        public string requestId { get; set; }

        public DorvaLiaJObject exportJSONObject()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "8V");
            // A start of 0 is dropped. For example, limitStart 0 with limitLength 20 exports as
            // {"C":"8V","I":20}, and a fresh instance loads it back with limitStart 0 and
            // limitLength 20.
            if (this.limitStart != 0)
            {
                jSONObject.Add("4", this.limitStart);
            }
            // A length of 0 is likewise omitted, so on load it cannot be told apart from an absent
            // length.
            if (this.limitLength != 0)
            {
                jSONObject.Add("I", this.limitLength);
            }
            if (this.requestId != null)
            {
                jSONObject.Add("q", this.requestId);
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
                // The tag is checked before "4", "I" or "q" is read, so a foreign object changes
                // nothing.
                if (!jSONObject.get("C").asString().Equals("8V"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("4"))
                {
                    this.limitStart = jSONObject.get("4").asInt();
                }
                if (jSONObject.isHasKey("I"))
                {
                    this.limitLength = jSONObject.get("I").asInt();
                }
                if (jSONObject.isHasKey("q"))
                {
                    this.requestId = jSONObject.get("q").asString();
                }
                return true;
            }
            catch (Exception)
            {
            }
            // Exceptions from get or asInt end up here. Values read before the exception stay
            // assigned.
            return false;
        }

        public override string ToString()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.liveChat.GetPageLiveChat");
            if (this.limitStart != 0)
            {
                jSONObject.Add("limitStart", this.limitStart);
            }
            if (this.limitLength != 0)
            {
                jSONObject.Add("limitLength", this.limitLength);
            }
            if (this.requestId != null)
            {
                jSONObject.Add("requestId", this.requestId);
            }
            return jSONObject.ToString();
        }
    }
}
