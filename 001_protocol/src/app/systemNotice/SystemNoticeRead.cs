/*
 * Builds and reads the message tagged "6R", which holds a notice id under "o", a phone number
 * string under "b" and a request id under "7". exportJSONObject and load use those short keys in
 * both directions, and ToString lists the same values under their property names.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.app.systemNotice
{
    public class SystemNoticeRead : JsonProtocol
    {
        public int id { set; get; }
        public string phone_num { set; get; }
        public string requestId { set; get; }

        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject result = new DorvaLiaJObject();
            result.Add("C", "6R");
            // An id of 0 is treated as unset and is not written; load on that output leaves id at
            // 0.
            if (id != 0)
            {
                result.Add("o", id);
            }
            if (phone_num != null)
            {
                result.Add("b", phone_num);
            }
            if (requestId != null)
            {
                result.Add("7", requestId);
            }
            return result;
        }

        /// <summary>
        /// Returns false when "C" is missing or is not "6R", or when reading any field throws. Keys
        /// other than these three are ignored.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if (!jSONObject.get("C").asString().Equals("6R"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("o"))
                {
                    this.id = jSONObject.get("o").asInt();
                }
                if (jSONObject.isHasKey("b"))
                {
                    this.phone_num = jSONObject.get("b").asString();
                }
                if (jSONObject.isHasKey("7"))
                {
                    this.requestId = jSONObject.get("7").asString();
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
            jSONObject.Add("class", "_protocol.app.systemNotice.SystemNoticeRead");
            if (id != 0)
            {
                jSONObject.Add("id", id);
            }
            if (phone_num != null)
            {
                jSONObject.Add("phone_num", phone_num);
            }
            if (requestId != null)
            {
                jSONObject.Add("requestId", requestId);
            }
            return jSONObject.ToString();
        }
    }
}
