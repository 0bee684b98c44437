/*
 * Converts a profit entry of a nickname, a breed string and two long values to and from a
 * DorvaLiaJObject tagged "5x", and renders it as JSON text with readable names. Null strings and
 * zero numbers are left out of the exported object. Load keeps the current value of any property
 * whose key is absent.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.pojo
{
    public class Profit : JsonProtocol
    {
		public string nickName { get; set; }
		public string catBreed { get; set; }
		public long profit { get; set; }
		public long time { get; set; }
		
		
		public DorvaLiaJObject exportJSONObject() {
			DorvaLiaJObject json = new DorvaLiaJObject();
			json.Add("C", "5x");
			if (this.nickName != null) {
				json.Add("n", this.nickName);
			}
			if (this.catBreed != null) {
				json.Add("l", this.catBreed);
			}
			// The check is != 0, so negative profits are exported, but a profit of exactly 0 is
			// dropped and reads back as whatever the target object held.
			if (this.profit != 0) {
				json.Add("H", this.profit);
			}
			if (this.time != 0) {
				json.Add("p", this.time);
			}
			return json;
		}
		
		/// <summary>
		/// Returns false on a missing or mismatched tag, or on any thrown conversion. profit and
		/// time go through asLong to fit their long properties.
		/// </summary>
		public bool load(DorvaLiaJObject jSONObject) {
			if (!jSONObject.isHasKey("C")) {
				return false;
			}
			try {
				if (!(jSONObject.get("C").asString().Equals("5x"))) {
					return false;
				}
				if (jSONObject.isHasKey("n")) {
					this.nickName = jSONObject.get("n").asString();
				}
				if (jSONObject.isHasKey("l")) {
					this.catBreed = jSONObject.get("l").asString();
				}
				if (jSONObject.isHasKey("H")) {
					this.profit = jSONObject.get("H").asLong();
				}
				if (jSONObject.isHasKey("p")) {
					this.time = jSONObject.get("p").asLong();
				}
				return true;
			} catch (global::System.Exception) {
			}
			return false;
		}
		
		/// <summary>
		/// Adds a "class" entry, then the same non-null and non-zero properties under their own
		/// names.
		/// </summary>
		public override string ToString() {
			DorvaLiaJObject json = new DorvaLiaJObject();
			json.Add("class", "_protocol.pojo.Profit");
			if (this.nickName != null) {
				json.Add("nickName", this.nickName);
			}
			if (this.catBreed != null) {
				json.Add("catBreed", this.catBreed);
			}
			if (this.profit != 0) {
				json.Add("profit", this.profit);
			}
			if (this.time != 0) {
				json.Add("time", this.time);
			}
            return json.ToString();
		}
	}
}
