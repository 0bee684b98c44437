/*
 * Holds the reply to a payment-proof upload: only the request id, a success flag and a failure
 * message, under the tag "73". Export writes set values under short keys, load reads them back
 * after checking the tag, and ToString shows them by property name.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.app.order.smallMoneyOrder
{
	/*
	 * 发送的协议的相应
	*/
	public class UploadPaymentImgResult : JsonProtocol
	{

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
        jSONObject.Add("C", "73");
        if(requestId!=null)
        {
            jSONObject.Add("T", (requestId));
        }
        // false is the default and is not written; a missing "u" key therefore reads as failure
        // only because successful starts out false on a new instance.
        if(successful!=false)
        {
            jSONObject.Add("u", successful);
        }
        if(failMsg!=null)
        {
            jSONObject.Add("N", (failMsg));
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
            // If reading "C" as a string throws, the catch below turns that into a false result.
            if(!(jSONObject.get("C").asString().Equals("73")))
            {
                return false;
            }
            if(jSONObject.isHasKey("T"))
            {
                requestId=jSONObject.get("T").asString();
            }
            if(jSONObject.isHasKey("u"))
            {
                successful=jSONObject.get("u").asBool();
            }
            if(jSONObject.isHasKey("N"))
            {
                failMsg=jSONObject.get("N").asString();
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
        jSONObject.Add("class", "_protocol.app.order.smallMoneyOrder.UploadPaymentImgResult");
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
