/*
 * Converts a cat-market data request to and from a DorvaLiaJObject keyed by short codes.
 * exportJSONObject writes the fixed tag "4k" under "C", then adds whichever of the login object
 * and request ID are set. load accepts an object only when that tag matches, and it fills the
 * properties back, passing the nested login object to LogInResultJsonProtocol.load. ToString
 * builds a separate readable JSON with the class name and full property names; load rejects that
 * form because it has no "C" key.
 */
using Assets.DorvaLia.json;
using System;
using _protocol.pojo;
using Assets.DorvaLia.socket;
using _protocol;

namespace _protocol.app.cat.catMarket
{
    //# 获取猫咪市场数据
    public class GetCatMarket : JsonProtocol
    {


        //会员标识1现在都是memberId
        public LogInResultJsonProtocol logInResultJsonProtocol { get; set; }
        //本次请求的ID
        public String requestId { get; set; }


        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            // The tag is always written first; load rejects any object without it, so every
            // exported form can be read back.
            jSONObject.Add("C", "4k");
            if (logInResultJsonProtocol != null)
            {
                // Key "W" holds the nested object's own export. A null login is left out, and load
                // then leaves the property as it was.
                jSONObject.Add("W", logInResultJsonProtocol.exportJSONObject());
            }
            if (requestId != null)
            {
                jSONObject.Add("4", requestId);
            }
            return jSONObject;
        }

        /// <summary>
        /// Declared with new, so it hides the inherited load: a call made through a
        /// JsonProtocol-typed reference does not reach this version. It returns false for a missing
        /// or different tag, for a failed nested load, or for any exception thrown while reading;
        /// the catch swallows the exception.
        /// </summary>
        public new bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if (!jSONObject.get("C").asString().Equals("4k"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("W"))
                {
                    DorvaLiaJObject logInResultJsonProtocoljSONObject =
                        jSONObject.get("W").asDorvaLiaJObject();
                    LogInResultJsonProtocol logInResultJsonProtocol =
                        new LogInResultJsonProtocol();
                    // The property is replaced only if the nested load succeeds. Otherwise this
                    // load returns false and the old login object stays.
                    if (logInResultJsonProtocol.load(logInResultJsonProtocoljSONObject))
                    {
                        this.logInResultJsonProtocol = logInResultJsonProtocol;
                    }
                    else
                    {
                        return false;
                    }
                }
                if (jSONObject.isHasKey("4"))
                {
                    requestId = jSONObject.get("4").asString();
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
            json.Add("class",
                "_protocol.app.cat.catMarket.GetCatMarket");
            if (logInResultJsonProtocol != null)
            {
                json.Add("logInResultJsonProtocol",
                    new DorvaLiaJObject(logInResultJsonProtocol.ToString()));
            }
            if (requestId != null)
            {
                json.Add("requestId", requestId);
            }
            return json.ToString();
        }

    }
}
