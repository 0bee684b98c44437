/*
 * Encodes and decodes the request that uploads a payment proof for an order: the order id, the
 * screenshot identifier as a string, a note and a request id, tagged "72". exportJSONObject omits
 * a zero id and null strings. load checks the tag and then fills fields only from the keys that
 * are present. ToString prints the values under property names.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.app.order.smallMoneyOrder
{
	/**
	 * 上传付款凭证
	 * 发送的协议
	*/
	public class UploadPaymentImg : JsonProtocol
	{

	/**
	* 充值订单id
	*/
	public int id {get;set;}

	/**
	* 付款截图
	*/
	public String imgUrlId {get;set;}

	/**
	* 备注
	*/
	public String paymentNote {get;set;}

	/**
	* 用户请求的唯一标识
	*/
	public String requestId {get;set;}

    public  DorvaLiaJObject exportJSONObject()
    {
        DorvaLiaJObject jSONObject=new DorvaLiaJObject();
        jSONObject.Add("C", "72");
        // An id of 0 is not sent, so the receiver sees no "S" key and keeps its id at 0.
        if(id!=0)
        {
            jSONObject.Add("S", id);
        }
        // imgUrlId is a string here, while InsertSmallMoneyOrderResult carries it as an int, so
        // code passing it from one to the other has to convert it.
        if(imgUrlId!=null)
        {
            jSONObject.Add("U", (imgUrlId));
        }
        if(paymentNote!=null)
        {
            jSONObject.Add("W", (paymentNote));
        }
        if(requestId!=null)
        {
            jSONObject.Add("9", (requestId));
        }
        return jSONObject;
    }

    /// <summary>
    /// Returns false for a missing or different "C" tag or for any exception while reading.
    /// Otherwise it returns true, even if no other key is present.
    /// </summary>
    public  bool load(DorvaLiaJObject jSONObject)
    {
        if(!jSONObject.isHasKey("C"))
        {
            return false;
        }
        try
        {
            if(!(jSONObject.get("C").asString().Equals("72")))
            {
                return false;
            }
            if(jSONObject.isHasKey("S"))
            {
                id=jSONObject.get("S").asInt();
            }
            if(jSONObject.isHasKey("U"))
            {
                imgUrlId=jSONObject.get("U").asString();
            }
            if(jSONObject.isHasKey("W"))
            {
                paymentNote=jSONObject.get("W").asString();
            }
            if(jSONObject.isHasKey("9"))
            {
                requestId=jSONObject.get("9").asString();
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
        jSONObject.Add("class", "_protocol.app.order.smallMoneyOrder.UploadPaymentImg");
        if(id!=0)
        {
            jSONObject.Add("id", id);
        }
        if(imgUrlId!=null)
        {
            jSONObject.Add("imgUrlId", (imgUrlId));
        }
        if(paymentNote!=null)
        {
            jSONObject.Add("paymentNote", (paymentNote));
        }
        if(requestId!=null)
        {
            jSONObject.Add("requestId", (requestId));
        }
        return jSONObject.ToString();
    }

	}

}
