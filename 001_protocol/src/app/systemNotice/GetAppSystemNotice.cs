/*
 * Builds and reads the request tagged "66" for a page of system notices. It carries a member id, a
 * start offset and a length under "j", "u" and "F", plus a request id under "H". exportJSONObject
 * writes only non-default values, load reads back whichever keys are present, and ToString gives
 * the same data under readable names.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.app.systemNotice
{
    public class GetAppSystemNotice : JsonProtocol
    {
        public int memberId { set; get; }
        public int limitStart { set; get; }
        public int limitLength { set; get; }
        public string requestId { set; get; }

        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject result = new DorvaLiaJObject();
            result.Add("C", "66");
            // Zero counts as absent for each int here, so a limitStart of 0 and an unset
            // limitStart produce the same output with no "u" key; load then leaves the property at
            // 0, which is the same value.
            if (memberId != 0)
            {
                result.Add("j", memberId);
            }
            if (limitStart != 0)
            {
                result.Add("u", limitStart);
            }
            if (limitLength != 0)
            {
                result.Add("F", limitLength);
            }
            if (requestId != null)
            {
                result.Add("H", requestId);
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
                if (!jSONObject.get("C").asString().Equals("66"))
                {
                    return false;
                }
                // Each field is optional on input; an absent key leaves its property at whatever
                // value it held before load was called, which is 0 for a new instance.
                if (jSONObject.isHasKey("j"))
                {
                    this.memberId = jSONObject.get("j").asInt();
                }
                if (jSONObject.isHasKey("u"))
                {
                    this.limitStart = jSONObject.get("u").asInt();
                }
                if (jSONObject.isHasKey("F"))
                {
                    this.limitLength = jSONObject.get("F").asInt();
                }
                if (jSONObject.isHasKey("H"))
                {
                    this.requestId = jSONObject.get("H").asString();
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
            jSONObject.Add("class", "_protocol.app.systemNotice.GetAppSystemNotice");
            if (memberId != 0)
            {
                jSONObject.Add("memberId", memberId);
            }
            if (limitStart != 0)
            {
                jSONObject.Add("limitStart", limitStart);
            }
            if (limitLength != 0)
            {
                jSONObject.Add("limitLength", limitLength);
            }
            if (requestId != null)
            {
                jSONObject.Add("requestId", requestId);
            }
            return jSONObject.ToString();
        }
    }
}
