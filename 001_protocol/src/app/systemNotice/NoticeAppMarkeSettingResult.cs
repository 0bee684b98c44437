/*
 * Serializes and parses the message tagged "98", which carries one optional MarkeSetting object
 * under "a", a request id under "F", and a success flag and failure text under "n" and "9". The
 * nested MarkeSetting goes through its own exportJSONObject and load, and ToString builds a
 * readable copy for logging.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.app.systemNotice
{
    public class NoticeAppMarkeSettingResult : JsonProtocol
    {
        public _protocol.pojo.MarkeSetting markeSetting { set; get; }
        public string requestId { set; get; }
        public bool successful { set; get; }
        public string failMsg { set; get; }

        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject result = new DorvaLiaJObject();
            result.Add("C", "98");
            // A null markeSetting leaves "a" out entirely, so load on this output leaves
            // markeSetting null.
            if (markeSetting != null)
            {
                result.Add("a", markeSetting.exportJSONObject());
            }
            if (requestId != null)
            {
                result.Add("F", requestId);
            }
            if (successful)
            {
                // false is never written; its absence on load keeps successful at its default.
                result.Add("n", successful);
            }
            if (failMsg != null)
            {
                result.Add("9", failMsg);
            }
            return result;
        }

        /// <summary>
        /// Returns true when the tag is "98" and the nested object, if present, loads. Otherwise it
        /// returns false, including when any accessor throws, which the catch absorbs.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if (!jSONObject.get("C").asString().Equals("98"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("a"))
                {
                    DorvaLiaJObject tmpProtocol = jSONObject.get("a").asDorvaLiaJObject();
                    _protocol.pojo.MarkeSetting tmpVar = new _protocol.pojo.MarkeSetting();
                    // markeSetting is replaced only when MarkeSetting.load succeeds; on failure
                    // the whole parse returns false and the old value stays.
                    if (tmpVar.load(tmpProtocol))
                    {
                        this.markeSetting = tmpVar;
                    }
                    else
                    {
                        return false;
                    }
                }
                if (jSONObject.isHasKey("F"))
                {
                    this.requestId = jSONObject.get("F").asString();
                }
                if (jSONObject.isHasKey("n"))
                {
                    this.successful = jSONObject.get("n").asBool();
                }
                if (jSONObject.isHasKey("9"))
                {
                    this.failMsg = jSONObject.get("9").asString();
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
            jSONObject.Add("class", "_protocol.app.systemNotice.NoticeAppMarkeSettingResult");
            if (markeSetting != null)
            {
                // Nests the setting's readable ToString form under "markeSetting" rather than the
                // compact keys used by exportJSONObject.
                jSONObject.Add("markeSetting", new DorvaLiaJObject(markeSetting.ToString()));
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
