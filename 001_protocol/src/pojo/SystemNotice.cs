/*
 * Carries one system notice between the socket ends as a compact JSON object tagged "6M" under
 * "C". exportJSONObject writes each set field under a one-character key. load checks the tag and
 * then copies back whichever keys are present. ToString dumps the same fields under their property
 * names. No values are named for Type, sendMode or sendState, so they move as bare ints.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;

namespace _protocol.pojo
{
    /// <summary>
    ///系统通知 
    ///表名 SystemNotice
    /// </summary>
    public class SystemNotice : JsonProtocol
    {

		/// <summary>
		/// Stored as a long. A value of 0 counts as unset, so a notice with no send time carries no
		/// "1" key.
		/// </summary>
		public long sendTime { get; set; } 
		/// <summary>
		///添加时间 
		/// </summary> 
		public long addTime { get; set; } 
		/// <summary>
		///公告标题 
		/// </summary> 
		public string noticeTitle { get; set; } 
		/// <summary>
		///公告内容 
		/// </summary> 
		public string noticeContent { get; set; } 
		/// <summary>
		///接收人 
		/// </summary> 
		public string receivePerson { get; set; } 
		/// <summary>
		///发送人 
		/// </summary> 
		public string sendPerson { get; set; } 
		/// <summary>
		///通知类型 
		/// </summary> 
		public int Type { get; set; } 
		/// <summary>
		///发送机制 
		/// </summary> 
		public int sendMode { get; set; } 
		/// <summary>
		///是否已发送 
		/// </summary> 
		public int sendState { get; set; } 
		/// <summary>
		/// Declared last and exported last, under "6"; as with every number here, 0 means unset.
		/// </summary>
		public int id { get; set; } 

        /// <summary>
        /// Builds the wire form, skipping numbers that are 0 and strings that are null. An empty
        /// title or content is still sent, because only null is checked. For example, a notice with
        /// title "Hi", Type 3 and nothing else set exports only "C", "N" and "P".
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jaldeViaJSONObject = new DorvaLiaJObject();
            jaldeViaJSONObject.Add("C", "6M");
            if(this.sendTime != 0) 
            {
                jaldeViaJSONObject.Add("1", this.sendTime);
            }
            if(this.addTime != 0) 
            {
                jaldeViaJSONObject.Add("H", this.addTime);
            }
            if(this.noticeTitle != null) 
            {
                jaldeViaJSONObject.Add("N", this.noticeTitle);
            }
            if(this.noticeContent != null) 
            {
                jaldeViaJSONObject.Add("R", this.noticeContent);
            }
            if(this.receivePerson != null) 
            {
                jaldeViaJSONObject.Add("f", this.receivePerson);
            }
            if(this.sendPerson != null) 
            {
                jaldeViaJSONObject.Add("S", this.sendPerson);
            }
            // The property is named Type with a capital T. Its wire key is "P" and its dump key is
            // "Type".
            if(this.Type != 0)
            {
                jaldeViaJSONObject.Add("P", this.Type);
            }
            if(this.sendMode != 0)
            {
                jaldeViaJSONObject.Add("E", this.sendMode);
            }
            if(this.sendState != 0)
            {
                jaldeViaJSONObject.Add("m", this.sendState);
            }
            if(this.id != 0)
            {
                jaldeViaJSONObject.Add("6", this.id);
            }
            return jaldeViaJSONObject;
        }

        /// <summary>
        /// Fills this object from a wire object. It returns false when the "C" tag is missing or
        /// different, or on any exception in the try. Absent keys leave their properties alone, and
        /// properties set before an exception stay set.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {

            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try { 
                // The tag is checked inside the try, so an unreadable tag gives false instead of
                // throwing to the caller.
                if (!jSONObject.get("C").asString().Equals("6M")) { return false; }
                if (jSONObject.isHasKey("1"))
                {
                    this.sendTime = (jSONObject.get("1").asLong());
                }
                if (jSONObject.isHasKey("H"))
                {
                    this.addTime = (jSONObject.get("H").asLong());
                }
                if (jSONObject.isHasKey("N"))
                {
                    this.noticeTitle = (jSONObject.get("N").asString());
                }
                if (jSONObject.isHasKey("R"))
                {
                    this.noticeContent = (jSONObject.get("R").asString());
                }
                if (jSONObject.isHasKey("f"))
                {
                    this.receivePerson = (jSONObject.get("f").asString());
                }
                if (jSONObject.isHasKey("S"))
                {
                    this.sendPerson = (jSONObject.get("S").asString());
                }
                if (jSONObject.isHasKey("P"))
                {
                    this.Type = (jSONObject.get("P").asInt());
                }
                if (jSONObject.isHasKey("E"))
                {
                    this.sendMode = (jSONObject.get("E").asInt());
                }
                if (jSONObject.isHasKey("m"))
                {
                    this.sendState = (jSONObject.get("m").asInt());
                }
                if (jSONObject.isHasKey("6"))
                {
                    this.id = (jSONObject.get("6").asInt());
                }
                return true;
            }
            catch (Exception) { }
            return false;
        }


        /// <summary>
        /// Log dump keyed by property names plus a "class" entry, using the export's skip rules. It
        /// has no "C" key, so load rejects it.
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject z = new DorvaLiaJObject();

            z.Add("class", "_protocol.pojo.SystemNotice");

            if (this.sendTime != 0)
            {
                z.Add("sendTime", this.sendTime);
            }
            if (this.addTime != 0)
            {
                z.Add("addTime", this.addTime);
            }
            if (this.noticeTitle != null)
            {
                z.Add("noticeTitle", this.noticeTitle);
            }
            if (this.noticeContent != null)
            {
                z.Add("noticeContent", this.noticeContent);
            }
            if (this.receivePerson != null)
            {
                z.Add("receivePerson", this.receivePerson);
            }
            if (this.sendPerson != null)
            {
                z.Add("sendPerson", this.sendPerson);
            }
            if (this.Type != 0)
            {
                z.Add("Type", this.Type);
            }
            if (this.sendMode != 0)
            {
                z.Add("sendMode", this.sendMode);
            }
            if (this.sendState != 0)
            {
                z.Add("sendState", this.sendState);
            }
            if (this.id != 0)
            {
                z.Add("id", this.id);
            }
            return z.ToString();
        }

    }
}
