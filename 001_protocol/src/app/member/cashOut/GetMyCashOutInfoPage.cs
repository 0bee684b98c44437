/*
 * Converts a paged query for one member's cash-out history: member id, starting offset, page
 * length and request ID. exportJSONObject writes tag "28" and each non-default field under its
 * key. load reads them back after checking the tag, and ToString gives a readable form under full
 * names.
 */
using Assets.DorvaLia.json;
using System;
using _protocol.pojo;
using Assets.DorvaLia.socket;
using _protocol;

namespace _protocol.app.member.cashOut
{
    //# 会员查看我的提现情况
    public class GetMyCashOutInfoPage : JsonProtocol
    {


        //会员编号
        public int memberId { get; set; }
        //起始数
        public int limitStart { get; set; }
        //每页数量
        public int limitLength { get; set; }
        //本次请求的ID
        public String requestId { get; set; }


        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "28");
            if (memberId != 0)
            {
                jSONObject.Add("x", memberId);
            }
            // A start of 0 is left out, so a query from the very first row has no "K" key, and
            // load leaves limitStart at 0 on a new instance. For example, start 20 with length 10
            // sends K=20 and P=10.
            if (limitStart != 0)
            {
                jSONObject.Add("K", limitStart);
            }
            if (limitLength != 0)
            {
                jSONObject.Add("P", limitLength);
            }
            if (requestId != null)
            {
                jSONObject.Add("9", requestId);
            }
            return jSONObject;
        }

        /// <summary>
        /// Values are read with asInt to match the int properties. Nothing checks that the start is
        /// non-negative or that the length is positive.
        /// </summary>
        public new bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if (!jSONObject.get("C").asString().Equals("28"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("x"))
                {
                    memberId = jSONObject.get("x").asInt();
                }
                if (jSONObject.isHasKey("K"))
                {
                    limitStart = jSONObject.get("K").asInt();
                }
                if (jSONObject.isHasKey("P"))
                {
                    limitLength = jSONObject.get("P").asInt();
                }
                if (jSONObject.isHasKey("9"))
                {
                    requestId = jSONObject.get("9").asString();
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
            json.Add("class", "_protocol.app.member.cashOut.GetMyCashOutInfoPage");
            if (memberId != 0)
            {
                json.Add("memberId", memberId);
            }
            if (limitStart != 0)
            {
                json.Add("limitStart", limitStart);
            }
            if (limitLength != 0)
            {
                json.Add("limitLength", limitLength);
            }
            if (requestId != null)
            {
                json.Add("requestId", requestId);
            }
            return json.ToString();
        }

    }
}
