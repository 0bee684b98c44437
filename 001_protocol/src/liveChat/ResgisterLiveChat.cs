/*
 * Maps a user name, two password strings, a boolean flag, a nickname and a request id to and from
 * a JSON object tagged "84" under key "C". Each value has its own one-letter key. Strings are
 * written only when non-null, and the flag only when true. Load reads only the keys that are
 * present and leaves the rest as they were. Export and load copy both password strings unchanged
 * and do not compare them. ToString builds a readable object under the property names.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat
{
    public class ResgisterLiveChat : JsonProtocol
    {
        public string userName { get; set; }

        public string password { get; set; }

        public string rePassword { get; set; }

        public bool male { get; set; }

        public string nickName { get; set; }

        public string requestId { get; set; }

        public DorvaLiaJObject exportJSONObject()
        {
            var jSONObject = new DorvaLiaJObject();
            // The tag is written first and checked first by load; every other key here belongs
            // only to this message type.
            jSONObject.Add("C", "84");
            if (this.userName != null)
            {
                jSONObject.Add("I", this.userName);
            }
            if (this.password != null)
            {
                jSONObject.Add("a", this.password);
            }
            // rePassword is stored under its own key "X", separate from password under "a", so the
            // receiver gets both values exactly as set.
            if (this.rePassword != null)
            {
                jSONObject.Add("X", this.rePassword);
            }
            // A false flag is not written, so the receiver cannot tell false from absent. For
            // example, male = false with only userName set exports as {"C":"84","I":userName}.
            if (this.male)
            {
                jSONObject.Add("Z", this.male);
            }
            if (this.nickName != null)
            {
                jSONObject.Add("M", this.nickName);
            }
            if (this.requestId != null)
            {
                jSONObject.Add("J", this.requestId);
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
                // A mismatched tag returns false before any of the six fields is read.
                if (!jSONObject.get("C").asString().Equals("84"))
                {
                    return false;
                }
                // Fields are read in export order. If a later read throws, the earlier fields are
                // already assigned when false is returned.
                if (jSONObject.isHasKey("I"))
                {
                    this.userName = jSONObject.get("I").asString();
                }
                if (jSONObject.isHasKey("a"))
                {
                    this.password = jSONObject.get("a").asString();
                }
                if (jSONObject.isHasKey("X"))
                {
                    this.rePassword = jSONObject.get("X").asString();
                }
                if (jSONObject.isHasKey("Z"))
                {
                    // An absent "Z" leaves male as it was, so a reused instance that was true
                    // stays true after loading a message that omitted the flag.
                    this.male = jSONObject.get("Z").asBool();
                }
                if (jSONObject.isHasKey("M"))
                {
                    this.nickName = jSONObject.get("M").asString();
                }
                if (jSONObject.isHasKey("J"))
                {
                    this.requestId = jSONObject.get("J").asString();
                }
                return true;
            }
            catch (Exception)
            {
            }
            // Reached only through the catch; no exception detail leaves this method.
            return false;
        }

        public override string ToString()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.liveChat.ResgisterLiveChat");
            if (this.userName != null)
            {
                jSONObject.Add("userName", this.userName);
            }
            if (this.password != null)
            {
                jSONObject.Add("password", this.password);
            }
            if (this.rePassword != null)
            {
                jSONObject.Add("rePassword", this.rePassword);
            }
            if (this.male)
            {
                jSONObject.Add("male", this.male);
            }
            if (this.nickName != null)
            {
                jSONObject.Add("nickName", this.nickName);
            }
            if (this.requestId != null)
            {
                jSONObject.Add("requestId", this.requestId);
            }
            return jSONObject.ToString();
        }
    }
}
