/*
 * Maps a single request id to and from a JSON object tagged "8H" under key "C", with the id under
 * key "a". ToString gives a readable version that uses the property name.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat
{
    public class GetLiveChatNums : JsonProtocol
    {
        public string requestId { get; set; }

        public DorvaLiaJObject exportJSONObject()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "8H");
            if (this.requestId != null)
            {
                // A null requestId produces the bare object {"C":"8H"}, which still loads
                // successfully.
                jSONObject.Add("a", this.requestId);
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
                // Tag mismatch rejects the object before requestId is read.
                if (!jSONObject.get("C").asString().Equals("8H"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("a"))
                {
                    this.requestId = jSONObject.get("a").asString();
                }
                return true;
            }
            catch (Exception)
            {
            }
            // Exceptions thrown by get or asString become a false result here instead of
            // propagating.
            return false;
        }

        public override string ToString()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.liveChat.GetLiveChatNums");
            if (this.requestId != null)
            {
                jSONObject.Add("requestId", this.requestId);
            }
            return jSONObject.ToString();
        }
    }
}
