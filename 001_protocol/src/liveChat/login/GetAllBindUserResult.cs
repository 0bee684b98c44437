/*
 * Reply with a list of MemberDeviceBindCustomerService records and a count, under type tag "83",
 * plus the request id answered, a success flag and failure text. Each record is written and read
 * through MemberDeviceBindCustomerService's own exportJSONObject and load. Every array element
 * therefore carries that class's tag, and a single bad element fails the whole reply. ToString
 * mirrors the layout with readable names.
 */
using System;
using System.Collections.Generic;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat.login
{
    public class GetAllBindUserResult : JsonProtocol
    {
        public List<_protocol.liveChat.memberDeviceBindCustomerService.MemberDeviceBindCustomerService> memberDeviceBindCustomerServices { get; set; }
        public Int64 nums { get; set; }
        public String requestId { get; set; }
        public Boolean successful { get; set; }
        public String failMsg { get; set; }
        /// <summary>
        /// nums is a 64-bit count sent only when non-zero, set independently of how many records
        /// the list holds. An empty or null list is omitted entirely.
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "83");
            if(memberDeviceBindCustomerServices != null && memberDeviceBindCustomerServices.Count > 0)
            {
                DorvaLiaJArray jSONList = new DorvaLiaJArray();
                foreach (_protocol.liveChat.memberDeviceBindCustomerService.MemberDeviceBindCustomerService temp in memberDeviceBindCustomerServices)
                {
                  jSONList.Add(temp.exportJSONObject());
                }
                jSONObject.Add("q", jSONList);
            }
            if(nums != 0)
            {
                jSONObject.Add("k",nums);
            }
            if(requestId != null)
            {
                jSONObject.Add("W",requestId);
            }
            if(successful)
            {
                jSONObject.Add("4",successful);
            }
            if(failMsg != null)
            {
                jSONObject.Add("n",failMsg);
            }
            return jSONObject;
        }
        /// <summary>
        /// Returns false on a wrong or missing tag, on any record whose load fails, or on any
        /// exception raised while converting a value.
        /// </summary>
        public Boolean load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if(!jSONObject.get("C").asString().Equals("83")){
                    return false;
                }
                if(jSONObject.isHasKey("q"))
                {
                    DorvaLiaJArray jSONList = jSONObject.get("q").asDorvaLiaJArray();
                    // Records collect in a local list and replace memberDeviceBindCustomerServices
                    // only once all of them loaded. If the second of three fails, the property
                    // keeps its previous value and the method returns false.
                    List<_protocol.liveChat.memberDeviceBindCustomerService.MemberDeviceBindCustomerService> jsonList = new List<_protocol.liveChat.memberDeviceBindCustomerService.MemberDeviceBindCustomerService>();
                    for (int i = 0; i < jSONList.size(); i++)
                    {
                        _protocol.liveChat.memberDeviceBindCustomerService.MemberDeviceBindCustomerService temp = new _protocol.liveChat.memberDeviceBindCustomerService.MemberDeviceBindCustomerService();
                        if (temp.load(jSONList.get(i).asDorvaLiaJObject()))
                        {
                            jsonList.Add(temp);
                        }
                        else
                        {
                           return false; 
                        }
                    }
                    memberDeviceBindCustomerServices = jsonList;
                }
                if(jSONObject.isHasKey("k"))
                {
                    // Read with asLong to match the Int64 property.
                    nums = jSONObject.get("k").asLong();
                }
                if(jSONObject.isHasKey("W"))
                {
                    requestId = jSONObject.get("W").asString();
                }
                if(jSONObject.isHasKey("4"))
                {
                    successful = jSONObject.get("4").asBool();
                }
                // This class stores failMsg under "n", a letter that means something else in other
                // messages, so keys are only meaningful together with the tag.
                if(jSONObject.isHasKey("n"))
                {
                    failMsg = jSONObject.get("n").asString();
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
            jSONObject.Add("class", "_protocol.liveChat.login.GetAllBindUserResult");
            if(memberDeviceBindCustomerServices != null && memberDeviceBindCustomerServices.Count > 0)
            {
                DorvaLiaJArray jSONList = new DorvaLiaJArray();
                foreach (_protocol.liveChat.memberDeviceBindCustomerService.MemberDeviceBindCustomerService temp in memberDeviceBindCustomerServices)
                {
                    // Each record is embedded as an object built from its ToString text, with
                    // readable field names.
                    jSONList.Add(new DorvaLiaJObject(temp.ToString()));
                }
                jSONObject.Add("memberDeviceBindCustomerServices", jSONList);
            }
            if(nums != 0)
            {
                jSONObject.Add("nums",nums);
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
