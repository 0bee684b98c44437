/*
 * Encodes and decodes a paged query for the caller's own subscribe orders: the login result, the
 * start offset, the page length and a request id, tagged "22". exportJSONObject writes the nested
 * login object through its own exporter and skips zero paging values. load rejects other tags,
 * parses the nested object with LogInResultJsonProtocol.load and reads the paging ints. ToString
 * prints the same values under property names.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using _protocol.pojo;

namespace _protocol.app.order.subscribeOrder
{
	/**
	 *  获取会员自己的预约单s(分页)
	 * 发送的协议
	*/
	public class GetMySubscribeOrder : JsonProtocol
	{

	public LogInResultJsonProtocol logInResultJsonProtocol {get;set;}

	/**
	* 查询的起始位置
	*/
	public int limitStart {get;set;}

	/**
	* 查询的长度
	*/
	public int limitLength {get;set;}

	/**
	* 用户请求的唯一标识
	*/
	public String requestId {get;set;}

    public  DorvaLiaJObject exportJSONObject()
    {
        DorvaLiaJObject jSONObject=new DorvaLiaJObject();
        jSONObject.Add("C", "22");
        if(logInResultJsonProtocol!=null)
        {
            jSONObject.Add("3", logInResultJsonProtocol.exportJSONObject());
        }
        // Zero paging values are omitted, so a first page with limitStart 0 goes out with no "B"
        // key and loads back as 0. For example, limitStart 20 and limitLength 10 write "B":20 and
        // "E":10.
        if(limitStart!=0)
        {
            jSONObject.Add("B", limitStart);
        }
        if(limitLength!=0)
        {
            jSONObject.Add("E", limitLength);
        }
        if(requestId!=null)
        {
            jSONObject.Add("v", (requestId));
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
            if(!(jSONObject.get("C").asString().Equals("22")))
            {
                return false;
            }
            if(jSONObject.isHasKey("3"))
            {
                {
                    DorvaLiaJObject logInResultJsonProtocolObject=jSONObject.get("3").asDorvaLiaJObject();
                    LogInResultJsonProtocol logInResultJsonProtocolTempObject=new LogInResultJsonProtocol();
                    // A nested object that fails to load rejects the whole message before the
                    // paging values are read, so limitStart and limitLength keep whatever they
                    // held.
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
            if(jSONObject.isHasKey("B"))
            {
                limitStart=jSONObject.get("B").asInt();
            }
            if(jSONObject.isHasKey("E"))
            {
                limitLength=jSONObject.get("E").asInt();
            }
            if(jSONObject.isHasKey("v"))
            {
                requestId=jSONObject.get("v").asString();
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
        jSONObject.Add("class", "_protocol.app.order.subscribeOrder.GetMySubscribeOrder");
        if(logInResultJsonProtocol!=null)
        {
            // The nested login result is embedded by re-parsing its ToString text, so that text
            // has to be parseable by DorvaLiaJObject.
            jSONObject.Add("logInResultJsonProtocol", new DorvaLiaJObject(logInResultJsonProtocol.ToString()));
        }
        if(limitStart!=0)
        {
            jSONObject.Add("limitStart", limitStart);
        }
        if(limitLength!=0)
        {
            jSONObject.Add("limitLength", limitLength);
        }
        if(requestId!=null)
        {
            jSONObject.Add("requestId", (requestId));
        }
        return jSONObject.ToString();
    }

	}

}
