/*
 * Maps a list of PersonInfo entries, a request id, a success flag and a failure message to and
 * from a JSON object tagged "87" under key "C". The list travels as a JSON array under key "4",
 * and each element is exported and loaded through PersonInfo's own methods. A single element that
 * fails to load makes the whole load fail. ToString writes each element from PersonInfo's ToString
 * text.
 */
using System;
using System.Collections.Generic;
using _protocol.liveChat.login;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat
{
    public class GetPageLiveChatResult : JsonProtocol
    {
        public List<PersonInfo> personInfos { get; set; }

        public string requestId { get; set; }

        public bool successful { get; set; }

        public string failMsg { get; set; }

        public DorvaLiaJObject exportJSONObject()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "87");
            // Both a null list and an empty list skip the array, so a new instance loaded from the
            // output has a null personInfos in either case, never an empty list.
            if (this.personInfos != null && this.personInfos.Count > 0)
            {
                var jSONArray = new DorvaLiaJArray();
                foreach (var current in this.personInfos)
                {
                    // Elements are added in list order, and load rebuilds them in the same order
                    // by index.
                    jSONArray.Add(current.exportJSONObject());
                }
                jSONObject.Add("4", jSONArray);
            }
            if (this.requestId != null)
            {
                jSONObject.Add("v", this.requestId);
            }
            if (this.successful)
            {
                jSONObject.Add("t", this.successful);
            }
            if (this.failMsg != null)
            {
                jSONObject.Add("o", this.failMsg);
            }
            return jSONObject;
        }

        public bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if (!jSONObject.get("C").asString().Equals("87"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("4"))
                {
                    var jSONArray = jSONObject.get("4").asDorvaLiaJArray();
                    // Elements are collected in a new list, and personInfos is replaced only after
                    // every element has loaded. For example, if element 2 of 3 is rejected, the
                    // method returns false and the old list stays as it was.
                    var list = new List<PersonInfo>();
                    for (int i = 0; i < jSONArray.size(); i++)
                    {
                        var personInfo = new PersonInfo();
                        if (personInfo.load(jSONArray.get(i).asDorvaLiaJObject()))
                        {
                            list.Add(personInfo);
                        }
                        else
                        {
                            // Returning here also skips "v", "t" and "o", so those properties keep
                            // their earlier values.
                            return false;
                        }
                    }
                    // A present but empty array produces an empty list here, which differs from
                    // the null left when the key is absent.
                    this.personInfos = list;
                }
                if (jSONObject.isHasKey("v"))
                {
                    this.requestId = jSONObject.get("v").asString();
                }
                if (jSONObject.isHasKey("t"))
                {
                    this.successful = jSONObject.get("t").asBool();
                }
                if (jSONObject.isHasKey("o"))
                {
                    this.failMsg = jSONObject.get("o").asString();
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        public override string ToString()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.liveChat.GetPageLiveChatResult");
            if (this.personInfos != null && this.personInfos.Count > 0)
            {
                var jSONArray = new DorvaLiaJArray();
                foreach (var current in this.personInfos)
                {
                    // Each entry is built from PersonInfo's ToString text, so it follows that
                    // method's readable format and not the exported key layout.
                    jSONArray.Add(new DorvaLiaJObject(current.ToString()));
                }
                jSONObject.Add("personInfos", jSONArray);
            }
            if (this.requestId != null)
            {
                jSONObject.Add("requestId", this.requestId);
            }
            if (this.successful)
            {
                jSONObject.Add("successful", this.successful);
            }
            if (this.failMsg != null)
            {
                jSONObject.Add("failMsg", this.failMsg);
            }
            return jSONObject.ToString();
        }
    }
}
