/*
 * Account record for a live chat user under type tag "8J": id, user name, password, a male flag
 * and nickname. It is exported and loaded on its own or nested inside the login request, and
 * ToString gives a readable form with full names. Zero id, false flag and null strings are
 * omitted.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat.login
{
    public class PersonInfo : JsonProtocol
    {
        public int id { get; set; }
        public String userName { get; set; }
        public String password { get; set; }
        public Boolean male { get; set; }
        public String nickName { get; set; }
        /// <summary>
        /// For example id 7, userName "u", male false and the rest null export as
        /// {"C":"8J","j":7,"V":"u"}. A false male cannot be told apart from an absent one.
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "8J");
            if(id != 0)
            {
                jSONObject.Add("j",id);
            }
            if(userName != null)
            {
                jSONObject.Add("V",userName);
            }
            if(password != null)
            {
                jSONObject.Add("6",password);
            }
            if(male)
            {
                jSONObject.Add("f",male);
            }
            if(nickName != null)
            {
                jSONObject.Add("l",nickName);
            }
            return jSONObject;
        }
        /// <summary>
        /// Any failure returns false, including a wrong tag, and the enclosing login request then
        /// passes that on as its own failure.
        /// </summary>
        public Boolean load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if(!jSONObject.get("C").asString().Equals("8J")){
                    return false;
                }
                if(jSONObject.isHasKey("j"))
                {
                    id = jSONObject.get("j").asInt();
                }
                if(jSONObject.isHasKey("V"))
                {
                    userName = jSONObject.get("V").asString();
                }
                if(jSONObject.isHasKey("6"))
                {
                    password = jSONObject.get("6").asString();
                }
                if(jSONObject.isHasKey("f"))
                {
                    male = jSONObject.get("f").asBool();
                }
                if(jSONObject.isHasKey("l"))
                {
                    nickName = jSONObject.get("l").asString();
                }
                return true;
            }
            catch(Exception)
            {
               
            }
            return false;
        }

        /// <summary>
        /// Every set field appears under its property name, alongside a "class" entry naming this
        /// type.
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.liveChat.login.PersonInfo");
            if(id != 0)
            {
                jSONObject.Add("id",id);
            }
            if(userName != null)
            {
                jSONObject.Add("userName",userName);
            }
            if(password != null)
            {
                jSONObject.Add("password",password);
            }
            if(male)
            {
                jSONObject.Add("male",male);
            }
            if(nickName != null)
            {
                jSONObject.Add("nickName",nickName);
            }
            return jSONObject.ToString();
        }
 
    }
}
