/*
 * Converts the reply to a cash-out request: request ID, success flag and failure message.
 * exportJSONObject writes tag "2L" and the fields under "O", "D" and "P", skipping null strings
 * and a false flag. load reads the same keys back after checking the tag, and ToString gives a
 * readable form under full names.
 */
using Assets.DorvaLia.json;
using System;
using _protocol.pojo;
using Assets.DorvaLia.socket;
using _protocol;

namespace _protocol.app.member.cashOut
{
    //# 会员提现
    public class AddCashOutResult : JsonProtocol
    {


        //本次请求的ID
        public String requestId { get; set; }
        //本次请求成功失败标志
        public bool successful { get; set; }
        //失败原因
        public String failMsg { get; set; }


        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "2L");
            if (requestId != null)
            {
                jSONObject.Add("O", requestId);
            }
            // Only true is sent. For a reply with successful false the key is missing, and a newly
            // created receiver keeps successful at its default false.
            if (successful != false)
            {
                jSONObject.Add("D", successful);
            }
            if (failMsg != null)
            {
                jSONObject.Add("P", failMsg);
            }
            return jSONObject;
        }

        /// <summary>
        /// Each optional key is applied only if present. Loading into an instance reused from an
        /// earlier reply keeps that reply's values for missing keys, for example an old failMsg.
        /// </summary>
        public new bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if (!jSONObject.get("C").asString().Equals("2L"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("O"))
                {
                    requestId = jSONObject.get("O").asString();
                }
                if (jSONObject.isHasKey("D"))
                {
                    successful = jSONObject.get("D").asBool();
                }
                if (jSONObject.isHasKey("P"))
                {
                    failMsg = jSONObject.get("P").asString();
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
            json.Add("class", "_protocol.app.member.cashOut.AddCashOutResult");
            if (requestId != null)
            {
                json.Add("requestId", requestId);
            }
            if (successful != false)
            {
                json.Add("successful", successful);
            }
            if (failMsg != null)
            {
                json.Add("failMsg", failMsg);
            }
            return json.ToString();
        }

    }
}
