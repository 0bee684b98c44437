/*
 * Serializes and parses the reply tagged "g", which has a request id under "i", a success flag
 * under "d" and failure text under "y". exportJSONObject writes only non-default values, load
 * accepts any subset of those keys once the tag matches, and ToString shows them under their
 * property names.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.app.workOrder
{
    public class SubmitWorkOrderResult : JsonProtocol
    {
        public string requestId { set; get; }
        public bool successful { set; get; }
        public string failMsg { set; get; }

        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject result = new DorvaLiaJObject();
            result.Add("C", "g");
            if (requestId != null)
            {
                result.Add("i", requestId);
            }
            // false is sent as a missing "d"; load then leaves successful at false.
            if (successful)
            {
                result.Add("d", successful);
            }
            if (failMsg != null)
            {
                result.Add("y", failMsg);
            }
            return result;
        }

        /// <summary>
        /// There are no nested objects here, so the only failure paths are a missing or wrong tag
        /// and an exception while reading a field.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if (!jSONObject.get("C").asString().Equals("g"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("i"))
                {
                    this.requestId = jSONObject.get("i").asString();
                }
                if (jSONObject.isHasKey("d"))
                {
                    this.successful = jSONObject.get("d").asBool();
                }
                if (jSONObject.isHasKey("y"))
                {
                    this.failMsg = jSONObject.get("y").asString();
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
            jSONObject.Add("class", "_protocol.app.workOrder.SubmitWorkOrderResult");
            // Unlike the exportJSONObject form, this text uses full names and a "class" entry and
            // has no "C" tag, so passing it back to load returns false.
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
