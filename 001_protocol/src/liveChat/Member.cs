/*
 * Maps a user id, a user name, a nickname and a device id to and from a JSON object tagged "8A"
 * under key "C". The keys "B", "8", "f" and "D" hold those four values. Integer fields are written
 * only when non-zero and strings only when non-null. Load fills only the keys that are present, so
 * a fresh instance loaded from an export has equal values. ToString gives a readable form.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat
{
    public class Member : JsonProtocol
    {
        public int userId { get; set; }

        public string userName { get; set; }

        public string nickName { get; set; }

        public int deviceId { get; set; }

        public DorvaLiaJObject exportJSONObject()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "8A");
            if (this.userId != 0)
            {
                // A userId of 0 is not written, so a member with id 0 and a member with no id
                // export the same way.
                jSONObject.Add("B", this.userId);
            }
            if (this.userName != null)
            {
                jSONObject.Add("8", this.userName);
            }
            if (this.nickName != null)
            {
                jSONObject.Add("f", this.nickName);
            }
            // The same rule applies to deviceId. For example, userId 5 with deviceId 0 exports as
            // {"C":"8A","B":5}.
            if (this.deviceId != 0)
            {
                jSONObject.Add("D", this.deviceId);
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
                // The key "8" used for userName and the tag value "8A" are unrelated; only the
                // value under "C" decides whether the object is accepted.
                if (!jSONObject.get("C").asString().Equals("8A"))
                {
                    return false;
                }
                // Reads follow export order; an exception part way leaves the earlier fields
                // assigned and returns false.
                if (jSONObject.isHasKey("B"))
                {
                    this.userId = jSONObject.get("B").asInt();
                }
                if (jSONObject.isHasKey("8"))
                {
                    this.userName = jSONObject.get("8").asString();
                }
                if (jSONObject.isHasKey("f"))
                {
                    this.nickName = jSONObject.get("f").asString();
                }
                if (jSONObject.isHasKey("D"))
                {
                    this.deviceId = jSONObject.get("D").asInt();
                }
                return true;
            }
            catch (Exception)
            {
            }
            // False here covers conversion failures. A missing or wrong tag returns false earlier.
            return false;
        }

        public override string ToString()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.liveChat.Member");
            if (this.userId != 0)
            {
                jSONObject.Add("userId", this.userId);
            }
            if (this.userName != null)
            {
                jSONObject.Add("userName", this.userName);
            }
            if (this.nickName != null)
            {
                jSONObject.Add("nickName", this.nickName);
            }
            if (this.deviceId != 0)
            {
                jSONObject.Add("deviceId", this.deviceId);
            }
            return jSONObject.ToString();
        }
    }
}
