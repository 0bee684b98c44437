/*
 * Maps a text message, a long time value and a request id to and from a JSON object tagged "8l"
 * under key "C". Export writes only non-default values: a non-null msg, a non-zero time and a
 * non-null requestId. Load reads back whichever of these keys are present. ToString lists the same
 * values under their property names.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat
{
    public class LiveChatMsgForApp : JsonProtocol
    {
        public string msg { get; set; }

        public long time { get; set; }

        public string requestId { get; set; }

        public DorvaLiaJObject exportJSONObject()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "8l");
            if (this.msg != null)
            {
                jSONObject.Add("A", this.msg);
            }
            // Time is compared with 0L and read with asLong, so values beyond the int range are
            // kept whole. A time of 0 is never sent and loads as the existing value.
            if (this.time != 0L)
            {
                jSONObject.Add("w", this.time);
            }
            if (this.requestId != null)
            {
                jSONObject.Add("N", this.requestId);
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
                // Rejecting a foreign tag first means a mismatched object never overwrites msg,
                // time or requestId.
                if (!jSONObject.get("C").asString().Equals("8l"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("A"))
                {
                    this.msg = jSONObject.get("A").asString();
                }
                if (jSONObject.isHasKey("w"))
                {
                    // Reading "w" with asLong mirrors the long written on export. Using an int
                    // reader here could fail for large values or give wrong ones.
                    this.time = jSONObject.get("w").asLong();
                }
                if (jSONObject.isHasKey("N"))
                {
                    this.requestId = jSONObject.get("N").asString();
                }
                return true;
            }
            catch (Exception)
            {
            }
            // Reached after any exception in the reads; properties assigned before it stay
            // changed.
            return false;
        }

        public override string ToString()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.liveChat.LiveChatMsgForApp");
            if (this.msg != null)
            {
                jSONObject.Add("msg", this.msg);
            }
            if (this.time != 0L)
            {
                jSONObject.Add("time", this.time);
            }
            if (this.requestId != null)
            {
                jSONObject.Add("requestId", this.requestId);
            }
            return jSONObject.ToString();
        }
    }
}
