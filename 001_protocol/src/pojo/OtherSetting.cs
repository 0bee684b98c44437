/*
 * Converts a settings record of six int properties to and from a DorvaLiaJObject tagged "5k", and
 * renders it as JSON text with readable names. Export writes only non-zero properties, each under
 * its own letter. Load reads back exactly those letters and keeps the current value of any
 * property whose key is missing. Because every property is an int, a value of 0 cannot be told
 * apart from unset after a round trip.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.pojo
{
    public class OtherSetting : JsonProtocol
    {
		public int id { get; set; }
		public int smallMoney { get; set; }
		public int switchMoney { get; set; }
		public int switchWia { get; set; }
		public int wiaPlan { get; set; }
		public int recommendMemberProfit { get; set; }
		
		
		/// <summary>
		/// For example, smallMoney 100 with the rest at 0 exports as {"C":"5k","6":100}; loading
		/// that into a new object restores smallMoney and leaves the others at 0.
		/// </summary>
		public DorvaLiaJObject exportJSONObject() {
			DorvaLiaJObject json = new DorvaLiaJObject();
			json.Add("C", "5k");
			if (this.id != 0) {
				json.Add("G", this.id);
			}
			if (this.smallMoney != 0) {
				json.Add("6", this.smallMoney);
			}
			if (this.switchMoney != 0) {
				json.Add("B", this.switchMoney);
			}
			if (this.switchWia != 0) {
				json.Add("n", this.switchWia);
			}
			if (this.wiaPlan != 0) {
				json.Add("K", this.wiaPlan);
			}
			if (this.recommendMemberProfit != 0) {
				json.Add("P", this.recommendMemberProfit);
			}
			return json;
		}
		
		/// <summary>
		/// The tag check runs before any field is read. This matters because "B" here is an int but
		/// is a string in MembersLevel; a "2d" object is rejected without reaching asInt.
		/// </summary>
		public bool load(DorvaLiaJObject jSONObject) {
			if (!jSONObject.isHasKey("C")) {
				return false;
			}
			try {
				if (!(jSONObject.get("C").asString().Equals("5k"))) {
					return false;
				}
				if (jSONObject.isHasKey("G")) {
					this.id = jSONObject.get("G").asInt();
				}
				if (jSONObject.isHasKey("6")) {
					this.smallMoney = jSONObject.get("6").asInt();
				}
				if (jSONObject.isHasKey("B")) {
					this.switchMoney = jSONObject.get("B").asInt();
				}
				if (jSONObject.isHasKey("n")) {
					this.switchWia = jSONObject.get("n").asInt();
				}
				if (jSONObject.isHasKey("K")) {
					this.wiaPlan = jSONObject.get("K").asInt();
				}
				if (jSONObject.isHasKey("P")) {
					this.recommendMemberProfit = jSONObject.get("P").asInt();
				}
				// Success means every present key converted. If any conversion throws, the catch
				// below yields false and keeps earlier assignments.
				return true;
			} catch (global::System.Exception) {
			}
			return false;
		}
		
		/// <summary>
		/// Applies the same non-zero checks, with a "class" entry and the property names as keys.
		/// </summary>
		public override string ToString() {
			DorvaLiaJObject json = new DorvaLiaJObject();
			json.Add("class", "_protocol.pojo.OtherSetting");
			if (this.id != 0) {
				json.Add("id", this.id);
			}
			if (this.smallMoney != 0) {
				json.Add("smallMoney", this.smallMoney);
			}
			if (this.switchMoney != 0) {
				json.Add("switchMoney", this.switchMoney);
			}
			if (this.switchWia != 0) {
				json.Add("switchWia", this.switchWia);
			}
			if (this.wiaPlan != 0) {
				json.Add("wiaPlan", this.wiaPlan);
			}
			if (this.recommendMemberProfit != 0) {
				json.Add("recommendMemberProfit", this.recommendMemberProfit);
			}
            return json.ToString();
		}
	}
}
