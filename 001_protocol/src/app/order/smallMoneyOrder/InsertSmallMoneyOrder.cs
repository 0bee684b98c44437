/*
 * Encodes and decodes the request that creates a small-money recharge order: an optional note, the
 * amount, the caller's login result and a request id. The object is tagged "6g" under "C".
 * exportJSONObject writes only set fields, load rejects any other tag and fills fields from the
 * keys present, and ToString prints a readable copy keyed by property names. The login result
 * travels as a nested object that LogInResultJsonProtocol builds and parses itself.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.app.order.smallMoneyOrder
{
	/**
	 * 插入小额充值订单
	 * 发送的协议
	*/
	public class InsertSmallMoneyOrder : JsonProtocol
	{

	/**
	* 如需备注，请输入
	*/
	public String paymentNote {get;set;}

	/**
	* 小额支付金额，单位是分
	*/
	public long meoney {get;set;}

	public LogInResultJsonProtocol logInResultJsonProtocol {get;set;}

	/**
	* 用户请求的唯一标识
	*/
	public String requestId {get;set;}

    public  DorvaLiaJObject exportJSONObject()
    {
        DorvaLiaJObject jSONObject=new DorvaLiaJObject();
        jSONObject.Add("C", "6g");
        if(paymentNote!=null)
        {
            jSONObject.Add("c", (paymentNote));
        }
        // An amount of 0 is left out entirely, so meoney stays 0 after load on the receiving side;
        // a negative amount is still written.
        if(meoney!=0)
        {
            jSONObject.Add("Y", meoney);
        }
        if(logInResultJsonProtocol!=null)
        {
            // The nested object sits under "G" here, while GetPayUrl uses "Z" for the same
            // property; key letters are chosen per class.
            jSONObject.Add("G", logInResultJsonProtocol.exportJSONObject());
        }
        if(requestId!=null)
        {
            jSONObject.Add("i", (requestId));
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
            if(!(jSONObject.get("C").asString().Equals("6g")))
            {
                return false;
            }
            if(jSONObject.isHasKey("c"))
            {
                paymentNote=jSONObject.get("c").asString();
            }
            if(jSONObject.isHasKey("Y"))
            {
                meoney=jSONObject.get("Y").asLong();
            }
            if(jSONObject.isHasKey("G"))
            {
                {
                    DorvaLiaJObject logInResultJsonProtocolObject=jSONObject.get("G").asDorvaLiaJObject();
                    LogInResultJsonProtocol logInResultJsonProtocolTempObject=new LogInResultJsonProtocol();
                    // A nested login object that fails its own load makes this load return false;
                    // paymentNote and meoney may already have been set by then.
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
            if(jSONObject.isHasKey("i"))
            {
                requestId=jSONObject.get("i").asString();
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
        jSONObject.Add("class", "_protocol.app.order.smallMoneyOrder.InsertSmallMoneyOrder");
        if(paymentNote!=null)
        {
            jSONObject.Add("paymentNote", (paymentNote));
        }
        if(meoney!=0)
        {
            jSONObject.Add("meoney", meoney);
        }
        if(logInResultJsonProtocol!=null)
        {
            // The nested value is produced by parsing the login result's ToString text, so that
            // text must be something DorvaLiaJObject can parse.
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
