/*
 * Converts a cash-out account record to and from a DorvaLiaJObject that uses one-character keys
 * and a "C" tag of "7j", and renders it as JSON text. exportJSONObject and load mirror each other:
 * each property has one short key, and the same key is written and read. A string left null or a
 * number left 0 is skipped on export, so after load that property keeps whatever the receiving
 * object already held. ToString uses the property names instead of the short keys, so load cannot
 * consume its text.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.pojo
{
    public class MembersCashOutInfoVo : JsonProtocol
    {
		/// <summary>
		/// Both values are non-zero, so a type set to either one is exported, while a type still at
		/// 0 is simply absent from the wire object.
		/// </summary>
		public static readonly int TYPE_BANK_CARD = 1;
		public static readonly int TYPE_ALIPAY = 2;
		
		public string skey { get; set; }
		public string webPath { get; set; }
		public int id { get; set; }
		public int membersId { get; set; }
		public int type { get; set; }
		public string account { get; set; }
		public string realName { get; set; }
		public string bankName { get; set; }
		public string payCodeId { get; set; }
		public string webPaymentCode { get; set; }
		public long addTime { get; set; }
		public long lastUpdateTime { get; set; }
		
		
		/// <summary>
		/// Writes the tag first, then one entry for each non-null string and each non-zero number.
		/// For example, an object with id 5, account set and everything else at defaults yields
		/// only the keys "C", "t" and "Z".
		/// </summary>
		public DorvaLiaJObject exportJSONObject() {
			DorvaLiaJObject json = new DorvaLiaJObject();
			json.Add("C", "7j");
			if (this.skey != null) {
				json.Add("s", this.skey);
			}
			if (this.webPath != null) {
				json.Add("Y", this.webPath);
			}
			if (this.id != 0) {
				json.Add("t", this.id);
			}
			if (this.membersId != 0) {
				json.Add("R", this.membersId);
			}
			if (this.type != 0) {
				json.Add("b", this.type);
			}
			if (this.account != null) {
				json.Add("Z", this.account);
			}
			if (this.realName != null) {
				json.Add("I", this.realName);
			}
			if (this.bankName != null) {
				json.Add("0", this.bankName);
			}
			if (this.payCodeId != null) {
				json.Add("M", this.payCodeId);
			}
			if (this.webPaymentCode != null) {
				json.Add("f", this.webPaymentCode);
			}
			if (this.addTime != 0) {
				json.Add("F", this.addTime);
			}
			if (this.lastUpdateTime != 0) {
				json.Add("3", this.lastUpdateTime);
			}
			return json;
		}
		
		/// <summary>
		/// Returns false when "C" is missing or is not "7j", or when any get or conversion throws.
		/// Properties assigned before a throw stay assigned, so a false result can leave the object
		/// partly updated.
		/// </summary>
		public bool load(DorvaLiaJObject jSONObject) {
			if (!jSONObject.isHasKey("C")) {
				return false;
			}
			try {
				if (!(jSONObject.get("C").asString().Equals("7j"))) {
					return false;
				}
				// An absent key leaves the property untouched, so loading into a reused instance
				// merges values rather than replacing them.
				if (jSONObject.isHasKey("s")) {
					this.skey = jSONObject.get("s").asString();
				}
				if (jSONObject.isHasKey("Y")) {
					this.webPath = jSONObject.get("Y").asString();
				}
				if (jSONObject.isHasKey("t")) {
					this.id = jSONObject.get("t").asInt();
				}
				if (jSONObject.isHasKey("R")) {
					this.membersId = jSONObject.get("R").asInt();
				}
				if (jSONObject.isHasKey("b")) {
					this.type = jSONObject.get("b").asInt();
				}
				if (jSONObject.isHasKey("Z")) {
					this.account = jSONObject.get("Z").asString();
				}
				if (jSONObject.isHasKey("I")) {
					this.realName = jSONObject.get("I").asString();
				}
				if (jSONObject.isHasKey("0")) {
					this.bankName = jSONObject.get("0").asString();
				}
				if (jSONObject.isHasKey("M")) {
					this.payCodeId = jSONObject.get("M").asString();
				}
				if (jSONObject.isHasKey("f")) {
					this.webPaymentCode = jSONObject.get("f").asString();
				}
				if (jSONObject.isHasKey("F")) {
					// The two time properties are longs, so they are read with asLong, while the
					// int properties use asInt.
					this.addTime = jSONObject.get("F").asLong();
				}
				if (jSONObject.isHasKey("3")) {
					this.lastUpdateTime = jSONObject.get("3").asLong();
				}
				return true;
			} catch (global::System.Exception) {
			}
			return false;
		}
		
		/// <summary>
		/// Uses the same null and zero skips as export and adds a "class" entry holding the full
		/// type name.
		/// </summary>
		public override string ToString() {
			DorvaLiaJObject json = new DorvaLiaJObject();
			json.Add("class", "_protocol.pojo.MembersCashOutInfoVo");
			if (this.skey != null) {
				json.Add("skey", this.skey);
			}
			if (this.webPath != null) {
				json.Add("webPath", this.webPath);
			}
			if (this.id != 0) {
				json.Add("id", this.id);
			}
			if (this.membersId != 0) {
				json.Add("membersId", this.membersId);
			}
			if (this.type != 0) {
				json.Add("type", this.type);
			}
			if (this.account != null) {
				json.Add("account", this.account);
			}
			if (this.realName != null) {
				json.Add("realName", this.realName);
			}
			if (this.bankName != null) {
				json.Add("bankName", this.bankName);
			}
			if (this.payCodeId != null) {
				json.Add("payCodeId", this.payCodeId);
			}
			if (this.webPaymentCode != null) {
				json.Add("webPaymentCode", this.webPaymentCode);
			}
			if (this.addTime != 0) {
				json.Add("addTime", this.addTime);
			}
			if (this.lastUpdateTime != 0) {
				json.Add("lastUpdateTime", this.lastUpdateTime);
			}
            return json.ToString();
		}
	}
}
