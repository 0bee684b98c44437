/*
 * Moves a subscription order together with its nested CatLevel between the socket ends as a
 * compact JSON object tagged "2u". Its plain fields match SubscribeOrder's but use their own
 * one-character keys. The CatLevel travels as a whole nested object under "E"; it is produced by
 * CatLevel.exportJSONObject and read back through CatLevel.load. Loading therefore depends on
 * CatLevel accepting its own part: if CatLevel.load fails, this load fails too. ToString nests
 * CatLevel's own dump text in the same way for reading.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;

namespace _protocol.pojo
{
    /// <summary>
    ///订阅单Vo 
    ///表名 SubscribeOrderVo
    /// </summary>
    public class SubscribeOrderVo : JsonProtocol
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
		///猫级 
		/// </summary> 
		public CatLevel catLevel { get; set; } 
		/// <summary>
		/// A value of 0 means unset here as well. id travels under "S", not the "L" that
		/// SubscribeOrder uses.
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
        /// Builds the wire form, leaving out numbers that are 0, strings that are null and a null
        /// catLevel. A non-null catLevel is exported first and added as a nested object, so its
        /// content follows CatLevel's own exporter and keys. As in SubscribeOrder, a status equal
        /// to STATUS_SUCCESS (0) is not written.
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jaldeViaJSONObject = new DorvaLiaJObject();
            jaldeViaJSONObject.Add("C", "2u");
            if(this.catLevel != null) 
            {
                jaldeViaJSONObject.Add("E", this.catLevel.exportJSONObject());
            }
            if(this.id != 0)
            {
                jaldeViaJSONObject.Add("S", this.id);
            }
            if(this.levelId != 0)
            {
                jaldeViaJSONObject.Add("a", this.levelId);
            }
            if(this.orderCode != null) 
            {
                jaldeViaJSONObject.Add("y", this.orderCode);
            }
            if(this.subscribeTime != 0) 
            {
                jaldeViaJSONObject.Add("2", this.subscribeTime);
            }
            if(this.memberId != 0)
            {
                jaldeViaJSONObject.Add("W", this.memberId);
            }
            if(this.sortName != null) 
            {
                jaldeViaJSONObject.Add("M", this.sortName);
            }
            if(this.gradeName != null) 
            {
                jaldeViaJSONObject.Add("7", this.gradeName);
            }
            if(this.subscribeSmallMoney != 0)
            {
                jaldeViaJSONObject.Add("0", this.subscribeSmallMoney);
            }
            if(this.priceLow != 0) 
            {
                jaldeViaJSONObject.Add("5", this.priceLow);
            }
            if(this.priceHigh != 0) 
            {
                jaldeViaJSONObject.Add("A", this.priceHigh);
            }
            if(this.yieldDay != 0)
            {
                jaldeViaJSONObject.Add("U", this.yieldDay);
            }
            if(this.yieldRate != 0) 
            {
                jaldeViaJSONObject.Add("w", this.yieldRate);
            }
            if(this.status != 0)
            {
                jaldeViaJSONObject.Add("V", this.status);
            }
            return jaldeViaJSONObject;
        }

        /// <summary>
        /// Fills this object from a wire object. It returns false when the "C" tag is missing or
        /// different, when CatLevel.load rejects the "E" part, or when any read inside the try
        /// throws. Absent keys leave properties unchanged, and properties assigned before a throw
        /// stay changed.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {

            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try { 
                if (!jSONObject.get("C").asString().Equals("2u")) { return false; }
                // The nested part is checked before any plain field, so a rejected "E" returns
                // false before any plain property is touched.
                if (jSONObject.isHasKey("E"))
                {
                    DorvaLiaJObject joE = jSONObject.get("E").asDorvaLiaJObject();
                    // A fresh CatLevel is loaded and stored only when its load succeeds, so a
                    // rejected "E" leaves the catLevel property as it was.
                    CatLevel tipE = new CatLevel();
                    if (tipE.load(joE))
                    {
                        this.catLevel = tipE;
                    }
                    else{ return false; }
                }
                if (jSONObject.isHasKey("S"))
                {
                    this.id = (jSONObject.get("S").asInt());
                }
                if (jSONObject.isHasKey("a"))
                {
                    this.levelId = (jSONObject.get("a").asInt());
                }
                if (jSONObject.isHasKey("y"))
                {
                    this.orderCode = (jSONObject.get("y").asString());
                }
                if (jSONObject.isHasKey("2"))
                {
                    this.subscribeTime = (jSONObject.get("2").asLong());
                }
                if (jSONObject.isHasKey("W"))
                {
                    this.memberId = (jSONObject.get("W").asInt());
                }
                if (jSONObject.isHasKey("M"))
                {
                    this.sortName = (jSONObject.get("M").asString());
                }
                if (jSONObject.isHasKey("7"))
                {
                    this.gradeName = (jSONObject.get("7").asString());
                }
                if (jSONObject.isHasKey("0"))
                {
                    this.subscribeSmallMoney = (jSONObject.get("0").asInt());
                }
                if (jSONObject.isHasKey("5"))
                {
                    this.priceLow = (jSONObject.get("5").asLong());
                }
                if (jSONObject.isHasKey("A"))
                {
                    this.priceHigh = (jSONObject.get("A").asLong());
                }
                if (jSONObject.isHasKey("U"))
                {
                    this.yieldDay = (jSONObject.get("U").asInt());
                }
                if (jSONObject.isHasKey("w"))
                {
                    this.yieldRate = (jSONObject.get("w").asLong());
                }
                if (jSONObject.isHasKey("V"))
                {
                    this.status = (jSONObject.get("V").asInt());
                }
                return true;
            }
            catch (Exception) { }
            // Reached only after an exception inside the try; the exception is discarded.
            return false;
        }


        /// <summary>
        /// Readable dump. CatLevel's own dump text is passed to the DorvaLiaJObject constructor and
        /// nested under "catLevel".
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject z = new DorvaLiaJObject();

            z.Add("class", "_protocol.pojo.SubscribeOrderVo");

            // A null catLevel is left out of the dump, matching the export rule.
            if (this.catLevel != null)
            {
                z.Add("catLevel", new DorvaLiaJObject( this.catLevel.ToString()));
            }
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
