/*
 * Holds one cash-out record: ids for the record, the member and the payout method, the amount, the
 * status, remarks and two timestamps. exportJSONObject writes tag "29" and every field that is not
 * 0 or null under its own key. load checks the tag and reads the same keys back with the matching
 * int or long accessor. ToString builds a readable copy under full names. The three TIXIANSTATUS
 * constants give the values that tixianStatus holds.
 */
using Assets.DorvaLia.json;
using System;
using _protocol.pojo;
using Assets.DorvaLia.socket;
using _protocol;

namespace _protocol.app.member.cashOut
{
    //# 提现管理
    public class CashOut : JsonProtocol
    {


        //# 未审核
        public static readonly int TIXIANSTATUS_NO_CHECK = 0;
        //# 成功
        public static readonly int TIXIANSTATUS_SUCCESS = 1;
        //# 拒绝
        public static readonly int TIXIANSTATUS_REJECT = 2;
        //提现管理编号
        public int id { get; set; }
        //会员编号
        public int memberId { get; set; }
        //提现金额
        public long tixianPrice { get; set; }
        //提现状态         2代表 拒绝 1代表成功  0代表未审核
        public int tixianStatus { get; set; }
        //提现方式管理编号
        public int tixianInfoId { get; set; }
        //备注
        public String remarks { get; set; }
        //提现申请时间
        public long tixianTime { get; set; }
        //审核时间
        public long examineTime { get; set; }


        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            // load compares against this exact string, so changing it here without changing load
            // breaks the round trip.
            jSONObject.Add("C", "29");
            if (id != 0)
            {
                jSONObject.Add("V", id);
            }
            if (memberId != 0)
            {
                jSONObject.Add("L", memberId);
            }
            if (tixianPrice != 0)
            {
                jSONObject.Add("9", tixianPrice);
            }
            // Status 0, the no-check value, is never written. On load a missing "P" leaves a new
            // instance at 0, so an unchecked record round-trips as unchecked: export with
            // tixianStatus 0 writes no "P", and load gives 0 again.
            if (tixianStatus != 0)
            {
                jSONObject.Add("P", tixianStatus);
            }
            if (tixianInfoId != 0)
            {
                jSONObject.Add("j", tixianInfoId);
            }
            if (remarks != null)
            {
                jSONObject.Add("X", remarks);
            }
            // Both timestamps are longs and are skipped at 0, so an examineTime of 0 is sent as no
            // "o" key at all.
            if (tixianTime != 0)
            {
                jSONObject.Add("i", tixianTime);
            }
            if (examineTime != 0)
            {
                jSONObject.Add("o", examineTime);
            }
            return jSONObject;
        }

        /// <summary>
        /// Each key is optional and applied on its own, in declaration order. If one read throws,
        /// the fields set before it keep their new values while the method returns false.
        /// </summary>
        public new bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if (!jSONObject.get("C").asString().Equals("29"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("V"))
                {
                    id = jSONObject.get("V").asInt();
                }
                if (jSONObject.isHasKey("L"))
                {
                    memberId = jSONObject.get("L").asInt();
                }
                if (jSONObject.isHasKey("9"))
                {
                    tixianPrice = jSONObject.get("9").asLong();
                }
                if (jSONObject.isHasKey("P"))
                {
                    // The value is stored as read. Nothing checks it against the three status
                    // constants, so any int, for example 7, is accepted.
                    tixianStatus = jSONObject.get("P").asInt();
                }
                if (jSONObject.isHasKey("j"))
                {
                    tixianInfoId = jSONObject.get("j").asInt();
                }
                if (jSONObject.isHasKey("X"))
                {
                    remarks = jSONObject.get("X").asString();
                }
                if (jSONObject.isHasKey("i"))
                {
                    tixianTime = jSONObject.get("i").asLong();
                }
                if (jSONObject.isHasKey("o"))
                {
                    examineTime = jSONObject.get("o").asLong();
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
            json.Add("class", "_protocol.app.member.cashOut.CashOut");
            if (id != 0)
            {
                json.Add("id", id);
            }
            if (memberId != 0)
            {
                json.Add("memberId", memberId);
            }
            if (tixianPrice != 0)
            {
                json.Add("tixianPrice", tixianPrice);
            }
            if (tixianStatus != 0)
            {
                json.Add("tixianStatus", tixianStatus);
            }
            if (tixianInfoId != 0)
            {
                json.Add("tixianInfoId", tixianInfoId);
            }
            if (remarks != null)
            {
                json.Add("remarks", remarks);
            }
            if (tixianTime != 0)
            {
                json.Add("tixianTime", tixianTime);
            }
            if (examineTime != 0)
            {
                json.Add("examineTime", examineTime);
            }
            return json.ToString();
        }

    }
}
