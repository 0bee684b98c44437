/*
 * Builds and reads the message tagged "i", which wraps one WorkOrder under "p" and a request id
 * under "j". The work order is exported and loaded through its own methods, and ToString shows it
 * nested in readable form.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.app.workOrder
{
    public class SubmitWorkOrder : JsonProtocol
    {
        public _protocol.pojo.WorkOrder workOrder { set; get; }
        public string requestId { set; get; }

        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject result = new DorvaLiaJObject();
            result.Add("C", "i");
            // With no work order set, the export holds only the tag and, if set, the request id.
            if (workOrder != null)
            {
                result.Add("p", workOrder.exportJSONObject());
            }
            if (requestId != null)
            {
                result.Add("j", requestId);
            }
            return result;
        }

        /// <summary>
        /// Returns false when the tag is absent or is not "i", when WorkOrder.load rejects the "p"
        /// object, or when a read throws.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if (!jSONObject.get("C").asString().Equals("i"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("p"))
                {
                    DorvaLiaJObject tmpProtocol = jSONObject.get("p").asDorvaLiaJObject();
                    _protocol.pojo.WorkOrder tmpVar = new _protocol.pojo.WorkOrder();
                    // requestId under "j" is read only after the work order loads, so a bad work
                    // order also leaves requestId unchanged.
                    if (tmpVar.load(tmpProtocol))
                    {
                        this.workOrder = tmpVar;
                    }
                    else
                    {
                        return false;
                    }
                }
                if (jSONObject.isHasKey("j"))
                {
                    this.requestId = jSONObject.get("j").asString();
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
            jSONObject.Add("class", "_protocol.app.workOrder.SubmitWorkOrder");
            if (workOrder != null)
            {
                jSONObject.Add("workOrder", new DorvaLiaJObject(workOrder.ToString()));
            }
            if (requestId != null)
            {
                jSONObject.Add("requestId", requestId);
            }
            return jSONObject.ToString();
        }
    }
}
