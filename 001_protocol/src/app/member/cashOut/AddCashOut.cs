/*
 * Converts a member's cash-out request: the amount, the login object that identifies the member,
 * and a request ID. exportJSONObject writes tag "2M" and each non-default field under its
 * one-letter key. load fills an instance back from such an object and passes the nested login
 * object to LogInResultJsonProtocol.load. ToString gives a readable form with the class name that
 * load does not accept.
 */
using Assets.DorvaLia.json;
using System;
using _protocol.pojo;
using Assets.DorvaLia.socket;
using _protocol;

namespace _protocol.app.member.cashOut
{
    //# 会员提现
    public class AddCashOut : JsonProtocol
    {


        //提现金额
        public long cashOutPrice { get; set; }
        //memberId
        public LogInResultJsonProtocol logInResultJsonProtocol { get; set; }
        //本次请求的ID
        public String requestId { get; set; }


        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "2M");
            // An amount of 0 is left out, so the receiver sees no "k" key rather than a zero. A
            // negative amount is non-zero and is still written.
            if (cashOutPrice != 0)
            {
                jSONObject.Add("k", cashOutPrice);
            }
            if (logInResultJsonProtocol != null)
            {
                jSONObject.Add("b", logInResultJsonProtocol.exportJSONObject());
            }
            if (requestId != null)
            {
                jSONObject.Add("v", requestId);
            }
            return jSONObject;
        }

        public new bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if (!jSONObject.get("C").asString().Equals("2M"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("k"))
                {
                    // Read as a long to match the property. The amount is set before the nested
                    // login is parsed, so a login that fails to load returns false with
                    // cashOutPrice already changed.
                    cashOutPrice = jSONObject.get("k").asLong();
                }
                if (jSONObject.isHasKey("b"))
                {
                    DorvaLiaJObject logInResultJsonProtocoljSONObject = jSONObject.get("b").asDorvaLiaJObject();
                    LogInResultJsonProtocol logInResultJsonProtocol =
                        new LogInResultJsonProtocol();
                    if (logInResultJsonProtocol.load(logInResultJsonProtocoljSONObject))
                    {
                        this.logInResultJsonProtocol = logInResultJsonProtocol;
                    }
                    else
                    {
                        return false;
                    }
                }
                if (jSONObject.isHasKey("v"))
                {
                    requestId = jSONObject.get("v").asString();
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
            json.Add("class", "_protocol.app.member.cashOut.AddCashOut");
            if (cashOutPrice != 0)
            {
                json.Add("cashOutPrice", cashOutPrice);
            }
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
