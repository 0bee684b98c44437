/*
 * Carries one work order and its reply between the socket ends as a compact JSON object tagged
 * "6L". exportJSONObject writes each set field under a one-character key. load checks the tag and
 * then copies back whichever keys are present. ToString dumps the same fields under their property
 * names. imgUrlId is an int here, so it follows the zero rule, while the string imgUrlId of
 * SmallMoneyOrder follows the null rule.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;

namespace _protocol.pojo
{
    /// <summary>
    ///工单卜单 
    ///表名 WorkOrder
    /// </summary>
    public class WorkOrder : JsonProtocol
    {

		/// <summary>
		/// A value of 0 counts as unset; id travels under "N".
		/// </summary>
		public int id { get; set; } 
		/// <summary>
		///接收时间 
		/// </summary> 
		public long receiveTime { get; set; } 
		/// <summary>
		///发送工单会员的Id 
		/// </summary> 
		public int sendMemberId { get; set; } 
		/// <summary>
		///工单标题 
		/// </summary> 
		public string workOrderTitle { get; set; } 
		/// <summary>
		///工单内容 
		/// </summary> 
		public string workOrderContent { get; set; } 
		/// <summary>
		///图片地址 
		/// </summary> 
		public int imgUrlId { get; set; } 
		/// <summary>
		///回复详情 
		/// </summary> 
		public string liveChatReply { get; set; } 
		/// <summary>
		///回复人 
		/// </summary> 
		public int replyPerson { get; set; } 
		/// <summary>
		///回复时间 
		/// </summary> 
		public long replyTime { get; set; } 
		/// <summary>
		///回复状态 
		/// </summary> 
		public int replyState { get; set; } 

        /// <summary>
        /// Builds the wire form, leaving out numbers that are 0 and strings that are null. A work
        /// order with no reply yet, where replyPerson, replyTime and replyState are 0 and
        /// liveChatReply is null, carries no "t", "O", "4" or "7" key.
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jaldeViaJSONObject = new DorvaLiaJObject();
            jaldeViaJSONObject.Add("C", "6L");
            if(this.id != 0)
            {
                jaldeViaJSONObject.Add("N", this.id);
            }
            if(this.receiveTime != 0) 
            {
                jaldeViaJSONObject.Add("W", this.receiveTime);
            }
            if(this.sendMemberId != 0)
            {
                jaldeViaJSONObject.Add("k", this.sendMemberId);
            }
            if(this.workOrderTitle != null) 
            {
                jaldeViaJSONObject.Add("w", this.workOrderTitle);
            }
            if(this.workOrderContent != null) 
            {
                jaldeViaJSONObject.Add("a", this.workOrderContent);
            }
            // imgUrlId is an int, so a value of 0 is dropped, and the value is read back with
            // asInt.
            if(this.imgUrlId != 0)
            {
                jaldeViaJSONObject.Add("g", this.imgUrlId);
            }
            if(this.liveChatReply != null) 
            {
                jaldeViaJSONObject.Add("t", this.liveChatReply);
            }
            if(this.replyPerson != 0)
            {
                jaldeViaJSONObject.Add("O", this.replyPerson);
            }
            if(this.replyTime != 0) 
            {
                jaldeViaJSONObject.Add("4", this.replyTime);
            }
            if(this.replyState != 0)
            {
                jaldeViaJSONObject.Add("7", this.replyState);
            }
            return jaldeViaJSONObject;
        }

        /// <summary>
        /// Fills this object from a wire object. It returns false when the "C" tag is missing or
        /// different, or when any read in the try throws, keeping whatever was assigned before the
        /// throw. Absent keys leave their properties untouched.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {

            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try { 
                // The tag is checked inside the try, so a tag that cannot be read as a string ends
                // in false.
                if (!jSONObject.get("C").asString().Equals("6L")) { return false; }
                if (jSONObject.isHasKey("N"))
                {
                    this.id = (jSONObject.get("N").asInt());
                }
                if (jSONObject.isHasKey("W"))
                {
                    this.receiveTime = (jSONObject.get("W").asLong());
                }
                if (jSONObject.isHasKey("k"))
                {
                    this.sendMemberId = (jSONObject.get("k").asInt());
                }
                if (jSONObject.isHasKey("w"))
                {
                    this.workOrderTitle = (jSONObject.get("w").asString());
                }
                if (jSONObject.isHasKey("a"))
                {
                    this.workOrderContent = (jSONObject.get("a").asString());
                }
                if (jSONObject.isHasKey("g"))
                {
                    this.imgUrlId = (jSONObject.get("g").asInt());
                }
                if (jSONObject.isHasKey("t"))
                {
                    this.liveChatReply = (jSONObject.get("t").asString());
                }
                if (jSONObject.isHasKey("O"))
                {
                    this.replyPerson = (jSONObject.get("O").asInt());
                }
                if (jSONObject.isHasKey("4"))
                {
                    this.replyTime = (jSONObject.get("4").asLong());
                }
                if (jSONObject.isHasKey("7"))
                {
                    this.replyState = (jSONObject.get("7").asInt());
                }
                return true;
            }
            catch (Exception) { }
            return false;
        }


        /// <summary>
        /// Log dump keyed by property names plus "class", using the export's skip rules. It has no
        /// "C" key, so load rejects it.
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject z = new DorvaLiaJObject();

            z.Add("class", "_protocol.pojo.WorkOrder");

            if (this.id != 0)
            {
                z.Add("id", this.id);
            }
            if (this.receiveTime != 0)
            {
                z.Add("receiveTime", this.receiveTime);
            }
            if (this.sendMemberId != 0)
            {
                z.Add("sendMemberId", this.sendMemberId);
            }
            if (this.workOrderTitle != null)
            {
                z.Add("workOrderTitle", this.workOrderTitle);
            }
            if (this.workOrderContent != null)
            {
                z.Add("workOrderContent", this.workOrderContent);
            }
            if (this.imgUrlId != 0)
            {
                z.Add("imgUrlId", this.imgUrlId);
            }
            if (this.liveChatReply != null)
            {
                z.Add("liveChatReply", this.liveChatReply);
            }
            if (this.replyPerson != 0)
            {
                z.Add("replyPerson", this.replyPerson);
            }
            if (this.replyTime != 0)
            {
                z.Add("replyTime", this.replyTime);
            }
            if (this.replyState != 0)
            {
                z.Add("replyState", this.replyState);
            }
            return z.ToString();
        }

    }
}
