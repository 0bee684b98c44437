/*
 * Serializes and parses the reply tagged "j", which has a list of WorkOrder entries under "Q", a
 * long count under "u", the request id under "k", and a success flag and failure text under "I"
 * and "z". Each work order goes through WorkOrder's own exportJSONObject and load, so the list
 * holds the same compact form as a single work order. ToString mirrors the content with readable
 * names for logging.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System.Collections.Generic;

namespace _protocol.app.workOrder
{
    public class MyWorkorderResult : JsonProtocol
    {
        public List<_protocol.pojo.WorkOrder> workOrderList { set; get; }
        public long nums { set; get; }
        public string requestId { set; get; }
        public bool successful { set; get; }
        public string failMsg { set; get; }

        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject result = new DorvaLiaJObject();
            result.Add("C", "j");
            // Null and empty lists both leave out "Q"; loading such output keeps workOrderList
            // null, while an explicit empty "Q" array would load as an empty list.
            if (workOrderList != null && workOrderList.Count > 0)
            {
                DorvaLiaJArray tmpProtocol = new DorvaLiaJArray();
                foreach (_protocol.pojo.WorkOrder child in workOrderList)
                {
                    tmpProtocol.Add(child.exportJSONObject());
                }
                result.Add("Q", tmpProtocol);
            }
            if (nums != 0)
            {
                result.Add("u", nums);
            }
            if (requestId != null)
            {
                result.Add("k", requestId);
            }
            if (successful)
            {
                result.Add("I", successful);
            }
            if (failMsg != null)
            {
                result.Add("z", failMsg);
            }
            return result;
        }

        /// <summary>
        /// Returns false on a missing or other tag, on any work order that WorkOrder.load rejects,
        /// or when a read throws; fields read before the failure keep their new values.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                // string.Equals compares ordinally and with case, so a tag of "J" does not match.
                if (!jSONObject.get("C").asString().Equals("j"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("Q"))
                {
                    DorvaLiaJArray tmpProtocol = jSONObject.get("Q").asDorvaLiaJArray();
                    List<_protocol.pojo.WorkOrder> tmpList = new List<_protocol.pojo.WorkOrder>();
                    // Loads elements in order into a fresh list; with four entries where the
                    // second fails, the method returns false and workOrderList keeps whatever it
                    // held before.
                    for (int i = 0; i < tmpProtocol.size(); i++)
                    {
                        _protocol.pojo.WorkOrder tmpVar = new _protocol.pojo.WorkOrder();
                        if (tmpVar.load(tmpProtocol.get(i).asDorvaLiaJObject()))
                        {
                            tmpList.Add(tmpVar);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    this.workOrderList = tmpList;
                }
                if (jSONObject.isHasKey("u"))
                {
                    // nums is independent of the list; the code never compares it with
                    // workOrderList.Count.
                    this.nums = jSONObject.get("u").asLong();
                }
                if (jSONObject.isHasKey("k"))
                {
                    this.requestId = jSONObject.get("k").asString();
                }
                if (jSONObject.isHasKey("I"))
                {
                    this.successful = jSONObject.get("I").asBool();
                }
                if (jSONObject.isHasKey("z"))
                {
                    this.failMsg = jSONObject.get("z").asString();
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
            jSONObject.Add("class", "_protocol.app.workOrder.MyWorkorderResult");
            if (workOrderList != null && workOrderList.Count > 0)
            {
                DorvaLiaJArray tmpProtocol = new DorvaLiaJArray();
                foreach (_protocol.pojo.WorkOrder child in workOrderList)
                {
                    // Each work order is nested through its own ToString text, which keeps its
                    // readable field names.
                    tmpProtocol.Add(new DorvaLiaJObject(child.ToString()));
                }
                jSONObject.Add("workOrderList", tmpProtocol);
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
