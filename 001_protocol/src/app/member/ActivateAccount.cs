/*
 * Request message that carries an optional nested login result and a request ID, converted to and
 * from a compact DorvaLiaJObject. exportJSONObject writes the tag "5t" under key "C", then each
 * property only when it is set. load accepts an object only if it carries that same tag, and fills
 * the properties from the short keys. ToString builds a separate readable form under full property
 * names plus a "class" entry, so its output is not in the form load reads.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;


namespace _protocol.app.member
{
    public class ActivateAccount : JsonProtocol
    {
        
        
        /// <summary>
        /// 登录成功
        /// </summary>
        public LogInResultJsonProtocol logInResultJsonProtocol
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 请求编号
        /// </summary>
        public string requestId
        {
            set;
            get;
        }
        
        
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject retJSONObject = new DorvaLiaJObject();
            
            retJSONObject.Add("C", "5t");
            // A null login result writes no "m" key, and on load an absent "m" leaves the property
            // null, so null survives a round trip.
            if (logInResultJsonProtocol != null)
            {
                retJSONObject.Add("m", logInResultJsonProtocol.exportJSONObject());
            }
            if (requestId != null)
            {
                retJSONObject.Add("4", requestId);
            }
            return retJSONObject;
        }
        
        
        /// <summary>
        /// Returns false when "C" is missing or differs, when the nested login result fails its own
        /// load, or when any read throws; properties assigned before such a failure keep their new
        /// values.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if ((jSONObject.isHasKey("C") == false))
            {
                return false;
            }
            try
            {
                if ((jSONObject.get("C").asString().Equals("5t") == false))
                {
                    return false;
                }
                if (jSONObject.isHasKey("m"))
                {
                    DorvaLiaJObject value = jSONObject.get("m").asDorvaLiaJObject();
                    LogInResultJsonProtocol valueJavaBean = new LogInResultJsonProtocol();
                    // The nested object is attached only after it loads fully, so a bad "m" fails
                    // the whole message rather than leaving a half-read login result in place.
                    if (valueJavaBean.load(value))
                    {
                        this.logInResultJsonProtocol = valueJavaBean;
                    }
                    else
                    {
                        return false;
                    }
                }
                if (jSONObject.isHasKey("4"))
                {
                    this.requestId = jSONObject.get("4").asString();
                }
                return true;
            }
            catch (System.Exception )
            {
            }
            return false;
        }
        
        
        public override string ToString()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.app.member.ActivateAccount");
            
            
            if (logInResultJsonProtocol != null)
            {
                // The nested part is built from the login result's own ToString text, so it shows
                // that class's readable names rather than its export keys.
                jSONObject.Add("logInResultJsonProtocol", new DorvaLiaJObject(logInResultJsonProtocol.ToString()));
            }
            
            if (requestId != null)
            {
                jSONObject.Add("requestId", requestId);
            }
            
            return jSONObject.ToString();
        }
    }
}
