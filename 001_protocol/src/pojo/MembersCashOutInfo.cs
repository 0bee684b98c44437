/*
 * Converts a record of two ids, a type code, four account-related strings and two time values to
 * and from a DorvaLiaJObject. exportJSONObject writes the tag "2i" under "C", plus one
 * single-character key per property that is not 0 or null. load requires that tag and copies back
 * only the keys that are present. ToString gives a readable form keyed by property names, with a
 * "class" entry instead of "C".
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;

/*
 * 会员提现账户/提现信息
 */
namespace _protocol.pojo
{
	public class MembersCashOutInfo : JsonProtocol
	{
		// 绑定方式_银行卡
		public static readonly int TYPE_BANK_CARD = 1;
		// 绑定方式_支付宝
		public static readonly int TYPE_ALIPAY = 2;
		public int id { get; set; }
		public int membersId { get; set; }
		/// <summary>
		/// Both defined type codes (1 and 2) are non-zero, so a type of 0 means unset and is left
		/// out of the export. A type of 1 exports "E":1.
		/// </summary>
		public int type { get; set; }
		public string account { get; set; }
		public string realName { get; set; }
		public string bankName { get; set; }
		public string payCodeId { get; set; }
		public string webPaymentCode { get; set; }
		public long addTime { get; set; }
		public long lastUpdateTime { get; set; }
		public DorvaLiaJObject exportJSONObject()
		{
			var jSONObject = new DorvaLiaJObject();
			jSONObject.Add("C", "2i");

			if (this.id != 0) { // id in [客户端/前端] 可以为空
				jSONObject.Add("7", this.id);
			}
			if (this.membersId != 0) {
				jSONObject.Add("i", this.membersId);
			}
			if (this.type != 0) {
				jSONObject.Add("E", this.type);
			}
			if (this.account != null) {
				jSONObject.Add("3", this.account);
			}
			if (this.realName != null) {
				jSONObject.Add("G", this.realName);
			}
			if (this.bankName != null) {
				jSONObject.Add("u", this.bankName);
			}
			if (this.payCodeId != null) {
				jSONObject.Add("D", this.payCodeId);
			}
			if (this.webPaymentCode != null) {
				jSONObject.Add("L", this.webPaymentCode);
			}
			if (this.addTime != 0) {
				jSONObject.Add("v", this.addTime);
			}
			if (this.lastUpdateTime != 0) {
				jSONObject.Add("F", this.lastUpdateTime);
			}
			return jSONObject;
		}

		/// <summary>
		/// Returns false when the tag is missing or different, or when any read throws. Missing
		/// keys leave properties unchanged, and keys read before an exception stay assigned.
		/// </summary>
		public bool load(DorvaLiaJObject jSONObject)
		{
			if (!jSONObject.isHasKey("C")) {// 判断该数据是否属于这个对象
				return false;
			}
			try {
				// 判断该数据是否属于这个对象
				if (!jSONObject.get("C").asString().Equals("2i")) {
					return false;
				}

				if (jSONObject.isHasKey("7")) {
					this.id = jSONObject.get("7").asInt();
				}
				if (jSONObject.isHasKey("i")) {
					this.membersId = jSONObject.get("i").asInt();
				}
				if (jSONObject.isHasKey("E")) {
					this.type = jSONObject.get("E").asInt();
				}
				if (jSONObject.isHasKey("3")) {
					this.account = jSONObject.get("3").asString();
				}
				if (jSONObject.isHasKey("G")) {
					this.realName = jSONObject.get("G").asString();
				}
				if (jSONObject.isHasKey("u")) {
					this.bankName = jSONObject.get("u").asString();
				}
				if (jSONObject.isHasKey("D")) {
					this.payCodeId = jSONObject.get("D").asString();
				}
				if (jSONObject.isHasKey("L")) {
					this.webPaymentCode = jSONObject.get("L").asString();
				}
				if (jSONObject.isHasKey("v")) {
					this.addTime = jSONObject.get("v").asLong();
				}
				if (jSONObject.isHasKey("F")) {
					this.lastUpdateTime = jSONObject.get("F").asLong();
				}

				return true;
			} catch (Exception) {

			}
			return false;
		}

		/// <summary>
		/// load does not accept this output, because it has no "C" entry.
		/// </summary>
		public override string ToString()
		{
			var jSONObject = new DorvaLiaJObject();

			jSONObject.Add("class", "_protocol.pojo.MembersCashOutInfo");

			if (this.id != 0) {
				jSONObject.Add("id", this.id);
			}
			if (this.membersId != 0) {
				jSONObject.Add("membersId", this.membersId);
			}
			if (this.type != 0) {
				jSONObject.Add("type", this.type);
			}
			if (this.account != null) {
				jSONObject.Add("account", this.account);
			}
			if (this.realName != null) {
				jSONObject.Add("realName", this.realName);
			}
			if (this.bankName != null) {
				jSONObject.Add("bankName", this.bankName);
			}
			if (this.payCodeId != null) {
				jSONObject.Add("payCodeId", this.payCodeId);
			}
			if (this.webPaymentCode != null) {
				jSONObject.Add("webPaymentCode", this.webPaymentCode);
			}
			if (this.addTime != 0) {
				jSONObject.Add("addTime", this.addTime);
			}
			if (this.lastUpdateTime != 0) {
				jSONObject.Add("lastUpdateTime", this.lastUpdateTime);
			}
			return jSONObject.ToString();
		}

	}
}
