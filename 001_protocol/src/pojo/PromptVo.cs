/*
 * Converts a prompt record with two extra strings, webPath and skey, to and from a DorvaLiaJObject
 * tagged "79", and renders it as JSON text with readable names. Its letter-to-field mapping
 * differs from Prompt's: "J" is content here but id in Prompt. Export and load share this class's
 * mapping. Null strings and zero numbers are omitted, and absent keys leave current values in
 * place.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.pojo
{
    public class PromptVo : JsonProtocol
    {
		/// <summary>
		/// The same four non-zero codes as Prompt; being non-zero, each survives export's zero
		/// check.
		/// </summary>
		public static readonly int NOT_ACTIVETED_PROMPT = 1;
		public static readonly int RECHARGE_PROMPT = 2;
		public static readonly int RECHARGE_MONEY = 3;
		public static readonly int SERVICE_CENTER_PROMPT = 4;

		public string webPath { get; set; }
		public string skey { get; set; }
		public string title { get; set; }
		public int id { get; set; }
		public int rank { get; set; }
		public string content { get; set; }
		public long updateTime { get; set; }
		public long addTime { get; set; }
		public int belong { get; set; }
		public string imgUrlId { get; set; }
		
		
		/// <summary>
		/// Writes the tag, then the two extra strings under "1" and "2", then the Prompt-like
		/// fields under their own letters. For example, only skey set yields {"C":"79","2":skey}.
		/// </summary>
		public DorvaLiaJObject exportJSONObject() {
			DorvaLiaJObject json = new DorvaLiaJObject();
			json.Add("C", "79");
			if (this.webPath != null) {
				json.Add("1", this.webPath);
			}
			if (this.skey != null) {
				json.Add("2", this.skey);
			}
			if (this.title != null) {
				json.Add("N", this.title);
			}
			if (this.id != 0) {
				json.Add("p", this.id);
			}
			if (this.rank != 0) {
				json.Add("K", this.rank);
			}
			if (this.content != null) {
				json.Add("J", this.content);
			}
			if (this.updateTime != 0) {
				json.Add("B", this.updateTime);
			}
			if (this.addTime != 0) {
				json.Add("9", this.addTime);
			}
			if (this.belong != 0) {
				json.Add("D", this.belong);
			}
			if (this.imgUrlId != null) {
				json.Add("0", this.imgUrlId);
			}
			return json;
		}
		
		/// <summary>
		/// Returns false when "C" is missing or is not "79", or when any get or conversion throws.
		/// updateTime and addTime are read as longs, the other numbers as ints.
		/// </summary>
		public bool load(DorvaLiaJObject jSONObject) {
			if (!jSONObject.isHasKey("C")) {
				return false;
			}
			try {
				if (!(jSONObject.get("C").asString().Equals("79"))) {
					return false;
				}
				if (jSONObject.isHasKey("1")) {
					this.webPath = jSONObject.get("1").asString();
				}
				if (jSONObject.isHasKey("2")) {
					this.skey = jSONObject.get("2").asString();
				}
				if (jSONObject.isHasKey("N")) {
					this.title = jSONObject.get("N").asString();
				}
				if (jSONObject.isHasKey("p")) {
					this.id = jSONObject.get("p").asInt();
				}
				if (jSONObject.isHasKey("K")) {
					this.rank = jSONObject.get("K").asInt();
				}
				if (jSONObject.isHasKey("J")) {
					this.content = jSONObject.get("J").asString();
				}
				if (jSONObject.isHasKey("B")) {
					this.updateTime = jSONObject.get("B").asLong();
				}
				if (jSONObject.isHasKey("9")) {
					this.addTime = jSONObject.get("9").asLong();
				}
				if (jSONObject.isHasKey("D")) {
					this.belong = jSONObject.get("D").asInt();
				}
				// "0" maps to imgUrlId here but to bankName in MembersCashOutInfoVo; only the tag
				// check keeps the two apart.
				if (jSONObject.isHasKey("0")) {
					this.imgUrlId = jSONObject.get("0").asString();
				}
				return true;
			} catch (global::System.Exception) {
			}
			return false;
		}
		
		/// <summary>
		/// Applies the same null and zero checks as export, with property names and a "class"
		/// entry.
		/// </summary>
		public override string ToString() {
			DorvaLiaJObject json = new DorvaLiaJObject();
			json.Add("class", "_protocol.pojo.PromptVo");
			if (this.webPath != null) {
				json.Add("webPath", this.webPath);
			}
			if (this.skey != null) {
				json.Add("skey", this.skey);
			}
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
