/*
 * Converts an ip string and a share code to and from a DorvaLiaJObject tagged "6N" under keys "j"
 * and "6", skipping nulls on export and keeping current values for absent keys on load. ToString
 * renders the same values as JSON text under their property names.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.pojo
{
    public class Share : JsonProtocol
    {
		public string ip { get; set; }
		public string shareCode { get; set; }
		
		
		
		public DorvaLiaJObject exportJSONObject() {
			DorvaLiaJObject json = new DorvaLiaJObject();
			json.Add("C", "6N");
			if (this.ip != null) {
				json.Add("j", this.ip);
			}
			if (this.shareCode != null) {
				json.Add("6", this.shareCode);
			}
			return json;
		}
		
		/// <summary>
		/// Returns false if "C" is missing or is not "6N", or if a get or asString throws; ip may
		/// already be set when shareCode fails.
		/// </summary>
		public bool load(DorvaLiaJObject jSONObject) {
			if (!jSONObject.isHasKey("C")) {
				return false;
			}
			try {
				if (!(jSONObject.get("C").asString().Equals("6N"))) {
					return false;
				}
				if (jSONObject.isHasKey("j")) {
					this.ip = jSONObject.get("j").asString();
				}
				if (jSONObject.isHasKey("6")) {
					this.shareCode = jSONObject.get("6").asString();
				}
				return true;
			} catch (global::System.Exception) {
			}
			return false;
		}
		
		public override string ToString() {
			DorvaLiaJObject json = new DorvaLiaJObject();
			json.Add("class", "_protocol.pojo.Share");
			if (this.ip != null) {
				json.Add("ip", this.ip);
			}
			if (this.shareCode != null) {
				json.Add("shareCode", this.shareCode);
			}
            return json.ToString();
		}
	}
}
