/*
 * Reply to a password change as a tagged JSON message with type tag "8n", holding the request id
 * it answers, a success flag and an optional failure text. exportJSONObject and load map these to
 * short keys, and ToString gives a readable form with full names.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat.forLiveChat
{
    public class ChangePasswordResult : JsonProtocol
    {
        public String requestId { get; set; }
        public Boolean successful { get; set; }
        public String failMsg { get; set; }
        /// <summary>
        /// successful is only written when true, so a false result exports as no key at all; for
        /// example a failure with failMsg "x" and requestId "r" becomes {"C":"8n","x":"r","J":"x"}.
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "8n");
            if(requestId != null)
            {
                jSONObject.Add("x",requestId);
            }
            if(successful)
            {
                jSONObject.Add("h",successful);
            }
            if(failMsg != null)
            {
                jSONObject.Add("J",failMsg);
            }
            return jSONObject;
        }
        /// <summary>
        /// A missing "h" leaves successful at its prior value, which is false on a new instance.
        /// Any conversion error is caught and reported as false.
        /// </summary>
        public Boolean load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if(!jSONObject.get("C").asString().Equals("8n")){
                    return false;
                }
                if(jSONObject.isHasKey("x"))
                {
                    requestId = jSONObject.get("x").asString();
                }
                if(jSONObject.isHasKey("h"))
                {
                    successful = jSONObject.get("h").asBool();
                }
                if(jSONObject.isHasKey("J"))
                {
                    failMsg = jSONObject.get("J").asString();
                }
                return true;
            }
            catch(Exception)
            {
               
            }
            return false;
        }

        /// <summary>
        /// Readable form with full names and a "class" entry; it is not the layout load accepts.
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.liveChat.forLiveChat.ChangePasswordResult");
            if(requestId != null)
            {
                jSONObject.Add("requestId",requestId);
            }
            if(successful)
            {
                jSONObject.Add("successful",successful);
            }
            if(failMsg != null)
            {
                jSONObject.Add("failMsg",failMsg);
            }
            return jSONObject.ToString();
        }
  
    }
}
