/*
 * Holds the result of a payment-URL request: the URL, the request id, a success flag and a failure
 * message. exportJSONObject and load map these to their own short keys under the tag "5M".
 * ToString prints them by property name.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.app.order.smallMoneyOrder
{
	public class GetPayUrlResult : JsonProtocol
	{

	/**
	* 第三方支付Url
	*/
	public String url {get;set;}

	/**
	* 用户请求唯一标识
	*/
	public String requestId {get;set;}

	/**
	* 是否成功
	*/
	public bool successful {get;set;}

	/**
	* 失败原因
	*/
	public String failMsg {get;set;}

    public  DorvaLiaJObject exportJSONObject()
    {
        DorvaLiaJObject jSONObject=new DorvaLiaJObject();
        jSONObject.Add("C", "5M");
        if(url!=null)
        {
            jSONObject.Add("K", (url));
        }
        if(requestId!=null)
        {
            jSONObject.Add("A", (requestId));
        }
        // successful is written only when true, so a false result is sent as a missing "f" key;
        // load on a new instance then leaves it at its default of false, and both sides agree.
        if(successful!=false)
        {
            jSONObject.Add("f", successful);
        }
        if(failMsg!=null)
        {
            jSONObject.Add("G", (failMsg));
        }
        return jSONObject;
    }

    public  bool load(DorvaLiaJObject jSONObject)
    {
        if(!jSONObject.isHasKey("C"))
        {
            return false;
        }
        try
        {
            if(!(jSONObject.get("C").asString().Equals("5M")))
            {
                return false;
            }
            // Keys differ from GetPayUrl's: here the request id is under "A", not "I", so each
            // message must be read with its own class's load.
            if(jSONObject.isHasKey("K"))
            {
                url=jSONObject.get("K").asString();
            }
            if(jSONObject.isHasKey("A"))
            {
                requestId=jSONObject.get("A").asString();
            }
            // Any exception from these conversions is caught below and turns into a false result
            // instead of propagating.
            if(jSONObject.isHasKey("f"))
            {
                successful=jSONObject.get("f").asBool();
            }
            if(jSONObject.isHasKey("G"))
            {
                failMsg=jSONObject.get("G").asString();
            }
            return true;
        }
        catch(Exception e)
        {
        }
        return false;
    }

    public override string ToString()
    {
        DorvaLiaJObject jSONObject=new DorvaLiaJObject();
        jSONObject.Add("class", "_protocol.app.order.smallMoneyOrder.GetPayUrlResult");
        if(url!=null)
        {
            jSONObject.Add("url", (url));
        }
        if(requestId!=null)
        {
            jSONObject.Add("requestId", (requestId));
        }
        if(successful!=false)
        {
            jSONObject.Add("successful", successful);
        }
        if(failMsg!=null)
        {
            jSONObject.Add("failMsg", (failMsg));
        }
        return jSONObject.ToString();
    }

	}

}
