/*
 * Carries the reply with the announcement list: a list of Prompt objects plus the request id and
 * success details, tagged "5F". Export puts each Prompt's exported object into a DorvaLiaJArray
 * under "a". load rebuilds the list by loading every element into a new Prompt and rejects the
 * whole message if any element fails. ToString writes the same fields under property names and
 * takes the list elements from their ToString text.
 */
using System;
using System.Collections.Generic;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using _protocol.pojo;

namespace _protocol.app.prompt
{
	public class GetServerCenterResult : JsonProtocol
	{

	public List<Prompt> list {get;set;}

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
        jSONObject.Add("C", "5F");
        // A null or empty list writes no "a" key, so a receiver that loads this object keeps list
        // as null rather than getting an empty list.
        if(list!=null&&list.Count>0)
        {
            DorvaLiaJArray jSONArray=new DorvaLiaJArray();
            foreach(Prompt obj in list)
            {
                jSONArray.Add(obj.exportJSONObject());
            }
            jSONObject.Add("a", jSONArray);
        }
        if(requestId!=null)
        {
            jSONObject.Add("s", (requestId));
        }
        if(successful!=false)
        {
            jSONObject.Add("1", successful);
        }
        if(failMsg!=null)
        {
            jSONObject.Add("z", (failMsg));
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
            if(!(jSONObject.get("C").asString().Equals("5F")))
            {
                return false;
            }
            if(jSONObject.isHasKey("a"))
            {
                {
                    // cList is assigned to list only after the loop finishes, so a failing element
                    // leaves list unchanged; with three elements and the second failing, nothing
                    // is stored and load returns false.
                    DorvaLiaJArray j_Array=jSONObject.get("a").asDorvaLiaJArray();
                    List<Prompt> cList=new List<Prompt>();
                    for(int i=0;i<j_Array.size();i++)
                    {
                        Prompt obj=new Prompt();
                        if(obj.load(j_Array.get(i).asDorvaLiaJObject()))
                        {
                            cList.Add(obj);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    list=cList;
                }
            }
            // These fields are read only after every list element has loaded, so a failed element
            // returns before requestId, successful and failMsg are touched.
            if(jSONObject.isHasKey("s"))
            {
                requestId=jSONObject.get("s").asString();
            }
            if(jSONObject.isHasKey("1"))
            {
                successful=jSONObject.get("1").asBool();
            }
            if(jSONObject.isHasKey("z"))
            {
                failMsg=jSONObject.get("z").asString();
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
        jSONObject.Add("class", "_protocol.app.prompt.GetServerCenterResult");
        if(list!=null&&list.Count>0)
        {
            DorvaLiaJArray jSONArray=new DorvaLiaJArray();
            foreach(Prompt obj in list)
            {
                // Each element is embedded by parsing its ToString output, so Prompt.ToString must
                // produce text that DorvaLiaJObject accepts.
                jSONArray.Add(new DorvaLiaJObject(obj.ToString()));
            }
            jSONObject.Add("list", jSONArray);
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
