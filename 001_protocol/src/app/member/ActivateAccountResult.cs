/*
 * Reply to the account activation request, carrying the request ID, a success flag and a failure
 * message, tagged "5u" under key "C". Export omits null strings and a false flag. load copies only
 * the keys that are present, so a missing key leaves its property at its current value. The
 * readable ToString form uses full property names and is not what load parses.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using _protocol.pojo;

namespace _protocol.app.member
{
    public class ActivateAccountResult : JsonProtocol
    {
        /// <summary>
        /// 请求编号
        /// </summary>
        public string requestId
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 操作是否成功
        /// </summary>
        public bool successful
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 操作失败原因
        /// </summary>
        public string failMsg
        {
            set;
            get;
        }
        
        
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject retJSONObject = new DorvaLiaJObject();
            
            retJSONObject.Add("C", "5u");
            if (requestId != null)
            {
                retJSONObject.Add("j", requestId);
            }
            // Only true is written: a failed result sends no "5" key, and a fresh instance that
            // loads it reads successful as false, its default.
            if (successful == true)
            {
                retJSONObject.Add("5", successful);
            }
            if (failMsg != null)
            {
                retJSONObject.Add("2", failMsg);
            }
            return retJSONObject;
        }
        
        
        /// <summary>
        /// Every key but "C" is optional, so an object holding only "C":"5u" loads with successful
        /// false and null requestId and failMsg. A wrong or missing tag, or a value that throws
        /// while converting, returns false.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if ((jSONObject.isHasKey("C") == false))
            {
                return false;
            }
            try
            {
                if ((jSONObject.get("C").asString().Equals("5u") == false))
                {
                    return false;
                }
                if (jSONObject.isHasKey("j"))
                {
                    // The request ID sits under "j" here, while the ActivateAccount request writes
                    // it under "4"; each class reads only its own keys.
                    this.requestId = jSONObject.get("j").asString();
                }
                if (jSONObject.isHasKey("5"))
                {
                    this.successful = jSONObject.get("5").asBool();
                }
                if (jSONObject.isHasKey("2"))
                {
                    this.failMsg = jSONObject.get("2").asString();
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
            jSONObject.Add("class", "_protocol.app.member.ActivateAccountResult");
            
            
            if (requestId != null)
            {
                jSONObject.Add("requestId", requestId);
            }
            
            if (successful == true)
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
