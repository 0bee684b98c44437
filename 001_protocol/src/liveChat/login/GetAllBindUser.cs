/*
 * Request message with type tag "81" holding an id, the paging values limitStart and limitLength,
 * and a request id for matching the reply. exportJSONObject and load map these to short keys, and
 * ToString gives a readable form.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat.login
{
    public class GetAllBindUser : JsonProtocol
    {
        public int id { get; set; }
        public int limitStart { get; set; }
        public int limitLength { get; set; }
        public String requestId { get; set; }
        /// <summary>
        /// Zero is the skip value for every int field, so limitStart 0 is never sent. For example
        /// id 5, limitStart 0 and limitLength 20 export as {"C":"81","L":5,"I":20}.
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "81");
            if(id != 0)
            {
                jSONObject.Add("L",id);
            }
            if(limitStart != 0)
            {
                jSONObject.Add("P",limitStart);
            }
            if(limitLength != 0)
            {
                jSONObject.Add("I",limitLength);
            }
            if(requestId != null)
            {
                jSONObject.Add("5",requestId);
            }
            return jSONObject;
        }
        /// <summary>
        /// Absent keys leave the int fields as they were, which on a new instance is 0, so a
        /// missing "P" and an explicit 0 load the same.
        /// </summary>
        public Boolean load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if(!jSONObject.get("C").asString().Equals("81")){
                    return false;
                }
                if(jSONObject.isHasKey("L"))
                {
                    id = jSONObject.get("L").asInt();
                }
                if(jSONObject.isHasKey("P"))
                {
                    limitStart = jSONObject.get("P").asInt();
                }
                if(jSONObject.isHasKey("I"))
                {
                    limitLength = jSONObject.get("I").asInt();
                }
                if(jSONObject.isHasKey("5"))
                {
                    requestId = jSONObject.get("5").asString();
                }
                return true;
            }
            catch(Exception)
            {
               
            }
            return false;
        }

        /// <summary>
        /// Readable form with full names and a "class" entry; load does not accept it.
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.liveChat.login.GetAllBindUser");
            if(id != 0)
            {
                jSONObject.Add("id",id);
            }
            if(limitStart != 0)
            {
                jSONObject.Add("limitStart",limitStart);
            }
            if(limitLength != 0)
            {
                jSONObject.Add("limitLength",limitLength);
            }
            if(requestId != null)
            {
                jSONObject.Add("requestId",requestId);
            }
            return jSONObject.ToString();
        }
    }
}
