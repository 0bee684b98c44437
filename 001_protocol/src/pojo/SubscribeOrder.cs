/*
 * Moves one subscription order between the socket ends as a compact JSON object tagged "2v" under
 * "C", with each field under its own one-character key. exportJSONObject and load share that key
 * table, and ToString dumps the same fields under their property names. The keys belong to this
 * class only: id travels as "L" here but as "S" in SubscribeOrderVo, and the class tags also
 * differ, so neither class loads the other's objects. The status constants name the values of
 * status, but the methods treat it as a plain int.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;

namespace _protocol.pojo
{
    /// <summary>
    ///订阅单 
    ///表名 SubscribeOrder
    /// </summary>
    public class SubscribeOrder : JsonProtocol
    {

		/// <summary>
		///处理状态，0成功，1失败，2处理中
		/// </summary> 
		public static readonly int STATUS_SUCCESS = 0; 
		/// <summary>
		///处理状态，0成功，1失败，2处理中
		/// </summary> 
		public static readonly int STATUS_ERROR = 1;
		/// <summary>
		///处理状态，0成功，1失败，2处理中
		/// </summary> 
		public static readonly int STATUS_ING = 2;

		/// <summary>
		/// A value of 0 counts as unset. It is neither exported nor dumped by ToString, and on load
		/// a missing "L" key leaves the current value in place.
		/// </summary>
		public int id { get; set; } 
		/// <summary>
		///体验级Id 
		/// </summary> 
		public int levelId { get; set; } 
		/// <summary>
		///订阅单号 
		/// </summary> 
		public string orderCode { get; set; } 
		/// <summary>
		///订阅时间 
		/// </summary> 
		public long subscribeTime { get; set; } 
		/// <summary>
		///会员Id 
		/// </summary> 
		public int memberId { get; set; } 
		/// <summary>
		///排序 
		/// </summary> 
		public string sortName { get; set; } 
		/// <summary>
		///等级名称 
		/// </summary> 
		public string gradeName { get; set; } 
		/// <summary>
		///预约金额 
		/// </summary> 
		public int subscribeSmallMoney { get; set; } 
		/// <summary>
		///最低价格 
		/// </summary> 
		public long priceLow { get; set; } 
		/// <summary>
		///最高价格 
		/// </summary> 
		public long priceHigh { get; set; } 
		/// <summary>
		///每日开盘天数 
		/// </summary> 
		public int yieldDay { get; set; } 
		/// <summary>
		///每日收益率 
		/// </summary> 
		public long yieldRate { get; set; } 
		/// <summary>
		///处理状态：0 成功 1 失败 2 处理中 
		/// </summary> 
		public int status { get; set; } 

        /// <summary>
        /// Builds the wire form, leaving out every number that is 0 and every string that is null.
        /// Because STATUS_SUCCESS is 0, a successful order is sent with no "1" key at all. A
        /// freshly created object that loads it keeps status 0, which reads as success, while a
        /// reused object keeps its old status. A status of 2 is written as "1": 2.
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jaldeViaJSONObject = new DorvaLiaJObject();
            jaldeViaJSONObject.Add("C", "2v");
            if(this.id != 0)
            {
                jaldeViaJSONObject.Add("L", this.id);
            }
            if(this.levelId != 0)
            {
                jaldeViaJSONObject.Add("M", this.levelId);
            }
            if(this.orderCode != null) 
            {
                jaldeViaJSONObject.Add("q", this.orderCode);
            }
            if(this.subscribeTime != 0) 
            {
                jaldeViaJSONObject.Add("h", this.subscribeTime);
            }
            if(this.memberId != 0)
            {
                jaldeViaJSONObject.Add("2", this.memberId);
            }
            if(this.sortName != null) 
            {
                jaldeViaJSONObject.Add("n", this.sortName);
            }
            if(this.gradeName != null) 
            {
                jaldeViaJSONObject.Add("O", this.gradeName);
            }
            if(this.subscribeSmallMoney != 0)
            {
                jaldeViaJSONObject.Add("a", this.subscribeSmallMoney);
            }
            // priceLow and priceHigh are checked separately, so a range whose low end is 0 is sent
            // with only "z".
            if(this.priceLow != 0) 
            {
                jaldeViaJSONObject.Add("d", this.priceLow);
            }
            if(this.priceHigh != 0) 
            {
                jaldeViaJSONObject.Add("z", this.priceHigh);
            }
            if(this.yieldDay != 0)
            {
                jaldeViaJSONObject.Add("i", this.yieldDay);
            }
            if(this.yieldRate != 0) 
            {
                jaldeViaJSONObject.Add("o", this.yieldRate);
            }
            if(this.status != 0)
            {
                jaldeViaJSONObject.Add("1", this.status);
            }
            return jaldeViaJSONObject;
        }

        /// <summary>
        /// Fills this object from a wire object. It returns false when the "C" tag is missing or
        /// different, or when any read inside the try throws; in that case, properties assigned
        /// before the throw stay changed. Absent keys leave their properties as they were.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {

            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try { 
                // The tag is compared inside the try, so a tag that cannot be read as a string
                // yields false, not an exception.
                if (!jSONObject.get("C").asString().Equals("2v")) { return false; }
                if (jSONObject.isHasKey("L"))
                {
                    this.id = (jSONObject.get("L").asInt());
                }
                if (jSONObject.isHasKey("M"))
                {
                    this.levelId = (jSONObject.get("M").asInt());
                }
                if (jSONObject.isHasKey("q"))
                {
                    this.orderCode = (jSONObject.get("q").asString());
                }
                if (jSONObject.isHasKey("h"))
                {
                    this.subscribeTime = (jSONObject.get("h").asLong());
                }
                if (jSONObject.isHasKey("2"))
                {
                    this.memberId = (jSONObject.get("2").asInt());
                }
                if (jSONObject.isHasKey("n"))
                {
                    this.sortName = (jSONObject.get("n").asString());
                }
                if (jSONObject.isHasKey("O"))
                {
                    this.gradeName = (jSONObject.get("O").asString());
                }
                if (jSONObject.isHasKey("a"))
                {
                    // subscribeSmallMoney is an int, unlike the long price fields, so it is read
                    // with asInt.
                    this.subscribeSmallMoney = (jSONObject.get("a").asInt());
                }
                if (jSONObject.isHasKey("d"))
                {
                    this.priceLow = (jSONObject.get("d").asLong());
                }
                if (jSONObject.isHasKey("z"))
                {
                    this.priceHigh = (jSONObject.get("z").asLong());
                }
                if (jSONObject.isHasKey("i"))
                {
                    this.yieldDay = (jSONObject.get("i").asInt());
                }
                if (jSONObject.isHasKey("o"))
                {
                    this.yieldRate = (jSONObject.get("o").asLong());
                }
                if (jSONObject.isHasKey("1"))
                {
                    this.status = (jSONObject.get("1").asInt());
                }
                return true;
            }
            catch (Exception) { }
            return false;
        }


        /// <summary>
        /// Log dump with the same skip rules as exportJSONObject, so a status of 0 does not appear.
        /// It is keyed by property names plus a "class" entry, and having no "C" key, it is not
        /// accepted by load.
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject z = new DorvaLiaJObject();

            z.Add("class", "_protocol.pojo.SubscribeOrder");

            if (this.id != 0)
            {
                z.Add("id", this.id);
            }
            if (this.levelId != 0)
            {
                z.Add("levelId", this.levelId);
            }
            if (this.orderCode != null)
            {
                z.Add("orderCode", this.orderCode);
            }
            if (this.subscribeTime != 0)
            {
                z.Add("subscribeTime", this.subscribeTime);
            }
            if (this.memberId != 0)
            {
                z.Add("memberId", this.memberId);
            }
            if (this.sortName != null)
            {
                z.Add("sortName", this.sortName);
            }
            if (this.gradeName != null)
            {
                z.Add("gradeName", this.gradeName);
            }
            if (this.subscribeSmallMoney != 0)
            {
                z.Add("subscribeSmallMoney", this.subscribeSmallMoney);
            }
            if (this.priceLow != 0)
            {
                z.Add("priceLow", this.priceLow);
            }
            if (this.priceHigh != 0)
            {
                z.Add("priceHigh", this.priceHigh);
            }
            if (this.yieldDay != 0)
            {
                z.Add("yieldDay", this.yieldDay);
            }
            if (this.yieldRate != 0)
            {
                z.Add("yieldRate", this.yieldRate);
            }
            if (this.status != 0)
            {
                z.Add("status", this.status);
            }
            return z.ToString();
        }

    }
}
