/*
 * Encodes and decodes the request for the announcement list, which carries nothing but an optional
 * request id under "j" beside the tag "5G"; load accepts only that tag, and ToString prints the id
 * under its property name.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.app.prompt
{
	/**
	 * 获取公告列表
	 * 发送的协议
	*/
	public class GetServerCenter : JsonProtocol
	{

	public String requestId {get;set;}

    public  DorvaLiaJObject exportJSONObject()
    {
        DorvaLiaJObject jSONObject=new DorvaLiaJObject();
        jSONObject.Add("C", "5G");
        if(requestId!=null)
        {
            jSONObject.Add("j", (requestId));
        }
        return jSONObject;
    }

    /// <summary>
    /// An object with the right tag and no "j" still loads and returns true, leaving requestId null
    /// on a new instance.
    /// </summary>
    public  bool load(DorvaLiaJObject jSONObject)
    {
        if(!jSONObject.isHasKey("C"))
        {
            return false;
        }
        try
        {
            if(!(jSONObject.get("C").asString().Equals("5G")))
            {
                return false;
            }
            if(jSONObject.isHasKey("j"))
            {
                requestId=jSONObject.get("j").asString();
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
        jSONObject.Add("class", "_protocol.app.prompt.GetServerCenter");
        if(requestId!=null)
        {
            jSONObject.Add("requestId", (requestId));
        }
        return jSONObject.ToString();
    }

	}

}
