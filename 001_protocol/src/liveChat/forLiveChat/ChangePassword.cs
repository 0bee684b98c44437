/*
 * Carries a password change request for a customer service account as a tagged JSON message.
 * exportJSONObject writes the fields under one-character keys next to the type tag "C" = "8d".
 * load reads them back only when that tag matches, and ToString renders the same values under
 * readable names. Null fields are left out on both paths, so a reader that finds a key missing
 * keeps the field's current value.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat.forLiveChat
{
    public class ChangePassword : JsonProtocol
    {
        public String customerServiceName { get; set; }
        public String oldPassWord { get; set; }
        public String newPassWord { get; set; }
        public String requestId { get; set; }
        /// <summary>
        /// Builds the wire form. For example, oldPassWord "a", newPassWord "b" and the rest null
        /// give {"C":"8d","V":"a","T":"b"}. The short keys mean something only under this tag,
        /// since other messages reuse the same letters for other fields.
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "8d");
            if(customerServiceName != null)
            {
                jSONObject.Add("j",customerServiceName);
            }
            if(oldPassWord != null)
            {
                jSONObject.Add("V",oldPassWord);
            }
            if(newPassWord != null)
            {
                jSONObject.Add("T",newPassWord);
            }
            if(requestId != null)
            {
                jSONObject.Add("9",requestId);
            }
            return jSONObject;
        }
        /// <summary>
        /// Returns false without touching any field when "C" is absent or differs from "8d". Fields
        /// read before an exception keep their new values even though the call then returns false.
        /// </summary>
        public Boolean load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if(!jSONObject.get("C").asString().Equals("8d")){
                    return false;
                }
                if(jSONObject.isHasKey("j"))
                {
                    customerServiceName = jSONObject.get("j").asString();
                }
                if(jSONObject.isHasKey("V"))
                {
                    oldPassWord = jSONObject.get("V").asString();
                }
                if(jSONObject.isHasKey("T"))
                {
                    newPassWord = jSONObject.get("T").asString();
                }
                if(jSONObject.isHasKey("9"))
                {
                    requestId = jSONObject.get("9").asString();
                }
                return true;
            }
            catch(Exception)
            {
               
            }
            return false;
        }

        /// <summary>
        /// Uses the full property names plus a "class" entry, so this text does not match the key
        /// layout that load expects.
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.liveChat.forLiveChat.ChangePassword");
            if(customerServiceName != null)
            {
                jSONObject.Add("customerServiceName",customerServiceName);
            }
            if(oldPassWord != null)
            {
                jSONObject.Add("oldPassWord",oldPassWord);
            }
            if(newPassWord != null)
            {
                jSONObject.Add("newPassWord",newPassWord);
            }
            if(requestId != null)
            {
                jSONObject.Add("requestId",requestId);
            }
            return jSONObject.ToString();
        }
    }
}
