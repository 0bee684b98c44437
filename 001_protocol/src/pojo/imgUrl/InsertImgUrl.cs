/*
 * Carries a request, made of a type code, a text value and a request id, as a JSON object tagged
 * "7X". load reads it back only when that tag matches, and ToString dumps the same fields by name.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;

namespace _protocol.pojo.imgUrl
{
    public class InsertImgUrl : JsonProtocol
    {

		/// <summary>
		///1:图片类型
		/// </summary> 
		public int type { get; set; } 
		/// <summary>
		///txt文本
		/// </summary> 
		public string skey { get; set; } 
		/// <summary>
		///请求Id
		/// </summary> 
		public string requestId { get; set; } 

        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jaldeViaJSONObject = new DorvaLiaJObject();
            jaldeViaJSONObject.Add("C", "7X");
            // A type of 0 is not sent, so only non-zero types, such as 1, reach the receiver.
            if(this.type != 0)
            {
                jaldeViaJSONObject.Add("y", this.type);
            }
            if(this.skey != null) 
            {
                jaldeViaJSONObject.Add("q", this.skey);
            }
            if(this.requestId != null) 
            {
                jaldeViaJSONObject.Add("B", this.requestId);
            }
            return jaldeViaJSONObject;
        }

        /// <summary>
        /// Returns false when the tag is missing or different, or on any exception in the try. If
        /// the "y", "q" or "B" key is absent, type, skey or requestId keeps its current value.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {

            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try { 
                if (!jSONObject.get("C").asString().Equals("7X")) { return false; }
                if (jSONObject.isHasKey("y"))
                {
                    this.type = (jSONObject.get("y").asInt());
                }
                if (jSONObject.isHasKey("q"))
                {
                    this.skey = (jSONObject.get("q").asString());
                }
                if (jSONObject.isHasKey("B"))
                {
                    this.requestId = (jSONObject.get("B").asString());
                }
                return true;
            }
            catch (Exception) { }
            return false;
        }


        public override string ToString()
        {
            DorvaLiaJObject z = new DorvaLiaJObject();

            z.Add("class", "_protocol.pojo.imgUrl.InsertImgUrl");

            if (this.type != 0)
            {
                z.Add("type", this.type);
            }
            if (this.skey != null)
            {
                z.Add("skey", this.skey);
            }
            if (this.requestId != null)
            {
                z.Add("requestId", this.requestId);
            }
            return z.ToString();
        }

    }
}
