/*
 * Describes one customer in the live chat protocol under type tag "8a": numeric id, nickname,
 * online flag and a list of unread Msg entries. exportJSONObject and load convert to and from
 * short-key JSON and delegate each unread message to Msg's own exportJSONObject and load. ToString
 * builds a readable form with full names. Zero ids, false flags, null strings and empty lists are
 * left out on export.
 */
using System;
using System.Collections.Generic;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat.forLiveChat
{
    public class Customer : JsonProtocol
    {
        public int id { get; set; }
        public String nickName { get; set; }
        public Boolean online { get; set; }
        public List<Msg> unReadMsg { get; set; }
        /// <summary>
        /// An id of 0 is treated as absent, so a customer with id 0 exports without "N".
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "8a");
            if(id != 0)
            {
                jSONObject.Add("N",id);
            }
            if(nickName != null)
            {
                jSONObject.Add("T",nickName);
            }
            if(online)
            {
                jSONObject.Add("2",online);
            }
            // An empty list is skipped like a null one, so after a round trip through load it
            // comes back as null rather than empty.
            if(unReadMsg != null && unReadMsg.Count > 0)
            {
                DorvaLiaJArray jSONList = new DorvaLiaJArray();
                foreach (Msg temp in unReadMsg)
                {
                  jSONList.Add(temp.exportJSONObject());
                }
                jSONObject.Add("n", jSONList);
            }
            return jSONObject;
        }
        /// <summary>
        /// Stops at the first Msg that fails to load and returns false. unReadMsg is then not
        /// replaced, though id, nickName and online may already have been set.
        /// </summary>
        public Boolean load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if(!jSONObject.get("C").asString().Equals("8a")){
                    return false;
                }
                if(jSONObject.isHasKey("N"))
                {
                    id = jSONObject.get("N").asInt();
                }
                if(jSONObject.isHasKey("T"))
                {
                    nickName = jSONObject.get("T").asString();
                }
                if(jSONObject.isHasKey("2"))
                {
                    online = jSONObject.get("2").asBool();
                }
                if(jSONObject.isHasKey("n"))
                {
                    DorvaLiaJArray jSONList = jSONObject.get("n").asDorvaLiaJArray();
                    // Messages gather in a new list that is assigned only after every element
                    // loaded, so a partial list is never stored.
                    List<Msg> jsonList = new List<Msg>();
                    for (int i = 0; i < jSONList.size(); i++)
                    {
                        Msg temp = new Msg();
                        if (temp.load(jSONList.get(i).asDorvaLiaJObject()))
                        {
                            jsonList.Add(temp);
                        }
                        else
                        {
                           return false; 
                        }
                    }
                    unReadMsg = jsonList;
                }
                return true;
            }
            catch(Exception)
            {
               
            }
            return false;
        }

        public override string ToString()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.liveChat.forLiveChat.Customer");
            if(id != 0)
            {
                jSONObject.Add("id",id);
            }
            if(nickName != null)
            {
                jSONObject.Add("nickName",nickName);
            }
            if(online)
            {
                jSONObject.Add("online",online);
            }
            if(unReadMsg != null && unReadMsg.Count > 0)
            {
                DorvaLiaJArray jSONList = new DorvaLiaJArray();
                foreach (Msg temp in unReadMsg)
                {
                    // Each message goes in as an object built from its ToString text, so the
                    // nested entries use Msg's readable field names.
                    jSONList.Add(new DorvaLiaJObject(temp.ToString()));
                }
                jSONObject.Add("unReadMsg", jSONList);
            }
            return jSONObject.ToString();
        }
    }
}
