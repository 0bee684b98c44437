/*
 * Login request for live chat under type tag "8Z". It can carry a PersonInfo and a MemberInfo,
 * each with its own 64-bit login IP value, plus a request id. Nested objects are exported and
 * loaded through their own exportJSONObject and load, so each must carry its own tag and pass its
 * own checks. ToString nests each child's readable ToString form. Null objects and zero IP values
 * are left out.
 */
using System;
using _protocol.pojo;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat.login
{
    public class LiveChatLoginJsonProtocol : JsonProtocol
    {
        public PersonInfo personInfo { get; set; }
        public Int64 personInfoLoginIp { get; set; }
        public _protocol.pojo.MemberInfo memberInfo { get; set; }
        public Int64 memberInfoLoginIP { get; set; }
        public String requestId { get; set; }
        /// <summary>
        /// For example, with only personInfo set and personInfoLoginIp 0, the output holds just "C"
        /// and "v", since a zero IP is treated as absent.
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "8Z");
            if(personInfo != null)
            {
                jSONObject.Add("v",personInfo.exportJSONObject());
            }
            if(personInfoLoginIp != 0)
            {
                jSONObject.Add("l",personInfoLoginIp);
            }
            if(memberInfo != null)
            {
                jSONObject.Add("U",memberInfo.exportJSONObject());
            }
            if(memberInfoLoginIP != 0)
            {
                jSONObject.Add("2",memberInfoLoginIP);
            }
            if(requestId != null)
            {
                jSONObject.Add("W",requestId);
            }
            return jSONObject;
        }
        /// <summary>
        /// Order matters for partial results. A failing PersonInfo returns false before memberInfo
        /// is read, while a failing MemberInfo returns false after personInfo and personInfoLoginIp
        /// have already been set.
        /// </summary>
        public Boolean load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if(!jSONObject.get("C").asString().Equals("8Z")){
                    return false;
                }
                if(jSONObject.isHasKey("v"))
                {
                    DorvaLiaJObject jSONPojo = jSONObject.get("v").asDorvaLiaJObject();
                    PersonInfo pojoObject = new PersonInfo();
                    if (pojoObject.load(jSONPojo))
                    {
                        personInfo = pojoObject;
                    }
                    else
                    {
                       return false; 
                    }
                }
                // asLong matches the Int64 property; any exception from this read is caught below
                // and turned into false.
                if(jSONObject.isHasKey("l"))
                {
                    personInfoLoginIp = jSONObject.get("l").asLong();
                }
                if(jSONObject.isHasKey("U"))
                {
                    DorvaLiaJObject jSONPojo = jSONObject.get("U").asDorvaLiaJObject();
                  
                    _protocol.pojo.MemberInfo pojoObject = new _protocol.pojo.MemberInfo();
                    if (pojoObject.load(jSONPojo))
                    {
                        memberInfo = pojoObject;
                    }
                    else
                    {
                       return false; 
                    }
                }
                if(jSONObject.isHasKey("2"))
                {
                    memberInfoLoginIP = jSONObject.get("2").asLong();
                }
                if(jSONObject.isHasKey("W"))
                {
                    requestId = jSONObject.get("W").asString();
                }
                return true;
            }
            catch(Exception)
            {
               
            }
            return false;
        }

        /// <summary>
        /// Readable form; nested objects are rebuilt from their ToString text, so they appear with
        /// the field names their own classes render.
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.liveChat.login.LiveChatLoginJsonProtocol");
            if(personInfo != null)
            {
                jSONObject.Add("personInfo", new DorvaLiaJObject(personInfo.ToString()));
            }
            if(personInfoLoginIp != 0)
            {
                jSONObject.Add("personInfoLoginIp",personInfoLoginIp);
            }
            if(memberInfo != null)
            {
                jSONObject.Add("memberInfo", new DorvaLiaJObject(memberInfo.ToString()));
            }
            if(memberInfoLoginIP != 0)
            {
                jSONObject.Add("memberInfoLoginIP",memberInfoLoginIP);
            }
            if(requestId != null)
            {
                jSONObject.Add("requestId",requestId);
            }
            return jSONObject.ToString();
        }
      
    }
}
