/*
 * Reply to a live chat login under type tag "8f", with the request id answered, a success flag and
 * optional failure text. exportJSONObject and load use the short keys "t", "z" and "V", and
 * ToString gives a readable form.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat.login
{
    public class LiveChatLoginResultJsonProtocol : JsonProtocol
    {
        public String requestId { get; set; }
        public Boolean successful { get; set; }
        public String failMsg { get; set; }
        /// <summary>
        /// A false successful is not written, so for example a failed login with failMsg "m" and no
        /// requestId exports as {"C":"8f","V":"m"}.
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "8f");
            if(requestId != null)
            {
                jSONObject.Add("t",requestId);
            }
            if(successful)
            {
                jSONObject.Add("z",successful);
            }
            if(failMsg != null)
            {
                jSONObject.Add("V",failMsg);
            }
            return jSONObject;
        }
        /// <summary>
        /// Absent keys leave fields unchanged, so values from an earlier load on the same instance
        /// remain. A wrong tag or a conversion exception returns false.
        /// </summary>
        public Boolean load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if(!jSONObject.get("C").asString().Equals("8f")){
                    return false;
                }
                if(jSONObject.isHasKey("t"))
                {
                    requestId = jSONObject.get("t").asString();
                }
                if(jSONObject.isHasKey("z"))
                {
                    successful = jSONObject.get("z").asBool();
                }
                if(jSONObject.isHasKey("V"))
                {
                    failMsg = jSONObject.get("V").asString();
                }
                return true;
            }
            catch(Exception)
            {
               
            }
            return false;
        }

        /// <summary>
        /// Readable form with full names and a "class" entry; not the layout load reads.
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.liveChat.login.LiveChatLoginResultJsonProtocol");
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
