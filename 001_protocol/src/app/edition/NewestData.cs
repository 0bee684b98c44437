/*
 * Converts the request for the newest version data, which carries only a request ID.
 * exportJSONObject writes tag "6c" under "C" and the ID under "o". load accepts only objects with
 * that tag, and ToString gives a readable form with full names that load would reject.
 */
using Assets.DorvaLia.json;
using System;
using Assets.DorvaLia.socket;
using _protocol;

namespace _protocol.app.edition
{
    //# 获取最新版本信息
    public class NewestData : JsonProtocol
    {


        //本次请求的ID
        public String requestId { get; set; }


        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "6c");
            if (requestId != null)
            {
                jSONObject.Add("o", requestId);
            }
            return jSONObject;
        }

        /// <summary>
        /// Returns false for a missing or mismatched tag, or for any exception while reading. An
        /// absent "o" still succeeds and leaves requestId untouched.
        /// </summary>
        public new bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if (!jSONObject.get("C").asString().Equals("6c"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("o"))
                {
                    requestId = jSONObject.get("o").asString();
                }
                return true;
            }
            catch (Exception e)
            {
            }
            return false;
        }
        
        public override string ToString()
        {
            DorvaLiaJObject json = new DorvaLiaJObject();
            json.Add("class", "_protocol.app.edition.NewestData");
            if (requestId != null)
            {
                json.Add("requestId", requestId);
            }
            return json.ToString();
        }

    }
}
