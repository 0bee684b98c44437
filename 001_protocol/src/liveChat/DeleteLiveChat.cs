/*
 * Maps an integer id and a request id to and from a JSON object that carries the tag "8D" under
 * key "C", with each field under a one-letter key. exportJSONObject and load use the same keys, so
 * an exported object loads back into a new instance with equal values. ToString builds a separate
 * object keyed by property names plus a "class" entry, which load cannot read.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat
{
    public class DeleteLiveChat : JsonProtocol
    {
        public int id { get; set; }

        public string requestId { get; set; }

        public DorvaLiaJObject exportJSONObject()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "8D");
            // An id of 0 is not written, so on load 0 and an absent id look the same: loading
            // {"C":"8D"} leaves id unchanged, which is 0 on a new instance.
            if (this.id != 0)
            {
                jSONObject.Add("f", this.id);
            }
            if (this.requestId != null)
            {
                jSONObject.Add("K", this.requestId);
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
                // A different tag means the object is another message type, so false is returned
                // before any property changes.
                if (!jSONObject.get("C").asString().Equals("8D"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("f"))
                {
                    this.id = jSONObject.get("f").asInt();
                }
                if (jSONObject.isHasKey("K"))
                {
                    this.requestId = jSONObject.get("K").asString();
                }
                return true;
            }
            catch (Exception)
            {
            }
            // Reached only when a get or conversion call throws; properties assigned before the
            // throw keep their new values.
            return false;
        }

        public override string ToString()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.liveChat.DeleteLiveChat");
            if (this.id != 0)
            {
                jSONObject.Add("id", this.id);
            }
            if (this.requestId != null)
            {
                jSONObject.Add("requestId", this.requestId);
            }
            return jSONObject.ToString();
        }
    }
}
