/*
 * Maps a single name string to and from a JSON object tagged "8v" under key "C", with the name
 * stored under key "U". ToString gives a readable version that uses the property name.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat
{
    public class NoticeAppLiveChatInfo : JsonProtocol
    {
        public string liveChatName { get; set; }

        public DorvaLiaJObject exportJSONObject()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "8v");
            if (this.liveChatName != null)
            {
                // A null name gives {"C":"8v"}, which load still accepts, leaving liveChatName
                // unchanged.
                jSONObject.Add("U", this.liveChatName);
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
                // The tag check runs first, so an object of another type leaves liveChatName
                // untouched.
                if (!jSONObject.get("C").asString().Equals("8v"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("U"))
                {
                    this.liveChatName = jSONObject.get("U").asString();
                }
                return true;
            }
            catch (Exception)
            {
            }
            // Exceptions from get or asString are swallowed, and the caller sees only false.
            return false;
        }

        public override string ToString()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.liveChat.NoticeAppLiveChatInfo");
            if (this.liveChatName != null)
            {
                jSONObject.Add("liveChatName", this.liveChatName);
            }
            return jSONObject.ToString();
        }
    }
}
