/*
 * Maps a request id, a success flag and a failure message to and from a JSON object tagged "8O"
 * under key "C". The fields use keys "s", "Z" and "W", and defaults are omitted on export. Load
 * reads only the keys that are present, so a fresh instance loaded from an export has equal
 * values. ToString gives a readable form under the property names.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat
{
    public class ResgisterLiveChatResult : JsonProtocol
    {
        public string requestId { get; set; }

        public bool successful { get; set; }

        public string failMsg { get; set; }

        public DorvaLiaJObject exportJSONObject()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "8O");
            if (this.requestId != null)
            {
                jSONObject.Add("s", this.requestId);
            }
            // Only true is written. A missing "Z" on load leaves successful unchanged, which is
            // false on a new instance.
            if (this.successful)
            {
                jSONObject.Add("Z", this.successful);
            }
            if (this.failMsg != null)
            {
                jSONObject.Add("W", this.failMsg);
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
                // The tag check runs before the fields are read, so a foreign object never alters
                // this instance.
                if (!jSONObject.get("C").asString().Equals("8O"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("s"))
                {
                    this.requestId = jSONObject.get("s").asString();
                }
                if (jSONObject.isHasKey("Z"))
                {
                    this.successful = jSONObject.get("Z").asBool();
                }
                if (jSONObject.isHasKey("W"))
                {
                    this.failMsg = jSONObject.get("W").asString();
                }
                return true;
            }
            catch (Exception)
            {
            }
            // A throw in any get or conversion call lands here. Earlier assignments persist, and
            // the caller gets false.
            return false;
        }

        public override string ToString()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.liveChat.ResgisterLiveChatResult");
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
