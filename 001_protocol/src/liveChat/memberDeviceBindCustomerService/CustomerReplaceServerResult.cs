/*
 * Reply message with type tag "8e" carrying the request id it answers, a success flag and optional
 * failure text. exportJSONObject writes the short keys "I", "i" and "0", load reads them back only
 * under the matching tag, and ToString gives a readable form.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat.memberDeviceBindCustomerService
{
    public class CustomerReplaceServerResult : JsonProtocol
    {
        public String requestId { get; set; }
        public Boolean successful { get; set; }
        public String failMsg { get; set; }
        /// <summary>
        /// Only true is written for successful; with requestId "r" and success the output is
        /// {"C":"8e","I":"r","i":true}.
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "8e");
            if(requestId != null)
            {
                jSONObject.Add("I",requestId);
            }
            if(successful)
            {
                jSONObject.Add("i",successful);
            }
            if(failMsg != null)
            {
                jSONObject.Add("0",failMsg);
            }
            return jSONObject;
        }
        /// <summary>
        /// Missing keys leave fields as they were. An exception during any read is caught and the
        /// method returns false, with earlier fields possibly already set.
        /// </summary>
        public Boolean load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if(!jSONObject.get("C").asString().Equals("8e")){
                    return false;
                }
                if(jSONObject.isHasKey("I"))
                {
                    requestId = jSONObject.get("I").asString();
                }
                if(jSONObject.isHasKey("i"))
                {
                    successful = jSONObject.get("i").asBool();
                }
                if(jSONObject.isHasKey("0"))
                {
                    failMsg = jSONObject.get("0").asString();
                }
                return true;
            }
            catch(Exception)
            {
               
            }
            return false;
        }

        /// <summary>
        /// Readable form with full names; load does not accept it.
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.liveChat.memberDeviceBindCustomerService.CustomerReplaceServerResult");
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
