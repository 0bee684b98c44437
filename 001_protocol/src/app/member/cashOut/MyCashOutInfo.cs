/*
 * Describes one cash-out entry in a member's history: time, amount, payout type and status. It is
 * the element type of GetMyCashOutInfoPageResult's list, exported with tag "2A" and loaded back
 * under keys "I", "t", "r" and "D". The constants give the values for type (1 and 2) and status
 * (0, 1 and 2). The properties are long while the constants are int; comparisons still work
 * because int widens to long.
 */
using Assets.DorvaLia.json;
using System;
using _protocol.pojo;
using Assets.DorvaLia.socket;
using _protocol;

namespace _protocol.app.member.cashOut
{
    //# 用户提现信息
    public class MyCashOutInfo : JsonProtocol
    {


        //提现方式1，银行提现2，支付宝提现
        public static readonly int CASH_OUT_TYPE_BANK = 1;
        //提现方式1，银行提现2，支付宝提现
        public static readonly int CASH_OUT_TYPE_ALIPAY = 2;
        //# 未审核
        public static readonly int CASH_OUT_STATUS_NO_CHECK = 0;
        //# 成功
        public static readonly int CASH_OUT_STATUS_SUCCESS = 1;
        //# 拒绝
        public static readonly int CASH_OUT_STATUS_REJECT = 2;
        //提现时间
        public long cashOutTime { get; set; }
        //提现金额
        public long cashOutPrice { get; set; }
        //提现方式1，银行提现2，支付宝提现
        public long cashOutType { get; set; }
        //提现状态         1成功  0代表审核中  2 是失败
        public long cashOutStatus { get; set; }


        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "2A");
            if (cashOutTime != 0)
            {
                jSONObject.Add("I", cashOutTime);
            }
            if (cashOutPrice != 0)
            {
                jSONObject.Add("t", cashOutPrice);
            }
            if (cashOutType != 0)
            {
                jSONObject.Add("r", cashOutType);
            }
            // Status 0, the no-check value, is left out, so an entry still under review arrives
            // with no "D" and loads as 0 on a new instance.
            if (cashOutStatus != 0)
            {
                jSONObject.Add("D", cashOutStatus);
            }
            return jSONObject;
        }

        /// <summary>
        /// Only the tag is required. An object holding just {"C":"2A"} loads successfully, with
        /// every property left at its previous value.
        /// </summary>
        public new bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if (!jSONObject.get("C").asString().Equals("2A"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("I"))
                {
                    cashOutTime = jSONObject.get("I").asLong();
                }
                if (jSONObject.isHasKey("t"))
                {
                    cashOutPrice = jSONObject.get("t").asLong();
                }
                if (jSONObject.isHasKey("r"))
                {
                    // Type is read as a long and stored unchanged, so values other than 1 and 2,
                    // for example 3, load without error.
                    cashOutType = jSONObject.get("r").asLong();
                }
                if (jSONObject.isHasKey("D"))
                {
                    cashOutStatus = jSONObject.get("D").asLong();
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
            json.Add("class", "_protocol.app.member.cashOut.MyCashOutInfo");
            if (cashOutTime != 0)
            {
                json.Add("cashOutTime", cashOutTime);
            }
            if (cashOutPrice != 0)
            {
                json.Add("cashOutPrice", cashOutPrice);
            }
            if (cashOutType != 0)
            {
                json.Add("cashOutType", cashOutType);
            }
            if (cashOutStatus != 0)
            {
                json.Add("cashOutStatus", cashOutStatus);
            }
            return json.ToString();
        }

    }
}
