/*
 * Carries a trade setting, made of an id and a long time value, as a JSON object tagged "5U", with
 * "T" for id and "f" for tradeLonget. ToString dumps the same two fields by name.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;

namespace _protocol.pojo
{
    /// <summary>
    ///交易状态设置
    ///表名 TradeSetting
    /// </summary>
    public class TradeSetting : JsonProtocol
    {

		public int id { get; set; } 
		/// <summary>
		///交易结算时间 
		/// </summary> 
		public long tradeLonget { get; set; } 

        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jaldeViaJSONObject = new DorvaLiaJObject();
            jaldeViaJSONObject.Add("C", "5U");
            if(this.id != 0)
            {
                jaldeViaJSONObject.Add("T", this.id);
            }
            // A value of 0 counts as unset, so a setting whose time is 0 exports only the tag and,
            // if id is set, "T".
            if(this.tradeLonget != 0)
            {
                jaldeViaJSONObject.Add("f", this.tradeLonget);
            }
            return jaldeViaJSONObject;
        }

        /// <summary>
        /// Returns false when the tag is missing or different, or on any exception in the try. A
        /// missing "f" leaves tradeLonget unchanged.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {

            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try { 
                if (!jSONObject.get("C").asString().Equals("5U")) { return false; }
                if (jSONObject.isHasKey("T"))
                {
                    this.id = (jSONObject.get("T").asInt());
                }
                if (jSONObject.isHasKey("f"))
                {
                    this.tradeLonget = (jSONObject.get("f").asLong());
                }
                return true;
            }
            catch (Exception) { }
            return false;
        }


        public override string ToString()
        {
            DorvaLiaJObject z = new DorvaLiaJObject();

            z.Add("class", "_protocol.pojo.TradeSetting");

            if (this.id != 0)
            {
                z.Add("id", this.id);
            }
            if (this.tradeLonget != 0)
            {
                z.Add("tradeLonget", this.tradeLonget);
            }
            return z.ToString();
        }

    }
}
