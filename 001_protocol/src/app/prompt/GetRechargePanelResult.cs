/*
 * Serializes and parses the reply tagged "5I", which holds an optional Prompt under "m", a list of
 * Prompt entries under "v", the request id under "M", and a success flag and failure text under
 * "7" and "S". exportJSONObject and load map the same short keys both ways and hand each nested
 * Prompt to its own exportJSONObject and load. ToString produces a readable debug form with full
 * property names. Values left at their defaults are never written, so after a round trip they come
 * back as defaults.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System.Collections.Generic;

namespace _protocol.app.prompt
{
    public class GetRechargePanelResult : JsonProtocol
    {
        public _protocol.pojo.Prompt msg { set; get; }
        public List<_protocol.pojo.Prompt> money { set; get; }
        public string requestId { set; get; }
        public bool successful { set; get; }
        public string failMsg { set; get; }

        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject result = new DorvaLiaJObject();
            result.Add("C", "5I");
            if (msg != null)
            {
                result.Add("m", msg.exportJSONObject());
            }
            // An empty list is skipped just like null, so a list of zero prompts exports no "v"
            // key and loads back as a null money list.
            if (money != null && money.Count > 0)
            {
                DorvaLiaJArray tmpProtocol = new DorvaLiaJArray();
                foreach (_protocol.pojo.Prompt child in money)
                {
                    tmpProtocol.Add(child.exportJSONObject());
                }
                result.Add("v", tmpProtocol);
            }
            if (requestId != null)
            {
                result.Add("M", requestId);
            }
            // Only true is written; false is expressed by the key's absence, which load turns into
            // the default false.
            if (successful)
            {
                result.Add("7", successful);
            }
            if (failMsg != null)
            {
                result.Add("S", failMsg);
            }
            return result;
        }

        /// <summary>
        /// Returns true only when the tag is "5I" and every nested Prompt loads; a missing "C", a
        /// wrong tag, a failed nested load or any exception from the accessors gives false.
        /// Properties assigned before a failure keep their new values, so a false result can leave
        /// this object partly filled.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if (!jSONObject.get("C").asString().Equals("5I"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("m"))
                {
                    DorvaLiaJObject tmpProtocol = jSONObject.get("m").asDorvaLiaJObject();
                    _protocol.pojo.Prompt tmpVar = new _protocol.pojo.Prompt();
                    if (tmpVar.load(tmpProtocol))
                    {
                        this.msg = tmpVar;
                    }
                    else
                    {
                        return false;
                    }
                }
                if (jSONObject.isHasKey("v"))
                {
                    DorvaLiaJArray tmpProtocol = jSONObject.get("v").asDorvaLiaJArray();
                    List<_protocol.pojo.Prompt> tmpList = new List<_protocol.pojo.Prompt>();
                    // Each element must be an object that Prompt.load accepts; one bad element,
                    // for example the third of five, aborts the whole parse and money keeps its
                    // earlier value.
                    for (int i = 0; i < tmpProtocol.size(); i++)
                    {
                        _protocol.pojo.Prompt tmpVar = new _protocol.pojo.Prompt();
                        if (tmpVar.load(tmpProtocol.get(i).asDorvaLiaJObject()))
                        {
                            tmpList.Add(tmpVar);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // The list is assigned only after all elements load, so an explicit empty "v"
                    // array yields an empty list rather than null.
                    this.money = tmpList;
                }
                if (jSONObject.isHasKey("M"))
                {
                    this.requestId = jSONObject.get("M").asString();
                }
                if (jSONObject.isHasKey("7"))
                {
                    this.successful = jSONObject.get("7").asBool();
                }
                if (jSONObject.isHasKey("S"))
                {
                    this.failMsg = jSONObject.get("S").asString();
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
            jSONObject.Add("class", "_protocol.app.prompt.GetRechargePanelResult");
            if (msg != null)
            {
                // The readable form nests the Prompt's own ToString output, so the child also
                // appears with its long key names.
                jSONObject.Add("msg", new DorvaLiaJObject(msg.ToString()));
            }
            if (money != null && money.Count > 0)
            {
                DorvaLiaJArray tmpProtocol = new DorvaLiaJArray();
                foreach (_protocol.pojo.Prompt child in money)
                {
                    tmpProtocol.Add(new DorvaLiaJObject(child.ToString()));
                }
                jSONObject.Add("money", tmpProtocol);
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
