/*
 * Builds and reads the compact JSON form of a request tagged "5H", which carries only an optional
 * request id under key "p". exportJSONObject and load use the same short keys in both directions,
 * while ToString emits a separate readable form with long key names and a "class" entry.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.app.prompt
{
    public class GetRechargePanel : JsonProtocol
    {
        public string requestId { set; get; }

        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject result = new DorvaLiaJObject();
            result.Add("C", "5H");
            // A null requestId leaves "p" out, and load on that output then leaves requestId null.
            if (requestId != null)
            {
                result.Add("p", requestId);
            }
            return result;
        }

        public bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                // Any other tag means the object belongs to another message type, so nothing is
                // read from it.
                if (!jSONObject.get("C").asString().Equals("5H"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("p"))
                {
                    this.requestId = jSONObject.get("p").asString();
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
            jSONObject.Add("class", "_protocol.app.prompt.GetRechargePanel");
            if (requestId != null)
            {
                jSONObject.Add("requestId", requestId);
            }
            return jSONObject.ToString();
        }
    }
}
