/*
 * Maps a request id, a success flag and a failure message to and from a JSON object tagged "89"
 * under key "C". Export writes only the fields that differ from their defaults, and load reads
 * only the keys that are present, so an exported object loads back into a new instance with equal
 * values. ToString writes a readable object under property names that load does not accept.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat
{
    public class DeleteLiveChatResult : JsonProtocol
    {
        public string requestId { get; set; }

        public bool successful { get; set; }

        public string failMsg { get; set; }

        public DorvaLiaJObject exportJSONObject()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "89");
            if (this.requestId != null)
            {
                jSONObject.Add("P", this.requestId);
            }
            // False is never written, so a missing "X" key reads as false on a fresh instance; a
            // reused instance that was true stays true, because load does not reset absent fields.
            if (this.successful)
            {
                jSONObject.Add("X", this.successful);
            }
            if (this.failMsg != null)
            {
                jSONObject.Add("E", this.failMsg);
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
                // The tag is checked before any field is read, so a mismatch leaves every property
                // untouched.
                if (!jSONObject.get("C").asString().Equals("89"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("P"))
                {
                    this.requestId = jSONObject.get("P").asString();
                }
                if (jSONObject.isHasKey("X"))
                {
                    this.successful = jSONObject.get("X").asBool();
                }
                if (jSONObject.isHasKey("E"))
                {
                    this.failMsg = jSONObject.get("E").asString();
                }
                return true;
            }
            catch (Exception)
            {
            }
            // Reached after an exception in get, asString or asBool; fields read before that point
            // keep the values they were given.
            return false;
        }

        public override string ToString()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.liveChat.DeleteLiveChatResult");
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
