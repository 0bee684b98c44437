/*
 * Serializes and parses the reply tagged "65", which holds a list of SystemNotice entries under
 * "O", a long count under "K", the request id under "m", and a success flag and failure text under
 * "8" and "b". Each notice is exported and loaded through SystemNotice's own methods, so the list
 * and its elements share one compact key scheme. ToString mirrors the same content with readable
 * names and a "class" entry for logging.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System.Collections.Generic;

namespace _protocol.app.systemNotice
{
    public class GetAppSystemNoticeResult : JsonProtocol
    {
        public List<_protocol.pojo.SystemNotice> systemNoticeList { set; get; }
        public long nums { set; get; }
        public string requestId { set; get; }
        public bool successful { set; get; }
        public string failMsg { set; get; }

        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject result = new DorvaLiaJObject();
            result.Add("C", "65");
            // A null list and an empty list both export with no "O" key, and load then leaves
            // systemNoticeList null.
            if (systemNoticeList != null && systemNoticeList.Count > 0)
            {
                DorvaLiaJArray tmpProtocol = new DorvaLiaJArray();
                foreach (_protocol.pojo.SystemNotice child in systemNoticeList)
                {
                    tmpProtocol.Add(child.exportJSONObject());
                }
                result.Add("O", tmpProtocol);
            }
            // nums is a long that is read back with asLong; a count of 0 is not written, so a
            // reply reporting zero loads with nums at its default 0.
            if (nums != 0)
            {
                result.Add("K", nums);
            }
            if (requestId != null)
            {
                result.Add("m", requestId);
            }
            if (successful)
            {
                // Only a true flag is written; loading a reply without "8" leaves successful
                // false.
                result.Add("8", successful);
            }
            if (failMsg != null)
            {
                result.Add("b", failMsg);
            }
            return result;
        }

        /// <summary>
        /// Fails with false on a missing or different tag, on any notice that SystemNotice.load
        /// rejects, or on an exception raised while reading; properties set before the failure stay
        /// set.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if (!jSONObject.get("C").asString().Equals("65"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("O"))
                {
                    DorvaLiaJArray tmpProtocol = jSONObject.get("O").asDorvaLiaJArray();
                    List<_protocol.pojo.SystemNotice> tmpList = new List<_protocol.pojo.SystemNotice>();
                    // For an "O" array of three notices, the loop calls SystemNotice.load three
                    // times and stops at the first false, leaving systemNoticeList untouched.
                    for (int i = 0; i < tmpProtocol.size(); i++)
                    {
                        _protocol.pojo.SystemNotice tmpVar = new _protocol.pojo.SystemNotice();
                        if (tmpVar.load(tmpProtocol.get(i).asDorvaLiaJObject()))
                        {
                            tmpList.Add(tmpVar);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    this.systemNoticeList = tmpList;
                }
                if (jSONObject.isHasKey("K"))
                {
                    this.nums = jSONObject.get("K").asLong();
                }
                if (jSONObject.isHasKey("m"))
                {
                    this.requestId = jSONObject.get("m").asString();
                }
                if (jSONObject.isHasKey("8"))
                {
                    this.successful = jSONObject.get("8").asBool();
                }
                if (jSONObject.isHasKey("b"))
                {
                    this.failMsg = jSONObject.get("b").asString();
                }
                return true;
            }
            catch (System.Exception)
            {
            }
            return false;
        }

        public override string ToString()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.app.systemNotice.GetAppSystemNoticeResult");
            if (systemNoticeList != null && systemNoticeList.Count > 0)
            {
                DorvaLiaJArray tmpProtocol = new DorvaLiaJArray();
                foreach (_protocol.pojo.SystemNotice child in systemNoticeList)
                {
                    // Each notice is nested through its own ToString text, so the readable form
                    // keeps the notice's long field names.
                    tmpProtocol.Add(new DorvaLiaJObject(child.ToString()));
                }
                jSONObject.Add("systemNoticeList", tmpProtocol);
            }
            if (nums != 0)
            {
                jSONObject.Add("nums", nums);
            }
            if (requestId != null)
            {
                jSONObject.Add("requestId", requestId);
            }
            if (successful)
            {
                jSONObject.Add("successful", successful);
            }
            if (failMsg != null)
            {
                jSONObject.Add("failMsg", failMsg);
            }
            return jSONObject.ToString();
        }
    }
}
