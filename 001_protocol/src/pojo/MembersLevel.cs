/*
 * Converts a member level record to and from a DorvaLiaJObject tagged "2d" with one-character
 * keys, skipping null and zero values on export, and renders it as JSON text with readable names.
 * The same short letter can mean different fields in different classes: "t" here is levelType but
 * id in MembersCashOutInfoVo. The "C" tag is what load checks first to tell the classes apart.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.pojo
{
    public class MembersLevel : JsonProtocol
    {
		/// <summary>
		/// This is non-zero, so a levelType set to it is exported; a levelType left at 0 is not.
		/// </summary>
		public static readonly int LEVEL_TYPE_DEFAULT = 1;
		
		public int id { get; set; }
		public int levelType { get; set; }
		public string levelName { get; set; }
		public long addTime { get; set; }
		
		
		public DorvaLiaJObject exportJSONObject() {
			DorvaLiaJObject json = new DorvaLiaJObject();
			json.Add("C", "2d");
			if (this.id != 0) {
				json.Add("U", this.id);
			}
			if (this.levelType != 0) {
				json.Add("t", this.levelType);
			}
			if (this.levelName != null) {
				json.Add("B", this.levelName);
			}
			if (this.addTime != 0) {
				json.Add("o", this.addTime);
			}
			return json;
		}
		
		/// <summary>
		/// Rejects a missing or mismatched tag before reading any field. Absent keys keep current
		/// values, and a throw returns false with earlier assignments kept.
		/// </summary>
		public bool load(DorvaLiaJObject jSONObject) {
			if (!jSONObject.isHasKey("C")) {
				return false;
			}
			try {
				if (!(jSONObject.get("C").asString().Equals("2d"))) {
					return false;
				}
				if (jSONObject.isHasKey("U")) {
					this.id = jSONObject.get("U").asInt();
				}
				if (jSONObject.isHasKey("t")) {
					this.levelType = jSONObject.get("t").asInt();
				}
				if (jSONObject.isHasKey("B")) {
					this.levelName = jSONObject.get("B").asString();
				}
				if (jSONObject.isHasKey("o")) {
					// addTime is a long, so it is read with asLong.
					this.addTime = jSONObject.get("o").asLong();
				}
				return true;
			} catch (global::System.Exception) {
			}
			return false;
		}
		
		public override string ToString() {
			DorvaLiaJObject json = new DorvaLiaJObject();
			json.Add("class", "_protocol.pojo.MembersLevel");
			if (this.id != 0) {
				json.Add("id", this.id);
			}
			if (this.levelType != 0) {
				json.Add("levelType", this.levelType);
			}
			if (this.levelName != null) {
				json.Add("levelName", this.levelName);
			}
			if (this.addTime != 0) {
				json.Add("addTime", this.addTime);
			}
            return json.ToString();
		}
	}
}
