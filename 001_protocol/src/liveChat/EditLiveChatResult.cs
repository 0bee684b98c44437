/*
 * Maps a request id, a success flag and a failure message to and from a JSON object tagged "8t"
 * under key "C". The field keys are "c", "s" and "h". The key "c" differs from the tag key "C"
 * only in case. Export and load use the same keys, so a new instance loaded from an exported
 * object has equal values. ToString gives a readable form that load does not parse.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat
{
    public class EditLiveChatResult : JsonProtocol
    {
        public string requestId { get; set; }

        public bool successful { get; set; }

        public string failMsg { get; set; }

        public DorvaLiaJObject exportJSONObject()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "8t");
            if (this.requestId != null)
            {
                jSONObject.Add("c", this.requestId);
            }
            // Only true is exported. A false flag and a missing flag both load as the instance's
            // existing value, which is false when the instance is new.
            if (this.successful)
            {
                jSONObject.Add("s", this.successful);
            }
            if (this.failMsg != null)
            {
                jSONObject.Add("h", this.failMsg);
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
                // Checking the tag first keeps load from filling this type's fields from an object
                // that belongs to another type.
                if (!jSONObject.get("C").asString().Equals("8t"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("c"))
                {
                    this.requestId = jSONObject.get("c").asString();
                }
                if (jSONObject.isHasKey("s"))
                {
                    this.successful = jSONObject.get("s").asBool();
                }
                if (jSONObject.isHasKey("h"))
                {
                    this.failMsg = jSONObject.get("h").asString();
                }
                return true;
            }
            catch (Exception)
            {
            }
            // Any exception from reading a key ends here with false, and properties read before it
            // stay changed.
            return false;
        }

        public override string ToString()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.liveChat.EditLiveChatResult");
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
