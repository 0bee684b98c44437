/*
 * Converts a prompt record to and from a DorvaLiaJObject tagged "5A" with one-character keys, and
 * renders it as JSON text with readable names. Export skips null strings and zero numbers. Load
 * reads the same keys back and leaves any property whose key is absent unchanged. The numeric
 * properties are ints except updateTime and addTime, which are longs read with asLong.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.pojo
{
    public class Prompt : JsonProtocol
    {
		/// <summary>
		/// All four codes are non-zero, so a property holding any of them is exported; a property
		/// left at 0 is not.
		/// </summary>
		public static readonly int NOT_ACTIVETED_PROMPT = 1;
		public static readonly int RECHARGE_PROMPT = 2;
		public static readonly int RECHARGE_MONEY = 3;
		public static readonly int SERVICE_CENTER_PROMPT = 4;

		public string title { get; set; }
		public int id { get; set; }
		public int rank { get; set; }
		public string content { get; set; }
		public long updateTime { get; set; }
		public long addTime { get; set; }
		public int belong { get; set; }
		public string imgUrlId { get; set; }
		
		
		/// <summary>
		/// Writes the tag first, then each set property. For example, title "a" with rank 3 yields
		/// the keys "C", "b" and "A".
		/// </summary>
		public DorvaLiaJObject exportJSONObject() {
			DorvaLiaJObject json = new DorvaLiaJObject();
			json.Add("C", "5A");
			if (this.title != null) {
				json.Add("b", this.title);
			}
			if (this.id != 0) {
				json.Add("J", this.id);
			}
			if (this.rank != 0) {
				json.Add("A", this.rank);
			}
			if (this.content != null) {
				json.Add("X", this.content);
			}
			if (this.updateTime != 0) {
				json.Add("7", this.updateTime);
			}
			if (this.addTime != 0) {
				json.Add("L", this.addTime);
			}
			if (this.belong != 0) {
				json.Add("5", this.belong);
			}
			if (this.imgUrlId != null) {
				json.Add("d", this.imgUrlId);
			}
			return json;
		}
		
		/// <summary>
		/// The tag must be exactly "5A". PromptVo carries the same fields under tag "79" with
		/// different letters, so a PromptVo wire object fails this check and returns false.
		/// </summary>
		public bool load(DorvaLiaJObject jSONObject) {
			if (!jSONObject.isHasKey("C")) {
				return false;
			}
			try {
				if (!(jSONObject.get("C").asString().Equals("5A"))) {
					return false;
				}
				if (jSONObject.isHasKey("b")) {
					this.title = jSONObject.get("b").asString();
				}
				if (jSONObject.isHasKey("J")) {
					this.id = jSONObject.get("J").asInt();
				}
				if (jSONObject.isHasKey("A")) {
					this.rank = jSONObject.get("A").asInt();
				}
				if (jSONObject.isHasKey("X")) {
					this.content = jSONObject.get("X").asString();
				}
				if (jSONObject.isHasKey("7")) {
					this.updateTime = jSONObject.get("7").asLong();
				}
				if (jSONObject.isHasKey("L")) {
					this.addTime = jSONObject.get("L").asLong();
				}
				if (jSONObject.isHasKey("5")) {
					this.belong = jSONObject.get("5").asInt();
				}
				if (jSONObject.isHasKey("d")) {
					this.imgUrlId = jSONObject.get("d").asString();
				}
				// Reaching here means no conversion threw. A throw skips to the catch and the
				// false below, with earlier properties already overwritten.
				return true;
			} catch (global::System.Exception) {
			}
			return false;
		}
		
		/// <summary>
		/// Uses the readable property names plus a "class" entry holding the full type name.
		/// </summary>
		public override string ToString() {
			DorvaLiaJObject json = new DorvaLiaJObject();
			json.Add("class", "_protocol.pojo.Prompt");
			if (this.title != null) {
				json.Add("title", this.title);
			}
			if (this.id != 0) {
				json.Add("id", this.id);
			}
			if (this.rank != 0) {
				json.Add("rank", this.rank);
			}
			if (this.content != null) {
				json.Add("content", this.content);
			}
			if (this.updateTime != 0) {
				json.Add("updateTime", this.updateTime);
			}
			if (this.addTime != 0) {
				json.Add("addTime", this.addTime);
			}
			if (this.belong != 0) {
				json.Add("belong", this.belong);
			}
			if (this.imgUrlId != null) {
				json.Add("imgUrlId", this.imgUrlId);
			}
            return json.ToString();
		}
	}
}
