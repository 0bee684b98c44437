/*
 * Converts a member's typed properties to and from a DorvaLiaJObject in two shapes.
 * exportJSONObject and load form a pair. Export writes the tag "2h" under key "C", plus one
 * single-character key per property that is not 0 or null. Load checks that tag, then copies back
 * whichever keys are present. ToString builds a separate readable shape keyed by full property
 * names, with a "class" entry and no "C", so load does not accept its text. The static constants
 * name integer codes whose names match the four status properties.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;

/*
 * 会员对象
 */
namespace _protocol.pojo
{
	public class Member : JsonProtocol// 会员对象
	{

		// 禁用状态_开启
		public static readonly int PROHIBIT_STATUS_OPEN = 0;
		// 禁用状态_关闭
		public static readonly int PROHIBIT_STATUS_CLOSE = 1;

		// 代理状态_假
		public static readonly int AGENT_STATUS_FALSE = 0;
		// 代理状态_真
		public static readonly int AGENT_STATUS_TRUE = 1;

		// 验证状态_假
		public static readonly int AUTHENTICATION_STATUS_FALSE = 0;
		// 验证状态_真
		public static readonly int AUTHENTICATION_STATUS_TRUE = 1;

		// 实名认证状态_无实名
		public static readonly int REALNAME_STATUS_NO_REALNAME = 0;
		// 实名认证状态_实名
		public static readonly int REALNAME_STATUS_REALNAME = 1;
		// 实名认证状态_等待认证
		public static readonly int REALNAME_STATUS_WAIT_CHECK = 2;

		/// <summary>
		/// Every property defaults to 0 or null, and that default also means "absent".
		/// exportJSONObject skips it, and load leaves a property unchanged when its key is missing.
		/// </summary>
		public int id { get; set; }
		public int membersLevelId { get; set; }
		public string phoneNum { get; set; }
		public int headIco { get; set; }
		public string nickName { get; set; }
		public string password { get; set; }
		public string twoLevelPassword { get; set; }
		public long wiaMoney { get; set; }
		public long smallMoney { get; set; }
		public long agentMoney { get; set; }
		/// <summary>
		/// PROHIBIT_STATUS_OPEN, AGENT_STATUS_FALSE, AUTHENTICATION_STATUS_FALSE and
		/// REALNAME_STATUS_NO_REALNAME are all 0, so exportJSONObject never writes those states;
		/// the receiver just sees the key missing. Example: prohibitStatus = 1 exports "v":1, while
		/// prohibitStatus = 0 exports no "v" at all.
		/// </summary>
		public int prohibitStatus { get; set; }
		public int agentStatus { get; set; }
		public int authenticationStatus { get; set; }
		public int realnameStatus { get; set; }
		public string shareCode { get; set; }
		public string fatherAgentCode { get; set; }
		public string grandpaAgentCode { get; set; }
		public int oneSonAgentNum { get; set; }
		public int twoSonAgentNum { get; set; }
		public int catNum { get; set; }
		public long registerTime { get; set; }
		public long lastLogInTime { get; set; }
		public long lastLogInIp { get; set; }
		public long lastLogOutTime { get; set; }
		public int isActivation { get; set; }
		public long updateSystemUserTime { get; set; }
		/// <summary>
		/// Builds a new object on each call, first the tag and then one entry per non-default
		/// property. The key letters here must match the ones in load; changing one side alone
		/// makes that value silently drop on the other side.
		/// </summary>
		public DorvaLiaJObject exportJSONObject()
		{
			var jSONObject = new DorvaLiaJObject();
			// load rejects any object whose "C" is not exactly this string. This matters because
			// MemberInfo reuses the same one-letter keys with other meanings, and the tag is what
			// tells the two apart.
			jSONObject.Add("C", "2h");

			if (this.id != 0) { // id in [客户端/前端] 可以为空
				jSONObject.Add("D", this.id);
			}
			if (this.membersLevelId != 0) {
				jSONObject.Add("G", this.membersLevelId);
			}
			if (this.phoneNum != null) {
				jSONObject.Add("Q", this.phoneNum);
			}
			if (this.headIco != 0) {
				jSONObject.Add("b", this.headIco);
			}
			if (this.nickName != null) {
				jSONObject.Add("A", this.nickName);
			}
			if (this.password != null) {
				jSONObject.Add("P", this.password);
			}
			if (this.twoLevelPassword != null) {
				jSONObject.Add("e", this.twoLevelPassword);
			}
			// Money values are longs. A balance of exactly 0 is omitted just like an unset one, so
			// a missing "4", "m" or "w" must be read as zero.
			if (this.wiaMoney != 0) {
				jSONObject.Add("4", this.wiaMoney);
			}
			if (this.smallMoney != 0) {
				jSONObject.Add("m", this.smallMoney);
			}
			if (this.agentMoney != 0) {
				jSONObject.Add("w", this.agentMoney);
			}
			if (this.prohibitStatus != 0) {
				jSONObject.Add("v", this.prohibitStatus);
			}
			if (this.agentStatus != 0) {
				jSONObject.Add("F", this.agentStatus);
			}
			if (this.authenticationStatus != 0) {
				jSONObject.Add("x", this.authenticationStatus);
			}
			if (this.realnameStatus != 0) {
				jSONObject.Add("k", this.realnameStatus);
			}
			if (this.shareCode != null) {
				jSONObject.Add("M", this.shareCode);
			}
			if (this.fatherAgentCode != null) {
				jSONObject.Add("U", this.fatherAgentCode);
			}
			if (this.grandpaAgentCode != null) {
				jSONObject.Add("K", this.grandpaAgentCode);
			}
			if (this.oneSonAgentNum != 0) {
				jSONObject.Add("u", this.oneSonAgentNum);
			}
			if (this.twoSonAgentNum != 0) {
				jSONObject.Add("3", this.twoSonAgentNum);
			}
			if (this.catNum != 0) {
				jSONObject.Add("7", this.catNum);
			}
			if (this.registerTime != 0) {
				jSONObject.Add("a", this.registerTime);
			}
			if (this.lastLogInTime != 0) {
				jSONObject.Add("Y", this.lastLogInTime);
			}
			if (this.lastLogInIp != 0) {
				jSONObject.Add("H", this.lastLogInIp);
			}
			if (this.lastLogOutTime != 0) {
				jSONObject.Add("J", this.lastLogOutTime);
			}
			if (this.isActivation != 0) {
				jSONObject.Add("X", this.isActivation);
			}
			if (this.updateSystemUserTime != 0) {
				jSONObject.Add("L", this.updateSystemUserTime);
			}
			return jSONObject;
		}

		/// <summary>
		/// Fills this instance in place and reports success. A missing key leaves the current value
		/// alone, so loading into a reused instance can mix old and new data. Only a new Member
		/// ends with defaults for the keys the input omits.
		/// </summary>
		public bool load(DorvaLiaJObject jSONObject)
		{
			// This check sits before the try, so a missing tag returns false before any property
			// is touched.
			if (!jSONObject.isHasKey("C")) {// 判断该数据是否属于这个对象
				return false;
			}
			try {
				// 判断该数据是否属于这个对象
				if (!jSONObject.get("C").asString().Equals("2h")) {
					return false;
				}

				// Any exception raised while reading a value goes to the catch below, which
				// returns false. Properties assigned before that point keep their new values, so a
				// false result can still leave the instance partly updated.
				if (jSONObject.isHasKey("D")) {
					this.id = jSONObject.get("D").asInt();
				}
				if (jSONObject.isHasKey("G")) {
					this.membersLevelId = jSONObject.get("G").asInt();
				}
				if (jSONObject.isHasKey("Q")) {
					this.phoneNum = jSONObject.get("Q").asString();
				}
				if (jSONObject.isHasKey("b")) {
					this.headIco = jSONObject.get("b").asInt();
				}
				if (jSONObject.isHasKey("A")) {
					this.nickName = jSONObject.get("A").asString();
				}
				if (jSONObject.isHasKey("P")) {
					this.password = jSONObject.get("P").asString();
				}
				if (jSONObject.isHasKey("e")) {
					this.twoLevelPassword = jSONObject.get("e").asString();
				}
				if (jSONObject.isHasKey("4")) {
					this.wiaMoney = jSONObject.get("4").asLong();
				}
				if (jSONObject.isHasKey("m")) {
					this.smallMoney = jSONObject.get("m").asLong();
				}
				if (jSONObject.isHasKey("w")) {
					this.agentMoney = jSONObject.get("w").asLong();
				}
				if (jSONObject.isHasKey("v")) {
					this.prohibitStatus = jSONObject.get("v").asInt();
				}
				if (jSONObject.isHasKey("F")) {
					this.agentStatus = jSONObject.get("F").asInt();
				}
				if (jSONObject.isHasKey("x")) {
					this.authenticationStatus = jSONObject.get("x").asInt();
				}
				if (jSONObject.isHasKey("k")) {
					this.realnameStatus = jSONObject.get("k").asInt();
				}
				if (jSONObject.isHasKey("M")) {
					this.shareCode = jSONObject.get("M").asString();
				}
				if (jSONObject.isHasKey("U")) {
					this.fatherAgentCode = jSONObject.get("U").asString();
				}
				if (jSONObject.isHasKey("K")) {
					this.grandpaAgentCode = jSONObject.get("K").asString();
				}
				if (jSONObject.isHasKey("u")) {
					this.oneSonAgentNum = jSONObject.get("u").asInt();
				}
				if (jSONObject.isHasKey("3")) {
					this.twoSonAgentNum = jSONObject.get("3").asInt();
				}
				if (jSONObject.isHasKey("7")) {
					this.catNum = jSONObject.get("7").asInt();
				}
				if (jSONObject.isHasKey("a")) {
					this.registerTime = jSONObject.get("a").asLong();
				}
				if (jSONObject.isHasKey("Y")) {
					this.lastLogInTime = jSONObject.get("Y").asLong();
				}
				if (jSONObject.isHasKey("H")) {
					this.lastLogInIp = jSONObject.get("H").asLong();
				}
				if (jSONObject.isHasKey("J")) {
					this.lastLogOutTime = jSONObject.get("J").asLong();
				}
				if (jSONObject.isHasKey("X")) {
					this.isActivation = jSONObject.get("X").asInt();
				}
				if (jSONObject.isHasKey("L")) {
					this.updateSystemUserTime = jSONObject.get("L").asLong();
				}

				// Reached only after every present key was read without an exception.
				return true;
			} catch (Exception) {

			}
			// Reached after the catch; the exception itself is dropped, and the caller sees only
			// false.
			return false;
		}

		/// <summary>
		/// Uses the same omission rules as exportJSONObject, but keys are full property names and
		/// the class name replaces the "C" tag. The result is for reading, not for load.
		/// </summary>
		public override string ToString()
		{
			var jSONObject = new DorvaLiaJObject();

			jSONObject.Add("class", "_protocol.pojo.Member");

			if (this.id != 0) {
				jSONObject.Add("id", this.id);
			}
			if (this.membersLevelId != 0) {
				jSONObject.Add("membersLevelId", this.membersLevelId);
			}
			if (this.phoneNum != null) {
				jSONObject.Add("phoneNum", this.phoneNum);
			}
			if (this.headIco != 0) {
				jSONObject.Add("headIco", this.headIco);
			}
			if (this.nickName != null) {
				jSONObject.Add("nickName", this.nickName);
			}
			if (this.password != null) {
				jSONObject.Add("password", this.password);
			}
			if (this.twoLevelPassword != null) {
				jSONObject.Add("twoLevelPassword", this.twoLevelPassword);
			}
			if (this.wiaMoney != 0) {
				jSONObject.Add("wiaMoney", this.wiaMoney);
			}
			if (this.smallMoney != 0) {
				jSONObject.Add("smallMoney", this.smallMoney);
			}
			if (this.agentMoney != 0) {
				jSONObject.Add("agentMoney", this.agentMoney);
			}
			if (this.prohibitStatus != 0) {
				jSONObject.Add("prohibitStatus", this.prohibitStatus);
			}
			if (this.agentStatus != 0) {
				jSONObject.Add("agentStatus", this.agentStatus);
			}
			if (this.authenticationStatus != 0) {
				jSONObject.Add("authenticationStatus", this.authenticationStatus);
			}
			if (this.realnameStatus != 0) {
				jSONObject.Add("realnameStatus", this.realnameStatus);
			}
			if (this.shareCode != null) {
				jSONObject.Add("shareCode", this.shareCode);
			}
			if (this.fatherAgentCode != null) {
				jSONObject.Add("fatherAgentCode", this.fatherAgentCode);
			}
			if (this.grandpaAgentCode != null) {
				jSONObject.Add("grandpaAgentCode", this.grandpaAgentCode);
			}
			if (this.oneSonAgentNum != 0) {
				jSONObject.Add("oneSonAgentNum", this.oneSonAgentNum);
			}
			if (this.twoSonAgentNum != 0) {
				jSONObject.Add("twoSonAgentNum", this.twoSonAgentNum);
			}
			if (this.catNum != 0) {
				jSONObject.Add("catNum", this.catNum);
			}
			if (this.registerTime != 0) {
				jSONObject.Add("registerTime", this.registerTime);
			}
			if (this.lastLogInTime != 0) {
				jSONObject.Add("lastLogInTime", this.lastLogInTime);
			}
			if (this.lastLogInIp != 0) {
				jSONObject.Add("lastLogInIp", this.lastLogInIp);
			}
			if (this.lastLogOutTime != 0) {
				jSONObject.Add("lastLogOutTime", this.lastLogOutTime);
			}
			if (this.isActivation != 0) {
				jSONObject.Add("isActivation", this.isActivation);
			}
			if (this.updateSystemUserTime != 0) {
				jSONObject.Add("updateSystemUserTime", this.updateSystemUserTime);
			}

			return jSONObject.ToString();
		}

	}
}
