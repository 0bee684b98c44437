/*
 * Converts an identity record to and from a DorvaLiaJObject tagged "2j" with one-character keys,
 * and renders it as JSON text with readable names. Export writes only non-null strings and
 * non-zero numbers. Load reads the same keys back and keeps the current value of any property
 * whose key is missing. A status of 0 is therefore never written, which interacts with the status
 * codes below.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.pojo
{
    public class RealName : JsonProtocol
    {
		/// <summary>
		/// STATUS_NO_CHECK is 0, so export omits it. Loading an object that lacks "Y" into a fresh
		/// instance gives status 0, which equals STATUS_NO_CHECK. Loading it into an instance whose
		/// status is already 1 leaves status at 1.
		/// </summary>
		public static readonly int STATUS_NO_CHECK = 0;
		public static readonly int STATUS_SUCCESS = 1;
		public static readonly int STATUS_REJECT = 2;
		
		public int id { get; set; }
		public int memberId { get; set; }
		public string idNumber { get; set; }
		public string name { get; set; }
		public string weCahtNumber { get; set; }
		public string otherContacts { get; set; }
		public int status { get; set; }
		public long createTime { get; set; }
		public long lastUpdateTime { get; set; }
		
		
		/// <summary>
		/// Writes the tag, then each set property. For example, status STATUS_REJECT (2) with
		/// memberId 9 yields "C", "M" and "Y".
		/// </summary>
		public DorvaLiaJObject exportJSONObject() {
			DorvaLiaJObject json = new DorvaLiaJObject();
			json.Add("C", "2j");
			if (this.id != 0) {
				json.Add("u", this.id);
			}
			if (this.memberId != 0) {
				json.Add("M", this.memberId);
			}
			if (this.idNumber != null) {
				json.Add("2", this.idNumber);
			}
			if (this.name != null) {
				json.Add("r", this.name);
			}
			if (this.weCahtNumber != null) {
				json.Add("a", this.weCahtNumber);
			}
			if (this.otherContacts != null) {
				json.Add("7", this.otherContacts);
			}
			if (this.status != 0) {
				json.Add("Y", this.status);
			}
			if (this.createTime != 0) {
				json.Add("m", this.createTime);
			}
			if (this.lastUpdateTime != 0) {
				json.Add("Q", this.lastUpdateTime);
			}
			return json;
		}
		
		/// <summary>
		/// Rejects a missing or wrong tag before reading fields. Any throw returns false, keeping
		/// whatever was assigned before it.
		/// </summary>
		public bool load(DorvaLiaJObject jSONObject) {
			if (!jSONObject.isHasKey("C")) {
				return false;
			}
			try {
				if (!(jSONObject.get("C").asString().Equals("2j"))) {
					return false;
				}
				if (jSONObject.isHasKey("u")) {
					this.id = jSONObject.get("u").asInt();
				}
				if (jSONObject.isHasKey("M")) {
					this.memberId = jSONObject.get("M").asInt();
				}
				if (jSONObject.isHasKey("2")) {
					this.idNumber = jSONObject.get("2").asString();
				}
				if (jSONObject.isHasKey("r")) {
					this.name = jSONObject.get("r").asString();
				}
				if (jSONObject.isHasKey("a")) {
					this.weCahtNumber = jSONObject.get("a").asString();
				}
				if (jSONObject.isHasKey("7")) {
					this.otherContacts = jSONObject.get("7").asString();
				}
				if (jSONObject.isHasKey("Y")) {
					this.status = jSONObject.get("Y").asInt();
				}
				// createTime and lastUpdateTime are longs and are read with asLong; the other
				// numbers use asInt.
				if (jSONObject.isHasKey("m")) {
					this.createTime = jSONObject.get("m").asLong();
				}
				if (jSONObject.isHasKey("Q")) {
					this.lastUpdateTime = jSONObject.get("Q").asLong();
				}
				return true;
			} catch (global::System.Exception) {
			}
			return false;
		}
		
		/// <summary>
		/// Produces the same set of properties as export, keyed by property name and prefixed with
		/// a "class" entry.
		/// </summary>
		public override string ToString() {
			DorvaLiaJObject json = new DorvaLiaJObject();
			json.Add("class", "_protocol.pojo.RealName");
			if (this.id != 0) {
				json.Add("id", this.id);
			}
			if (this.memberId != 0) {
				json.Add("memberId", this.memberId);
			}
			if (this.idNumber != null) {
				json.Add("idNumber", this.idNumber);
			}
			if (this.name != null) {
				json.Add("name", this.name);
			}
			if (this.weCahtNumber != null) {
				json.Add("weCahtNumber", this.weCahtNumber);
			}
			if (this.otherContacts != null) {
				json.Add("otherContacts", this.otherContacts);
			}
			if (this.status != 0) {
				json.Add("status", this.status);
			}
			if (this.createTime != 0) {
				json.Add("createTime", this.createTime);
			}
			if (this.lastUpdateTime != 0) {
				json.Add("lastUpdateTime", this.lastUpdateTime);
			}
            return json.ToString();
		}
	}
}
