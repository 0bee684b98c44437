/*
 * Maps a nested PersonInfo and a request id to and from a JSON object tagged "8S" under key "C".
 * The nested value is stored under key "l" through PersonInfo's own exportJSONObject, and it is
 * read back through PersonInfo.load. If that nested load fails, the whole load fails. ToString
 * builds a readable object in which the nested value comes from PersonInfo's ToString text.
 */
using System;
using _protocol.liveChat.login;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat
{
    public class EditLiveChat : JsonProtocol
    {
        public PersonInfo personInfo { get; set; }

        public string requestId { get; set; }

        public DorvaLiaJObject exportJSONObject()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "8S");
            if (this.personInfo != null)
            {
                // The nested object is produced by PersonInfo, so its layout depends on that class
                // and not on this one.
                jSONObject.Add("l", this.personInfo.exportJSONObject());
            }
            if (this.requestId != null)
            {
                jSONObject.Add("H", this.requestId);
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
                if (!jSONObject.get("C").asString().Equals("8S"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("l"))
                {
                    var jSONObject2 = jSONObject.get("l").asDorvaLiaJObject();
                    // A separate instance is loaded first and assigned only on success, so a
                    // rejected nested object never replaces the current personInfo.
                    var personInfo = new PersonInfo();
                    if (personInfo.load(jSONObject2))
                    {
                        this.personInfo = personInfo;
                    }
                    else
                    {
                        // The nested object is read before "H", so this failure returns before
                        // requestId is touched.
                        return false;
                    }
                }
                if (jSONObject.isHasKey("H"))
                {
                    this.requestId = jSONObject.get("H").asString();
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        public override string ToString()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.liveChat.EditLiveChat");
            if (this.personInfo != null)
            {
                // The nested entry is built from PersonInfo's ToString text, so this output
                // follows that method's format rather than the key layout used by
                // exportJSONObject.
                jSONObject.Add("personInfo", new DorvaLiaJObject(this.personInfo.ToString()));
            }
            if (this.requestId != null)
            {
                jSONObject.Add("requestId", this.requestId);
            }
            return jSONObject.ToString();
        }
    }
}
