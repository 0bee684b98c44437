/*
 * Represents the reply to creating a small-money order: the order id, the payment screenshot id
 * and path, skey, the request id, and success or failure details. It uses the tag "6h" and the
 * same scheme as the other messages in this namespace: export writes a value only if it is set,
 * and load reads a key only if it is present. ToString gives a readable form that load cannot read
 * back.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.app.order.smallMoneyOrder
{
	/*
	 * 发送的协议的相应
	*/
	public class InsertSmallMoneyOrderResult : JsonProtocol
	{

	/**
	* 小额充值订单Id
	*/
	public int id {get;set;}

	/**
	* 付款截图Id
	*/
	public int imgUrlId {get;set;}

	/**
	* 付款截图Url
	*/
	public String webPath {get;set;}

	public String skey {get;set;}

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
        jSONObject.Add("C", "6h");
        // id and imgUrlId use 0 to mean unset: an id of 0 is never written, so after load a real 0
        // and a missing value look the same.
        if(id!=0)
        {
            jSONObject.Add("l", id);
        }
        if(imgUrlId!=0)
        {
            jSONObject.Add("D", imgUrlId);
        }
        if(webPath!=null)
        {
            jSONObject.Add("Y", (webPath));
        }
        if(skey!=null)
        {
            jSONObject.Add("L", (skey));
        }
        if(requestId!=null)
        {
            jSONObject.Add("O", (requestId));
        }
        if(successful!=false)
        {
            jSONObject.Add("9", successful);
        }
        if(failMsg!=null)
        {
            jSONObject.Add("J", (failMsg));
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
            if(!(jSONObject.get("C").asString().Equals("6h")))
            {
                return false;
            }
            if(jSONObject.isHasKey("l"))
            {
                // Both ids are read with asInt to match their int properties.
                id=jSONObject.get("l").asInt();
            }
            if(jSONObject.isHasKey("D"))
            {
                imgUrlId=jSONObject.get("D").asInt();
            }
            if(jSONObject.isHasKey("Y"))
            {
                webPath=jSONObject.get("Y").asString();
            }
            if(jSONObject.isHasKey("L"))
            {
                skey=jSONObject.get("L").asString();
            }
            if(jSONObject.isHasKey("O"))
            {
                requestId=jSONObject.get("O").asString();
            }
            // The success flag is under "9" here; a missing key leaves successful unchanged, which
            // on a new instance means false.
            if(jSONObject.isHasKey("9"))
            {
                successful=jSONObject.get("9").asBool();
            }
            if(jSONObject.isHasKey("J"))
            {
                failMsg=jSONObject.get("J").asString();
            }
            // Reaching this point means every present key converted without an exception; absent
            // keys are not an error.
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
        jSONObject.Add("class", "_protocol.app.order.smallMoneyOrder.InsertSmallMoneyOrderResult");
        if(id!=0)
        {
            jSONObject.Add("id", id);
        }
        if(imgUrlId!=0)
        {
            jSONObject.Add("imgUrlId", imgUrlId);
        }
        if(webPath!=null)
        {
            jSONObject.Add("webPath", (webPath));
        }
        if(skey!=null)
        {
            jSONObject.Add("skey", (skey));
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
