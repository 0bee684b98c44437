/*
 * Converts a member settings record of four int properties to and from a DorvaLiaJObject tagged
 * "5V", and renders it as JSON text with readable names. Export and load use the same short key
 * for each property. A value of 0 is not exported, and an absent key leaves the current value in
 * place on load.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.pojo
{
    public class MembersSetting : JsonProtocol
    {
		/// <summary>
		/// Each setting has a pair of codes, 1 for need and 2 for not need, so 0 stays free to mean
		/// unset. For example, whetherAutonym = NOT_NEED_AUTONYM (2) is exported under "V", while a
		/// freshly built object exports only "C".
		/// </summary>
		public static readonly int NEED_AUTONYM = 1;
		public static readonly int NOT_NEED_AUTONYM = 2;
		public static readonly int NEED_AUTHENTICATION = 1;
		public static readonly int NOT_NEED_AUTHENTICATION = 2;
		public static readonly int NEED_ANFORMATION = 1;
		public static readonly int NOT_NEED_ANFORMATION = 2;

		public int id { get; set; }
		public int whetherAutonym { get; set; }
		public int whetherAuthentication { get; set; }
		public int whetherInformation { get; set; }
		
		
		
		/// <summary>
		/// Writes the tag, then only the non-zero properties, each under its own letter.
		/// </summary>
		public DorvaLiaJObject exportJSONObject() {
			DorvaLiaJObject json = new DorvaLiaJObject();
			json.Add("C", "5V");
			if (this.id != 0) {
				json.Add("M", this.id);
			}
			if (this.whetherAutonym != 0) {
				json.Add("V", this.whetherAutonym);
			}
			if (this.whetherAuthentication != 0) {
				json.Add("d", this.whetherAuthentication);
			}
			if (this.whetherInformation != 0) {
				json.Add("l", this.whetherInformation);
			}
			return json;
		}
		
		/// <summary>
		/// Returns false on a missing or wrong tag, or if any get or asInt throws. In that case,
		/// fields assigned before the failure keep their new values.
		/// </summary>
		public bool load(DorvaLiaJObject jSONObject) {
			if (!jSONObject.isHasKey("C")) {
				return false;
			}
			try {
				if (!(jSONObject.get("C").asString().Equals("5V"))) {
					return false;
				}
				if (jSONObject.isHasKey("M")) {
					this.id = jSONObject.get("M").asInt();
				}
				if (jSONObject.isHasKey("V")) {
					this.whetherAutonym = jSONObject.get("V").asInt();
				}
				if (jSONObject.isHasKey("d")) {
					this.whetherAuthentication = jSONObject.get("d").asInt();
				}
				if (jSONObject.isHasKey("l")) {
					this.whetherInformation = jSONObject.get("l").asInt();
				}
				return true;
			} catch (global::System.Exception) {
			}
			return false;
		}
		
		/// <summary>
		/// Uses the same zero checks as export, under the readable names plus a "class" entry.
		/// </summary>
		public override string ToString() {
			DorvaLiaJObject json = new DorvaLiaJObject();
			json.Add("class", "_protocol.pojo.MembersSetting");
			if (this.id != 0) {
				json.Add("id", this.id);
			}
			if (this.whetherAutonym != 0) {
				json.Add("whetherAutonym", this.whetherAutonym);
			}
			if (this.whetherAuthentication != 0) {
				json.Add("whetherAuthentication", this.whetherAuthentication);
			}
			if (this.whetherInformation != 0) {
				json.Add("whetherInformation", this.whetherInformation);
			}
            return json.ToString();
		}
	}
}
