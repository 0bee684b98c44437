/*
 * Carries the reply to the newest-version request: an Edition object, the request ID, a success
 * flag and a failure message. exportJSONObject tags it "6d" and writes only the fields that hold
 * non-default values. load reverses this and passes the nested Edition to Edition.load, while
 * ToString emits a readable copy under full names. The key letters belong to each class: the
 * request ID is under "O" here but under "o" in NewestData, so both ends must use this class's key
 * table.
 */
using Assets.DorvaLia.json;
using System;
using _protocol.pojo;
using Assets.DorvaLia.socket;
using _protocol;

namespace _protocol.app.edition
{
    //# 获取最新版本信息返回
    public class NewestDataResult : JsonProtocol
    {


        //版本对象结构
        public Edition edition { get; set; }
        //本次请求的ID
        public String requestId { get; set; }
        //本次请求成功失败标志
        public bool successful { get; set; }
        //失败原因
        public String failMsg { get; set; }


        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "6d");
            if (edition != null)
            {
                jSONObject.Add("V", edition.exportJSONObject());
            }
            if (requestId != null)
            {
                jSONObject.Add("O", requestId);
            }
            // false is never written, so a reply with successful false has no "w" key at all. On a
            // fresh instance, load then leaves the default false.
            if (successful != false)
            {
                jSONObject.Add("w", successful);
            }
            if (failMsg != null)
            {
                jSONObject.Add("g", failMsg);
            }
            return jSONObject;
        }

        public new bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if (!jSONObject.get("C").asString().Equals("6d"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("V"))
                {
                    DorvaLiaJObject editionjSONObject =
                        jSONObject.get("V").asDorvaLiaJObject();
                    Edition edition_ = new Edition();
                    // edition_ is built apart and assigned only if its load succeeds. A bad nested
                    // object leaves edition as it was, and the whole load returns false.
                    if (edition_.load(editionjSONObject))
                    {
                        this.edition = edition_;
                    }
                    else
                    {
                        return false;
                    }
                }
                if (jSONObject.isHasKey("O"))
                {
                    requestId = jSONObject.get("O").asString();
                }
                // If a read from here on throws, the catch returns false, but edition and
                // requestId set above keep their new values.
                if (jSONObject.isHasKey("w"))
                {
                    successful = jSONObject.get("w").asBool();
                }
                if (jSONObject.isHasKey("g"))
                {
                    failMsg = jSONObject.get("g").asString();
                }
                return true;
            }
            catch (Exception e)
            {
            }
            return false;
        }
        
        public override string ToString()
        {
            DorvaLiaJObject json = new DorvaLiaJObject();
            json.Add("class", "_protocol.app.edition.NewestDataResult");
            if (edition != null)
            {
                // The nested entry is built from Edition's ToString text, not from its
                // exportJSONObject keys.
                json.Add("edition", new DorvaLiaJObject(edition.ToString()));
            }
            if (requestId != null)
            {
                json.Add("requestId", requestId);
            }
            if (successful != false)
            {
                json.Add("successful", successful);
            }
            if (failMsg != null)
            {
                json.Add("failMsg", failMsg);
            }
            return json.ToString();
        }

    }
}
