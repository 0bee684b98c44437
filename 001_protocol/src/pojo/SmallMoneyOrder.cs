/*
 * Carries one small money order record between the two ends of the socket link as a compact JSON
 * object, and turns such an object back into a record. exportJSONObject writes a fixed class tag
 * under "C" and then each field under a one-character key. load checks that tag and then copies
 * whichever of those keys are present into the properties. ToString builds a separate dump, keyed
 * by the full property names, for reading. Export and load must use the same key for each field;
 * if a key is changed in one but not the other, that value never comes back on load.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;

namespace _protocol.pojo
{
    /// <summary>
    ///小额汇款单 
    ///表名 SmallMoneyOrder
    /// </summary>
    public class SmallMoneyOrder : JsonProtocol
    {

		/// <summary>
		///支出方式：1.支付宝，2.银行卡
		/// </summary> 
		public static readonly int RECHARGE_WAY_ALIPAY = 1; 
		/// <summary>
		///支出方式：1.支付宝，2.银行卡
		/// </summary> 
		public static readonly int RECHARGE_WAY_CARD = 2;
		/// <summary>
		///支付状态：1.待支付，2.成功 3.银行卡交易中
		/// </summary> 
		public static readonly int RECHARGE_STATUS_PAY = 1; 
		/// <summary>
		///支付状态：1.待支付，2.成功 3.银行卡交易中
		/// </summary> 
		public static readonly int RECHARGE_STATUS_SUCCESS = 2;
		/// <summary>
		///支付状态：1.待支付，2.成功 3.银行卡交易中
		/// </summary> 
		public static readonly int RECHARGE_STATUS_BANK = 3;
		/// <summary>
		///操作状态。1.待操作，2.成功 3:交易中
		/// </summary> 
		public static readonly int OPERATION_STATUS_SUCCESS = 2; 
		/// <summary>
		///操作状态。1.待操作，2.成功 3:交易中
		/// </summary> 
		public static readonly int OPERATION_STATUS_DEFAULT = 1;
		/// <summary>
		///操作状态。1.待操作，2.成功 3:交易中
		/// </summary> 
		public static readonly int OPERATION_STATUS_BANK = 3;

		/// <summary>
		/// Record id. A value of 0 counts as unset, so an order with id 0 is exported without the
		/// "H" key. A load that lacks "H" keeps whatever id the object already held.
		/// </summary>
		public int id { get; set; } 
		/// <summary>
		///订单号 
		/// </summary> 
		public string orderCode { get; set; } 
		/// <summary>
		///会员Id 
		/// </summary> 
		public int membersId { get; set; } 
		/// <summary>
		///打赏金额 
		/// </summary> 
		public long expenditureMoney { get; set; } 
		/// <summary>
		///支出方式：1.支付宝，2.银行卡
		/// </summary> 
		public int rechargeWay { get; set; } 
		/// <summary>
		///充值完成时间 
		/// </summary> 
		public long rechargeTime { get; set; } 
		/// <summary>
		///支付状态：1.待支付，2.成功 3.银行卡交易中
		/// </summary> 
		public int rechargeStatus { get; set; } 
		/// <summary>
		///备注 
		/// </summary> 
		public string remark { get; set; } 
		/// <summary>
		///操作状态。1.待操作，2.成功 3:交易中
		/// </summary> 
		public int operationStatus { get; set; } 
		/// <summary>
		///图片Id 
		/// </summary> 
		public string imgUrlId { get; set; } 
		/// <summary>
		///打款附言 
		/// </summary> 
		public string paymentNote { get; set; } 
		/// <summary>
		///添加时间 
		/// </summary> 
		public long addTime { get; set; } 

        /// <summary>
        /// Builds the wire form. Numbers that are 0 and strings that are null are left out rather
        /// than written, so the receiver cannot tell 0 from absent. An empty string is not null, so
        /// it is still written. For example, an order with membersId 12 and everything else unset
        /// exports only the tag under "C" and 12 under "o".
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jaldeViaJSONObject = new DorvaLiaJObject();
            // The class tag is written first and without any condition. load rejects any object
            // whose "C" value differs, so this string must match the one load compares against.
            jaldeViaJSONObject.Add("C", "4f");
            if(this.id != 0)
            {
                jaldeViaJSONObject.Add("H", this.id);
            }
            if(this.orderCode != null) 
            {
                jaldeViaJSONObject.Add("A", this.orderCode);
            }
            if(this.membersId != 0)
            {
                jaldeViaJSONObject.Add("o", this.membersId);
            }
            if(this.expenditureMoney != 0) 
            {
                jaldeViaJSONObject.Add("b", this.expenditureMoney);
            }
            if(this.rechargeWay != 0)
            {
                jaldeViaJSONObject.Add("s", this.rechargeWay);
            }
            if(this.rechargeTime != 0) 
            {
                jaldeViaJSONObject.Add("8", this.rechargeTime);
            }
            if(this.rechargeStatus != 0)
            {
                jaldeViaJSONObject.Add("T", this.rechargeStatus);
            }
            if(this.remark != null) 
            {
                jaldeViaJSONObject.Add("M", this.remark);
            }
            if(this.operationStatus != 0)
            {
                jaldeViaJSONObject.Add("3", this.operationStatus);
            }
            if(this.imgUrlId != null) 
            {
                jaldeViaJSONObject.Add("2", this.imgUrlId);
            }
            if(this.paymentNote != null) 
            {
                jaldeViaJSONObject.Add("E", this.paymentNote);
            }
            if(this.addTime != 0) 
            {
                jaldeViaJSONObject.Add("K", this.addTime);
            }
            return jaldeViaJSONObject;
        }

        /// <summary>
        /// Fills this object from a wire object and reports success. It returns false when "C" is
        /// missing or holds another class's tag, and when any read inside the try throws. Absent
        /// keys leave the matching property untouched, so loading into a reused object mixes old
        /// and new values. Properties are assigned in the order below, so a throw partway through
        /// leaves the earlier ones set even though false is returned.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {

            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try { 
                // The tag is checked inside the try, so a "C" value that throws when read as a
                // string ends in false rather than in an exception for the caller.
                if (!jSONObject.get("C").asString().Equals("4f")) { return false; }
                if (jSONObject.isHasKey("H"))
                {
                    this.id = (jSONObject.get("H").asInt());
                }
                if (jSONObject.isHasKey("A"))
                {
                    this.orderCode = (jSONObject.get("A").asString());
                }
                if (jSONObject.isHasKey("o"))
                {
                    this.membersId = (jSONObject.get("o").asInt());
                }
                if (jSONObject.isHasKey("b"))
                {
                    // The money amount is read with asLong to match its long property. The int
                    // fields are read with asInt.
                    this.expenditureMoney = (jSONObject.get("b").asLong());
                }
                if (jSONObject.isHasKey("s"))
                {
                    this.rechargeWay = (jSONObject.get("s").asInt());
                }
                if (jSONObject.isHasKey("8"))
                {
                    this.rechargeTime = (jSONObject.get("8").asLong());
                }
                if (jSONObject.isHasKey("T"))
                {
                    this.rechargeStatus = (jSONObject.get("T").asInt());
                }
                if (jSONObject.isHasKey("M"))
                {
                    this.remark = (jSONObject.get("M").asString());
                }
                if (jSONObject.isHasKey("3"))
                {
                    this.operationStatus = (jSONObject.get("3").asInt());
                }
                if (jSONObject.isHasKey("2"))
                {
                    this.imgUrlId = (jSONObject.get("2").asString());
                }
                if (jSONObject.isHasKey("E"))
                {
                    this.paymentNote = (jSONObject.get("E").asString());
                }
                if (jSONObject.isHasKey("K"))
                {
                    this.addTime = (jSONObject.get("K").asLong());
                }
                return true;
            }
            catch (Exception) { }
            // Reached only when something in the try threw; the exception is discarded.
            return false;
        }


        /// <summary>
        /// Builds a readable dump with the same skip rules as exportJSONObject. It is keyed by
        /// property names and tagged with the full class name under "class". The dump has no "C"
        /// key, so load would reject it.
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject z = new DorvaLiaJObject();

            z.Add("class", "_protocol.pojo.SmallMoneyOrder");

            if (this.id != 0)
            {
                z.Add("id", this.id);
            }
            if (this.orderCode != null)
            {
                z.Add("orderCode", this.orderCode);
            }
            if (this.membersId != 0)
            {
                z.Add("membersId", this.membersId);
            }
            if (this.expenditureMoney != 0)
            {
                z.Add("expenditureMoney", this.expenditureMoney);
            }
            if (this.rechargeWay != 0)
            {
                z.Add("rechargeWay", this.rechargeWay);
            }
            if (this.rechargeTime != 0)
            {
                z.Add("rechargeTime", this.rechargeTime);
            }
            if (this.rechargeStatus != 0)
            {
                z.Add("rechargeStatus", this.rechargeStatus);
            }
            if (this.remark != null)
            {
                z.Add("remark", this.remark);
            }
            if (this.operationStatus != 0)
            {
                z.Add("operationStatus", this.operationStatus);
            }
            if (this.imgUrlId != null)
            {
                z.Add("imgUrlId", this.imgUrlId);
            }
            if (this.paymentNote != null)
            {
                z.Add("paymentNote", this.paymentNote);
            }
            if (this.addTime != 0)
            {
                z.Add("addTime", this.addTime);
            }
            return z.ToString();
        }

    }
}
