/*
 * Encodes and decodes the request that creates a subscribe order for a level, together with the
 * caller's login result and a request id, tagged "4n". Fields that are 0 or null are left out on
 * export. load checks the tag, reads levelId, then loads the nested login object and fails the
 * whole message if that load fails. ToString prints the values under property names.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.app.order.subscribeOrder
{
	/**
	 * 发送的协议
	*/
	public class InsertSubscribeOrder : JsonProtocol
	{

	public int levelId {get;set;}

	public LogInResultJsonProtocol logInResultJsonProtocol {get;set;}

	/**
	* 用户请求的唯一标识
	*/
	public String requestId {get;set;}

    public  DorvaLiaJObject exportJSONObject()
    {
        DorvaLiaJObject jSONObject=new DorvaLiaJObject();
        jSONObject.Add("C", "4n");
        // A levelId of 0 is treated as unset and not written, so a receiver that loads this object
        // sees 0 whether the sender chose 0 or left it unset.
        if(levelId!=0)
        {
            jSONObject.Add("n", levelId);
        }
        if(logInResultJsonProtocol!=null)
        {
            jSONObject.Add("f", logInResultJsonProtocol.exportJSONObject());
        }
        if(requestId!=null)
        {
            jSONObject.Add("t", (requestId));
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
            if(!(jSONObject.get("C").asString().Equals("4n")))
            {
                return false;
            }
            if(jSONObject.isHasKey("n"))
            {
                levelId=jSONObject.get("n").asInt();
            }
            if(jSONObject.isHasKey("f"))
            {
                {
                    DorvaLiaJObject logInResultJsonProtocolObject=jSONObject.get("f").asDorvaLiaJObject();
                    LogInResultJsonProtocol logInResultJsonProtocolTempObject=new LogInResultJsonProtocol();
                    // levelId has already been assigned at this point, so a false return here
                    // still leaves levelId changed on this instance.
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
            if(jSONObject.isHasKey("t"))
            {
                requestId=jSONObject.get("t").asString();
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
        jSONObject.Add("class", "_protocol.app.order.subscribeOrder.InsertSubscribeOrder");
        if(levelId!=0)
        {
            jSONObject.Add("levelId", levelId);
        }
        if(logInResultJsonProtocol!=null)
        {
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
