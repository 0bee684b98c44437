/*
 * Builds and reads the request that asks for a payment URL, as a DorvaLiaJObject with short keys.
 * exportJSONObject writes the tag "5N" under "C" and then each field that is not 0 or null. load
 * accepts an object only if that tag matches, and reads back whichever fields are present.
 * ToString gives a readable form keyed by property names. The nested login result is written by
 * its own exportJSONObject and read by its own load.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.app.order.smallMoneyOrder
{
	/**
	 * 发送的协议
	*/
	public class GetPayUrl : JsonProtocol
	{

	public long money {get;set;}

	public LogInResultJsonProtocol logInResultJsonProtocol {get;set;}

	/**
	* 用户请求的唯一标识
	*/
	public String requestId {get;set;}

    /// <summary>
    /// Fields left at 0 or null are not written, so a receiver that loads this object keeps its
    /// defaults for them; for example, money = 0 with no other fields set produces only the "C"
    /// entry.
    /// </summary>
    public  DorvaLiaJObject exportJSONObject()
    {
        DorvaLiaJObject jSONObject=new DorvaLiaJObject();
        jSONObject.Add("C", "5N");
        if(money!=0)
        {
            jSONObject.Add("S", money);
        }
        if(logInResultJsonProtocol!=null)
        {
            jSONObject.Add("Z", logInResultJsonProtocol.exportJSONObject());
        }
        if(requestId!=null)
        {
            jSONObject.Add("I", (requestId));
        }
        return jSONObject;
    }

    public  bool load(DorvaLiaJObject jSONObject)
    {
        // Without a "C" key the object is rejected before any field is touched.
        if(!jSONObject.isHasKey("C"))
        {
            return false;
        }
        try
        {
            if(!(jSONObject.get("C").asString().Equals("5N")))
            {
                return false;
            }
            if(jSONObject.isHasKey("S"))
            {
                money=jSONObject.get("S").asLong();
            }
            if(jSONObject.isHasKey("Z"))
            {
                {
                    DorvaLiaJObject logInResultJsonProtocolObject=jSONObject.get("Z").asDorvaLiaJObject();
                    LogInResultJsonProtocol logInResultJsonProtocolTempObject=new LogInResultJsonProtocol();
                    // If the nested login object fails its own load, the whole request is
                    // rejected, but money, read just before, stays assigned on this instance.
                    if(logInResultJsonProtocolTempObject.load(logInResultJsonProtocolObject))
                    {
                        logInResultJsonProtocol=logInResultJsonProtocolTempObject;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            if(jSONObject.isHasKey("I"))
            {
                requestId=jSONObject.get("I").asString();
            }
            return true;
        }
        catch(Exception e)
        {
        }
        return false;
    }

    /// <summary>
    /// Keys here are property names and there is no "C" entry, so this output cannot be loaded
    /// back; load returns false when "C" is missing.
    /// </summary>
    public override string ToString()
    {
        DorvaLiaJObject jSONObject=new DorvaLiaJObject();
        jSONObject.Add("class", "_protocol.app.order.smallMoneyOrder.GetPayUrl");
        if(money!=0)
        {
            jSONObject.Add("money", money);
        }
        if(logInResultJsonProtocol!=null)
        {
            jSONObject.Add("logInResultJsonProtocol", new DorvaLiaJObject(logInResultJsonProtocol.ToString()));
        }
        if(requestId!=null)
        {
            jSONObject.Add("requestId", (requestId));
        }
        return jSONObject.ToString();
    }

	}

}
