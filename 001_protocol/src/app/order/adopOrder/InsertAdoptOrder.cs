/*
 * Request that carries a level ID, an optional nested login result and a request ID, tagged "4r"
 * under key "C". exportJSONObject omits a zero level and null references. load requires the same
 * tag and reads each short key only if it is present. A nested login result that fails its own
 * load makes the whole load fail. ToString gives a readable form keyed by property name, not the
 * wire form.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;


namespace _protocol.app.order.adopOrder
{
    public class InsertAdoptOrder : JsonProtocol
    {
        
        
        /// <summary>
        /// 等级编号
        /// </summary>
        public int levelId
        {
            set;
            get;
        }
        
        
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
            
            retJSONObject.Add("C", "4r");
            // Zero doubles as "not set": a levelId of 0 sends no "1" key, and a receiver using a
            // fresh instance reads 0 back, so 0 cannot be told apart from absent.
            if (levelId != 0)
            {
                retJSONObject.Add("1", levelId);
            }
            if (logInResultJsonProtocol != null)
            {
                retJSONObject.Add("r", logInResultJsonProtocol.exportJSONObject());
            }
            if (requestId != null)
            {
                retJSONObject.Add("I", requestId);
            }
            return retJSONObject;
        }
        
        
        /// <summary>
        /// Reads keys in the same order that export writes them. The try block turns a conversion
        /// exception into false, but levelId may already have been set by then.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if ((jSONObject.isHasKey("C") == false))
            {
                return false;
            }
            try
            {
                if ((jSONObject.get("C").asString().Equals("4r") == false))
                {
                    return false;
                }
                if (jSONObject.isHasKey("1"))
                {
                    this.levelId = jSONObject.get("1").asInt();
                }
                if (jSONObject.isHasKey("r"))
                {
                    DorvaLiaJObject value = jSONObject.get("r").asDorvaLiaJObject();
                    LogInResultJsonProtocol valueJavaBean = new LogInResultJsonProtocol();
                    // On failure the method returns at once, so "I" is never read and requestId
                    // keeps its earlier value.
                    if (valueJavaBean.load(value))
                    {
                        this.logInResultJsonProtocol = valueJavaBean;
                    }
                    else
                    {
                        return false;
                    }
                }
                if (jSONObject.isHasKey("I"))
                {
                    this.requestId = jSONObject.get("I").asString();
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
            jSONObject.Add("class", "_protocol.app.order.adopOrder.InsertAdoptOrder");
            
            
            if (levelId != 0)
            {
                jSONObject.Add("levelId", levelId);
            }
            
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
