/*
 * Sends one page of a member's cash-out history back with income totals, a count, the request ID
 * and success details. exportJSONObject tags it "27", turns the list into a DorvaLiaJArray of each
 * MyCashOutInfo's export, and writes the other fields only when they are non-default. load
 * rebuilds the list element by element through MyCashOutInfo.load before it reads the scalar
 * fields. ToString builds a readable copy in which each element comes from its own ToString.
 */
using Assets.DorvaLia.json;
using System;
using System.Collections.Generic;
using _protocol.pojo;
using Assets.DorvaLia.socket;
using _protocol;

namespace _protocol.app.member.cashOut
{

    //# 根据分页查询会员我的提现情况
    public class GetMyCashOutInfoPageResult : JsonProtocol
    {


        //用户提现信息列表
        public List<MyCashOutInfo> myCashOutInfos { get; set; }
        //总收入
        public long totalIncome { get; set; }
        //提现收入
        public long withdrawalsIncome { get; set; }
        //剩余收入
        public long residueIncome { get; set; }
        //数量
        public long nums { get; set; }
        //本次请求的ID
        public String requestId { get; set; }
        //本次请求成功失败标志
        public bool successful { get; set; }
        //失败原因
        public String failMsg { get; set; }


        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "27");
            // A null list and an empty list both leave out "m", so after a round trip on a new
            // instance an empty page comes back as null, not as an empty list.
            if (myCashOutInfos != null && myCashOutInfos.Count > 0)
            {
                DorvaLiaJArray arrayList = new DorvaLiaJArray();
                foreach (MyCashOutInfo ele in myCashOutInfos)
                {
                    // Each element carries its own "2A" tag from MyCashOutInfo.exportJSONObject,
                    // which MyCashOutInfo.load needs when reading it back.
                    arrayList.Add(ele.exportJSONObject());
                }
                jSONObject.Add("m", arrayList);
            }
            if (totalIncome != 0)
            {
                jSONObject.Add("h", totalIncome);
            }
            if (withdrawalsIncome != 0)
            {
                jSONObject.Add("k", withdrawalsIncome);
            }
            if (residueIncome != 0)
            {
                jSONObject.Add("s", residueIncome);
            }
            // nums is written apart from the list and nothing here ties it to the list's Count, so
            // a page of 10 items may carry nums 57.
            if (nums != 0)
            {
                jSONObject.Add("V", nums);
            }
            if (requestId != null)
            {
                jSONObject.Add("x", requestId);
            }
            if (successful != false)
            {
                jSONObject.Add("c", successful);
            }
            if (failMsg != null)
            {
                jSONObject.Add("z", failMsg);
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
                if (!jSONObject.get("C").asString().Equals("27"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("m"))
                {
                    DorvaLiaJArray myCashOutInfosArray =
                        jSONObject.get("m").asDorvaLiaJArray();
                    // Elements go into a new list that replaces myCashOutInfos only after every
                    // element loads. One bad element returns false and leaves the old list in
                    // place.
                    List<MyCashOutInfo> myCashOutInfoList =
                        new List<MyCashOutInfo>();
                    for (int i = 0; i < myCashOutInfosArray.size(); i++)
                    {
                        MyCashOutInfo myCashOutInfoElement = new MyCashOutInfo();
                        // An element whose tag differs makes MyCashOutInfo.load return false, and
                        // this load then ends with false.
                        if (myCashOutInfoElement.load(myCashOutInfosArray.get(i)
                                .asDorvaLiaJObject()))
                        {
                            myCashOutInfoList.Add(myCashOutInfoElement);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    this.myCashOutInfos = myCashOutInfoList;
                }
                // The scalar fields are read only after the whole list has loaded, so a failing
                // list leaves all of them unchanged.
                if (jSONObject.isHasKey("h"))
                {
                    totalIncome = jSONObject.get("h").asLong();
                }
                if (jSONObject.isHasKey("k"))
                {
                    withdrawalsIncome = jSONObject.get("k").asLong();
                }
                if (jSONObject.isHasKey("s"))
                {
                    residueIncome = jSONObject.get("s").asLong();
                }
                if (jSONObject.isHasKey("V"))
                {
                    nums = jSONObject.get("V").asLong();
                }
                if (jSONObject.isHasKey("x"))
                {
                    requestId = jSONObject.get("x").asString();
                }
                if (jSONObject.isHasKey("c"))
                {
                    successful = jSONObject.get("c").asBool();
                }
                if (jSONObject.isHasKey("z"))
                {
                    failMsg = jSONObject.get("z").asString();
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
            json.Add("class",
                "_protocol.app.member.cashOut.GetMyCashOutInfoPageResult");
            if (myCashOutInfos != null && myCashOutInfos.Count > 0)
            {
                DorvaLiaJArray arrayList = new DorvaLiaJArray();
                foreach (MyCashOutInfo ele in myCashOutInfos)
                {
                    // Elements here are built from ToString text, so this readable form nests
                    // readable elements, not export keys.
                    arrayList.Add(new DorvaLiaJObject(ele.ToString()));
                }
                json.Add("myCashOutInfos", arrayList);
            }
            if (totalIncome != 0)
            {
                json.Add("totalIncome", totalIncome);
            }
            if (withdrawalsIncome != 0)
            {
                json.Add("withdrawalsIncome", withdrawalsIncome);
            }
            if (residueIncome != 0)
            {
                json.Add("residueIncome", residueIncome);
            }
            if (nums != 0)
            {
                json.Add("nums", nums);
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
