/*
 * Carries one user record between the socket ends as a compact JSON object tagged "2k", with each
 * field under a one-character key. ToString dumps the same fields by property name. load accepts
 * only objects carrying that tag and copies whichever keys are present. The two time fields are
 * strings here, so they follow the null rule rather than the zero rule.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;

namespace _protocol.pojo
{
    /// <summary>
    ///用户
    ///表名 User
    /// </summary>
    public class User : JsonProtocol
    {

		/// <summary>
		///帐号
		/// </summary> 
		public string account { get; set; } 
		/// <summary>
		///昵称
		/// </summary> 
		public string nickName { get; set; } 
		/// <summary>
		///创建时间
		/// </summary> 
		public string createTime { get; set; } 
		/// <summary>
		///最后一次登录时间
		/// </summary> 
		public string lastLoginTime { get; set; } 
		/// <summary>
		///ID
		/// </summary> 
		public int id { get; set; } 
		/// <summary>
		///请求Id
		/// </summary> 
		public string requestId { get; set; } 

        /// <summary>
        /// Builds the wire form. Null strings and an id of 0 are left out, while empty strings are
        /// kept. For example, a user with account set and id 0 exports only "C" and "A", so the
        /// receiver sees no id at all.
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jaldeViaJSONObject = new DorvaLiaJObject();
            jaldeViaJSONObject.Add("C", "2k");
            if(this.account != null) 
            {
                jaldeViaJSONObject.Add("A", this.account);
            }
            if(this.nickName != null) 
            {
                jaldeViaJSONObject.Add("d", this.nickName);
            }
            // createTime is a string, so it is passed through as it is and is not checked for a
            // zero time.
            if(this.createTime != null) 
            {
                jaldeViaJSONObject.Add("0", this.createTime);
            }
            if(this.lastLoginTime != null) 
            {
                jaldeViaJSONObject.Add("q", this.lastLoginTime);
            }
            if(this.id != 0)
            {
                jaldeViaJSONObject.Add("x", this.id);
            }
            if(this.requestId != null) 
            {
                jaldeViaJSONObject.Add("s", this.requestId);
            }
            return jaldeViaJSONObject;
        }

        /// <summary>
        /// Returns false when the "C" tag is missing or different, or on any exception in the try.
        /// Present keys overwrite, absent keys leave the old value, and fields set before an
        /// exception remain set.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {

            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try { 
                if (!jSONObject.get("C").asString().Equals("2k")) { return false; }
                if (jSONObject.isHasKey("A"))
                {
                    this.account = (jSONObject.get("A").asString());
                }
                if (jSONObject.isHasKey("d"))
                {
                    this.nickName = (jSONObject.get("d").asString());
                }
                if (jSONObject.isHasKey("0"))
                {
                    this.createTime = (jSONObject.get("0").asString());
                }
                if (jSONObject.isHasKey("q"))
                {
                    this.lastLoginTime = (jSONObject.get("q").asString());
                }
                if (jSONObject.isHasKey("x"))
                {
                    this.id = (jSONObject.get("x").asInt());
                }
                if (jSONObject.isHasKey("s"))
                {
                    this.requestId = (jSONObject.get("s").asString());
                }
                return true;
            }
            catch (Exception) { }
            return false;
        }


        /// <summary>
        /// Log dump keyed by property names with a "class" entry. It has no "C" key, so load does
        /// not accept it.
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject z = new DorvaLiaJObject();

            z.Add("class", "_protocol.pojo.User");

            if (this.account != null)
            {
                z.Add("account", this.account);
            }
            if (this.nickName != null)
            {
                z.Add("nickName", this.nickName);
            }
            if (this.createTime != null)
            {
                z.Add("createTime", this.createTime);
            }
            if (this.lastLoginTime != null)
            {
                z.Add("lastLoginTime", this.lastLoginTime);
            }
            if (this.id != 0)
            {
                z.Add("id", this.id);
            }
            if (this.requestId != null)
            {
                z.Add("requestId", this.requestId);
            }
            return z.ToString();
        }

    }
}
