/*
 * Carries one page of subscribe orders with the total count, the request id and success details,
 * tagged "1z". exportJSONObject turns the list into a DorvaLiaJArray holding each
 * SubscribeOrderVo's exported object, and load rebuilds the list by loading each element into a
 * new SubscribeOrderVo. ToString builds the same kind of array from each element's ToString text.
 * nums travels separately from the list, so it need not equal the list's Count.
 */
using System;
using System.Collections.Generic;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using _protocol.pojo;

namespace _protocol.app.order.subscribeOrder
{
	/*
	 * 发送的协议的相应
	*/
	public class GetMySubscribeOrderResult : JsonProtocol
	{

	public List<SubscribeOrderVo> subscribeOrders {get;set;}

	/**
	* 总笔数
	*/
	public long nums {get;set;}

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
        jSONObject.Add("C", "1z");
        // A null or empty list writes no "x" key, so after load on a new instance an empty list
        // comes back as null, not as an empty list.
        if(subscribeOrders!=null&&subscribeOrders.Count>0)
        {
            DorvaLiaJArray jSONArray=new DorvaLiaJArray();
            foreach(SubscribeOrderVo obj in subscribeOrders)
            {
                jSONArray.Add(obj.exportJSONObject());
            }
            jSONObject.Add("x", jSONArray);
        }
        if(nums!=0)
        {
            jSONObject.Add("E", nums);
        }
        if(requestId!=null)
        {
            jSONObject.Add("s", (requestId));
        }
        if(successful!=false)
        {
            jSONObject.Add("3", successful);
        }
        if(failMsg!=null)
        {
            jSONObject.Add("H", (failMsg));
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
            if(!(jSONObject.get("C").asString().Equals("1z")))
            {
                return false;
            }
            if(jSONObject.isHasKey("x"))
            {
                {
                    // The list is built in a local and assigned only after every element loads;
                    // one failing element returns false and leaves subscribeOrders as it was.
                    DorvaLiaJArray j_Array=jSONObject.get("x").asDorvaLiaJArray();
                    List<SubscribeOrderVo> cList=new List<SubscribeOrderVo>();
                    for(int i=0;i<j_Array.size();i++)
                    {
                        SubscribeOrderVo obj=new SubscribeOrderVo();
                        // If reading an element as an object throws, the catch turns the whole
                        // load into false; if the element's own load returns false, this method
                        // returns false straight away.
                        if(obj.load(j_Array.get(i).asDorvaLiaJObject()))
                        {
                            cList.Add(obj);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    subscribeOrders=cList;
                }
            }
            // nums is read with asLong to match its long property; a missing "E" leaves it at 0 on
            // a new instance.
            if(jSONObject.isHasKey("E"))
            {
                nums=jSONObject.get("E").asLong();
            }
            if(jSONObject.isHasKey("s"))
            {
                requestId=jSONObject.get("s").asString();
            }
            if(jSONObject.isHasKey("3"))
            {
                successful=jSONObject.get("3").asBool();
            }
            if(jSONObject.isHasKey("H"))
            {
                failMsg=jSONObject.get("H").asString();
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
        jSONObject.Add("class", "_protocol.app.order.subscribeOrder.GetMySubscribeOrderResult");
        if(subscribeOrders!=null&&subscribeOrders.Count>0)
        {
            DorvaLiaJArray jSONArray=new DorvaLiaJArray();
            foreach(SubscribeOrderVo obj in subscribeOrders)
            {
                // Each element is re-parsed from its ToString text, so SubscribeOrderVo.ToString
                // must produce text that DorvaLiaJObject can parse.
                jSONArray.Add(new DorvaLiaJObject(obj.ToString()));
            }
            jSONObject.Add("subscribeOrders", jSONArray);
        }
        if(nums!=0)
        {
            jSONObject.Add("nums", nums);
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
