/*
 * Maps three strings (id, key, url), a request id, a success flag and a failure message to and
 * from a JSON object tagged "7Y" under key "C". Every string field is written only when non-null,
 * and the flag only when true. Load reads back whichever of the six keys are present. Export and
 * load use the same key for each field, so a fresh instance round-trips with equal values.
 * ToString lists the same values under their property names.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.pojo.imgUrl
{
    public class InsertImgUrlResult : JsonProtocol
    {
        public string id { get; set; }

        public string key { get; set; }

        public string url { get; set; }

        public string requestId { get; set; }

        public bool successful { get; set; }

        public string failMsg { get; set; }

        public DorvaLiaJObject exportJSONObject()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "7Y");
            // id is a string here, so the test is for null, not 0. An empty string is not null, so
            // it is written and read back.
            if (this.id != null)
            {
                jSONObject.Add("b", this.id);
            }
            if (this.key != null)
            {
                // key and url are stored under their own keys "Q" and "t". Neither field's
                // presence depends on the other.
                jSONObject.Add("Q", this.key);
            }
            if (this.url != null)
            {
                jSONObject.Add("t", this.url);
            }
            if (this.requestId != null)
            {
                jSONObject.Add("E", this.requestId);
            }
            if (this.successful)
            {
                // The flag uses the digit key "9". A false flag is omitted, so a missing "9" on
                // load reads as the instance's existing value.
                jSONObject.Add("9", this.successful);
            }
            if (this.failMsg != null)
            {
                // failMsg is written whenever it is non-null, even when successful is true. The
                // two fields are independent on the wire.
                jSONObject.Add("Z", this.failMsg);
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
                // The tag is checked first, so an object with another tag changes none of the six
                // properties.
                if (!jSONObject.get("C").asString().Equals("7Y"))
                {
                    return false;
                }
                // The six keys are read in export order. A throw from any conversion leaves the
                // earlier assignments in place and returns false.
                if (jSONObject.isHasKey("b"))
                {
                    this.id = jSONObject.get("b").asString();
                }
                if (jSONObject.isHasKey("Q"))
                {
                    this.key = jSONObject.get("Q").asString();
                }
                if (jSONObject.isHasKey("t"))
                {
                    this.url = jSONObject.get("t").asString();
                }
                if (jSONObject.isHasKey("E"))
                {
                    this.requestId = jSONObject.get("E").asString();
                }
                if (jSONObject.isHasKey("9"))
                {
                    this.successful = jSONObject.get("9").asBool();
                }
                if (jSONObject.isHasKey("Z"))
                {
                    this.failMsg = jSONObject.get("Z").asString();
                }
                return true;
            }
            catch (Exception)
            {
            }
            // Reached only from the empty catch; the caller learns only that the load failed.
            return false;
        }

        /// <summary>
        /// The readable output uses property names and a "class" entry instead of the one-letter
        /// keys and tag, so load rejects it because it has no "C" key.
        /// </summary>
        public override string ToString()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.pojo.imgUrl.InsertImgUrlResult");
            if (this.id != null)
            {
                jSONObject.Add("id", this.id);
            }
            if (this.key != null)
            {
                jSONObject.Add("key", this.key);
            }
            if (this.url != null)
            {
                jSONObject.Add("url", this.url);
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
