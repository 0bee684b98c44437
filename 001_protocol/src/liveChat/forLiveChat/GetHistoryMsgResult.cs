/*
 * Reply carrying a customer's message history under type tag "8W": a nested Customer, a list of
 * Msg, the request id answered, a success flag and failure text. exportJSONObject and load recurse
 * into Customer and Msg through their own methods. The nested objects therefore carry their own
 * type tags ("8a" for Customer) and must pass their own checks. ToString mirrors the structure
 * with readable names, nesting objects built from each child's ToString text.
 */
using System;
using System.Collections.Generic;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat.forLiveChat
{
    public class GetHistoryMsgResult : JsonProtocol
    {
        public Customer customer { get; set; }
        public List<Msg> history { get; set; }
        public String requestId { get; set; }
        public Boolean successful { get; set; }
        public String failMsg { get; set; }
        /// <summary>
        /// Each key is present only when its field is set; for example a successful reply with only
        /// requestId "r" gives {"C":"8W","z":"r","3":true}.
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "8W");
            if(customer != null)
            {
                jSONObject.Add("Y",customer.exportJSONObject());
            }
            // An empty history list is omitted, so readers cannot tell it apart from a reply with
            // no history field.
            if(history != null && history.Count > 0)
            {
                DorvaLiaJArray jSONList = new DorvaLiaJArray();
                foreach (Msg temp in history)
                {
                  jSONList.Add(temp.exportJSONObject());
                }
                jSONObject.Add("H", jSONList);
            }
            if(requestId != null)
            {
                jSONObject.Add("z",requestId);
            }
            if(successful)
            {
                jSONObject.Add("3",successful);
            }
            if(failMsg != null)
            {
                jSONObject.Add("O",failMsg);
            }
            return jSONObject;
        }
        /// <summary>
        /// Fields are filled in the order customer, history, requestId, successful, failMsg. A
        /// nested failure returns false at once, so later fields are left untouched while earlier
        /// ones keep what was read.
        /// </summary>
        public Boolean load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if(!jSONObject.get("C").asString().Equals("8W")){
                    return false;
                }
                // The nested object must itself carry Customer's tag, or Customer.load returns
                // false and so does this method.
                if(jSONObject.isHasKey("Y"))
                {
                    DorvaLiaJObject jSONPojo = jSONObject.get("Y").asDorvaLiaJObject();
                    Customer pojoObject = new Customer();
                    if (pojoObject.load(jSONPojo))
                    {
                        customer = pojoObject;
                    }
                    else
                    {
                       return false; 
                    }
                }
                // As in Customer, the list is assigned only after every Msg loads, and one bad
                // entry fails the whole message.
                if(jSONObject.isHasKey("H"))
                {
                    DorvaLiaJArray jSONList = jSONObject.get("H").asDorvaLiaJArray();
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
                    history = jsonList;
                }
                if(jSONObject.isHasKey("z"))
                {
                    requestId = jSONObject.get("z").asString();
                }
                if(jSONObject.isHasKey("3"))
                {
                    successful = jSONObject.get("3").asBool();
                }
                if(jSONObject.isHasKey("O"))
                {
                    failMsg = jSONObject.get("O").asString();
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
            jSONObject.Add("class", "_protocol.liveChat.forLiveChat.GetHistoryMsgResult");
            if(customer != null)
            {
                jSONObject.Add("customer", new DorvaLiaJObject(customer.ToString()));
            }
            if(history != null && history.Count > 0)
            {
                DorvaLiaJArray jSONList = new DorvaLiaJArray();
                foreach (Msg temp in history)
                {
                    jSONList.Add(new DorvaLiaJObject(temp.ToString()));
                }
                jSONObject.Add("history", jSONList);
            }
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
