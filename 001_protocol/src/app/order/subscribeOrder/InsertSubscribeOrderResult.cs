/*
 * Carries the reply to creating a subscribe order: two string lists, rechargePromptList and
 * rechargeAmount, two int values, needSmallMoney and currentSmallMoney, the request id and success
 * details, tagged "4o". Each list is exported as a DorvaLiaJArray of its strings and rebuilt one
 * element at a time with asString on load. As elsewhere in this namespace, zero, false, null and
 * empty values are omitted on export and left at their defaults on load. ToString shows the values
 * under property names.
 */
using System;
using System.Collections.Generic;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.app.order.subscribeOrder
{
	/*
	 * 发送的协议的相应
	*/
	public class InsertSubscribeOrderResult : JsonProtocol
	{

	public List<String> rechargePromptList {get;set;}

	public List<string> rechargeAmount {get;set;}

	public int needSmallMoney {get;set;}

	public int currentSmallMoney {get;set;}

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
        jSONObject.Add("C", "4o");
        // A null or empty list writes nothing under "o"; a list of two prompts writes "o" as a
        // two-element array in list order.
        if(rechargePromptList!=null&&rechargePromptList.Count>0)
        {
            DorvaLiaJArray jSONArray=new DorvaLiaJArray();
            foreach(string obj in rechargePromptList)
            {
                jSONArray.Add(obj);
            }
            jSONObject.Add("o", jSONArray);
        }
        // rechargeAmount holds its values as strings, not numbers, so they go out as strings in
        // the array and come back through asString.
        if(rechargeAmount!=null&&rechargeAmount.Count>0)
        {
            DorvaLiaJArray jSONArray=new DorvaLiaJArray();
            foreach(string obj in rechargeAmount)
            {
                jSONArray.Add(obj);
            }
            jSONObject.Add("K", jSONArray);
        }
        // needSmallMoney and currentSmallMoney are ints, and 0 is not sent; after load, a missing
        // key leaves 0, the same as an explicit 0.
        if(needSmallMoney!=0)
        {
            jSONObject.Add("t", needSmallMoney);
        }
        if(currentSmallMoney!=0)
        {
            jSONObject.Add("B", currentSmallMoney);
        }
        if(requestId!=null)
        {
            jSONObject.Add("y", (requestId));
        }
        if(successful!=false)
        {
            jSONObject.Add("i", successful);
        }
        if(failMsg!=null)
        {
            jSONObject.Add("v", (failMsg));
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
            if(!(jSONObject.get("C").asString().Equals("4o")))
            {
                return false;
            }
            if(jSONObject.isHasKey("o"))
            {
                {
                    // String elements have no load step that can fail, so within this block only
                    // an exception from get or asString can make the load return false, through
                    // the catch.
                    DorvaLiaJArray j_Array=jSONObject.get("o").asDorvaLiaJArray();
                    List<string> cList=new List<string>();
                    for(int i=0;i<j_Array.size();i++)
                    {
                        cList.Add(j_Array.get(i).asString());
                    }
                    // The list is replaced as a whole: an empty "o" array gives an empty list,
                    // while a missing "o" leaves the property untouched.
                    rechargePromptList=cList;
                }
            }
            if(jSONObject.isHasKey("K"))
            {
                {
                    DorvaLiaJArray j_Array=jSONObject.get("K").asDorvaLiaJArray();
                    List<string> cList=new List<string>();
                    for(int i=0;i<j_Array.size();i++)
                    {
                        cList.Add(j_Array.get(i).asString());
                    }
                    rechargeAmount=cList;
                }
            }
            if(jSONObject.isHasKey("t"))
            {
                needSmallMoney=jSONObject.get("t").asInt();
            }
            if(jSONObject.isHasKey("B"))
            {
                currentSmallMoney=jSONObject.get("B").asInt();
            }
            if(jSONObject.isHasKey("y"))
            {
                requestId=jSONObject.get("y").asString();
            }
            if(jSONObject.isHasKey("i"))
            {
                successful=jSONObject.get("i").asBool();
            }
            if(jSONObject.isHasKey("v"))
            {
                failMsg=jSONObject.get("v").asString();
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
        jSONObject.Add("class", "_protocol.app.order.subscribeOrder.InsertSubscribeOrderResult");
        if(rechargePromptList!=null&&rechargePromptList.Count>0)
        {
            DorvaLiaJArray jSONArray=new DorvaLiaJArray();
            foreach(string obj in rechargePromptList)
            {
                jSONArray.Add((obj));
            }
            jSONObject.Add("rechargePromptList", jSONArray);
        }
        if(rechargeAmount!=null&&rechargeAmount.Count>0)
        {
            DorvaLiaJArray jSONArray=new DorvaLiaJArray();
            foreach(string obj in rechargeAmount)
            {
                jSONArray.Add((obj));
            }
            jSONObject.Add("rechargeAmount", jSONArray);
        }
        if(needSmallMoney!=0)
        {
            jSONObject.Add("needSmallMoney", needSmallMoney);
        }
        if(currentSmallMoney!=0)
        {
            jSONObject.Add("currentSmallMoney", currentSmallMoney);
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
