/*
 * Converts member fields, plus an unread count, a list of SystemNotice objects, a MarkeSetting
 * object, a share URL and a boolean flag, to and from a DorvaLiaJObject. exportJSONObject writes
 * the tag "2c" under "C" and one single-character key per non-default value, handing nested
 * objects to their own exportJSONObject. load checks the tag, reads the keys back and rebuilds
 * nested objects through their own load; if any nested load fails, the whole call fails. ToString
 * gives a readable form keyed by property names. Property names repeat Member's, but the key
 * letters and the tag differ, so neither class's load accepts the other's export.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;
using System.Collections.Generic;

/*
 * 会员对象
 */
namespace _protocol.pojo
{
	public class MemberInfo : JsonProtocol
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
		/// The properties from here through isMembersCashOutInfos exist only in this class; the
		/// rest mirror Member's properties by name.
		/// </summary>
		public int unreadMessageNum { get; set; }
		/// <summary>
		/// May be null or empty; export treats both the same by leaving out "F". load replaces it
		/// with a new list only when "F" is present.
		/// </summary>
		public List<SystemNotice> systemNoticeList { get; set; }
		public MarkeSetting markeSetting { get; set; }
		public string shareUrl { get; set; }
		/// <summary>
		/// This is a bool, so only true is exported, under "7". False and absent look the same to
		/// the receiver.
		/// </summary>
		public bool isMembersCashOutInfos { get; set; }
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
		/// Nested values come from each SystemNotice's and the MarkeSetting's own exportJSONObject,
		/// so their tags and keys are defined by those classes rather than here.
		/// </summary>
		public DorvaLiaJObject exportJSONObject()
		{
			var jSONObject = new DorvaLiaJObject();
			// load compares "C" against this exact string, so export and load must change
			// together. Member's tag is different, so Member data is rejected here.
			jSONObject.Add("C", "2c");

			if (this.unreadMessageNum != 0) { // unreadMessageNum in [（app）未读消息数量] 可以为空
				jSONObject.Add("Q", this.unreadMessageNum);
			}
			// The Count > 0 test means an empty list is never sent, so a fresh receiver that loads
			// the result ends with null rather than an empty list.
			if (this.systemNoticeList != null && this.systemNoticeList.Count > 0) { // systemNoticeList in [未读信息] 可以为空
				var jSONArray1 = new DorvaLiaJArray();
				foreach (var e in this.systemNoticeList) {
					// Elements are written in list order, and load rebuilds them by index in the
					// same order.
					jSONArray1.Add(e.exportJSONObject());
				}
				jSONObject.Add("F", jSONArray1);
			}
			if (this.markeSetting != null) { // markeSetting in [标记值配置] 可以为空
				jSONObject.Add("6", this.markeSetting.exportJSONObject());
			}
			if (this.shareUrl != null) { // shareUrl in [（app code）分享设备的拼接二维码的url] 可以为空
				jSONObject.Add("n", this.shareUrl);
			}
			if (this.isMembersCashOutInfos) {
				jSONObject.Add("7", this.isMembersCashOutInfos);
			}
			// From here on, the same property names use different keys than in Member. For
			// example, id is "N" here and "D" in Member, while "D" here holds oneSonAgentNum.
			if (this.id != 0) {
				jSONObject.Add("N", this.id);
			}
			if (this.membersLevelId != 0) {
				jSONObject.Add("f", this.membersLevelId);
			}
			if (this.phoneNum != null) {
				jSONObject.Add("k", this.phoneNum);
			}
			if (this.headIco != 0) {
				jSONObject.Add("s", this.headIco);
			}
			if (this.nickName != null) {
				jSONObject.Add("E", this.nickName);
			}
			if (this.password != null) {
				jSONObject.Add("v", this.password);
			}
			if (this.twoLevelPassword != null) {
				jSONObject.Add("a", this.twoLevelPassword);
			}
			if (this.wiaMoney != 0) {
				jSONObject.Add("9", this.wiaMoney);
			}
			if (this.smallMoney != 0) {
				jSONObject.Add("o", this.smallMoney);
			}
			if (this.agentMoney != 0) {
				jSONObject.Add("2", this.agentMoney);
			}
			if (this.prohibitStatus != 0) {
				jSONObject.Add("P", this.prohibitStatus);
			}
			if (this.agentStatus != 0) {
				jSONObject.Add("z", this.agentStatus);
			}
			if (this.authenticationStatus != 0) {
				jSONObject.Add("U", this.authenticationStatus);
			}
			if (this.realnameStatus != 0) {
				jSONObject.Add("I", this.realnameStatus);
			}
			if (this.shareCode != null) {
				jSONObject.Add("A", this.shareCode);
			}
			if (this.fatherAgentCode != null) {
				jSONObject.Add("b", this.fatherAgentCode);
			}
			if (this.grandpaAgentCode != null) {
				jSONObject.Add("j", this.grandpaAgentCode);
			}
			if (this.oneSonAgentNum != 0) {
				jSONObject.Add("D", this.oneSonAgentNum);
			}
			if (this.twoSonAgentNum != 0) {
				jSONObject.Add("S", this.twoSonAgentNum);
			}
			if (this.catNum != 0) {
				jSONObject.Add("q", this.catNum);
			}
			if (this.registerTime != 0) {
				jSONObject.Add("X", this.registerTime);
			}
			if (this.lastLogInTime != 0) {
				jSONObject.Add("c", this.lastLogInTime);
			}
			if (this.lastLogInIp != 0) {
				jSONObject.Add("d", this.lastLogInIp);
			}
			if (this.lastLogOutTime != 0) {
				jSONObject.Add("p", this.lastLogOutTime);
			}
			if (this.isActivation != 0) {
				jSONObject.Add("0", this.isActivation);
			}
			if (this.updateSystemUserTime != 0) {
				jSONObject.Add("1", this.updateSystemUserTime);
			}
			return jSONObject;
		}

		/// <summary>
		/// Reads into this instance and returns true only if the tag matches and every present
		/// value, nested ones included, loads. Missing keys leave properties unchanged. A false
		/// return can follow partial assignment of the keys read before the failure.
		/// </summary>
		public bool load(DorvaLiaJObject jSONObject)
		{
			if (!jSONObject.isHasKey("C")) {// 判断该数据是否属于这个对象
				return false;
			}
			try {
				// 判断该数据是否属于这个对象
				if (!jSONObject.get("C").asString().Equals("2c")) {
					return false;
				}

				if (jSONObject.isHasKey("Q")) {
					this.unreadMessageNum = jSONObject.get("Q").asInt();
				}
				// The array is rebuilt into a local list and assigned only after every element
				// loads, so systemNoticeList is never left half-filled. Example: with three
				// elements where the second one's load returns false, the method returns false and
				// the existing list (or null) stays as it was, although "Q" has already been
				// applied.
				if (jSONObject.isHasKey("F")) {
					var jSONArray1 = jSONObject.get("F").asDorvaLiaJArray();
					var dataList = new List<SystemNotice>();
					for (var i = 0; i < jSONArray1.size(); i++) {
						var data = new SystemNotice();
						if (data.load(jSONArray1.get(i).asDorvaLiaJObject())) {
							dataList.Add(data);
						} else {
							// Returning here skips every key after "F"; none of them is read.
							return false;
						}
					}
					this.systemNoticeList = dataList;
				}
				if (jSONObject.isHasKey("6")) {
					var jSONObject1 = jSONObject.get("6").asDorvaLiaJObject();
					var markeSetting = new MarkeSetting();
					// Same all-or-nothing rule as the list: markeSetting is replaced only by a
					// MarkeSetting whose load succeeded.
					if (markeSetting.load(jSONObject1)) {
						this.markeSetting = markeSetting;
					} else {
						return false;
					}
				}
				if (jSONObject.isHasKey("n")) {
					this.shareUrl = jSONObject.get("n").asString();
				}
				if (jSONObject.isHasKey("7")) {
					this.isMembersCashOutInfos = jSONObject.get("7").asBool();
				}
				if (jSONObject.isHasKey("N")) {
					this.id = jSONObject.get("N").asInt();
				}
				if (jSONObject.isHasKey("f")) {
					this.membersLevelId = jSONObject.get("f").asInt();
				}
				if (jSONObject.isHasKey("k")) {
					this.phoneNum = jSONObject.get("k").asString();
				}
				if (jSONObject.isHasKey("s")) {
					this.headIco = jSONObject.get("s").asInt();
				}
				if (jSONObject.isHasKey("E")) {
					this.nickName = jSONObject.get("E").asString();
				}
				if (jSONObject.isHasKey("v")) {
					this.password = jSONObject.get("v").asString();
				}
				if (jSONObject.isHasKey("a")) {
					this.twoLevelPassword = jSONObject.get("a").asString();
				}
				if (jSONObject.isHasKey("9")) {
					this.wiaMoney = jSONObject.get("9").asLong();
				}
				if (jSONObject.isHasKey("o")) {
					this.smallMoney = jSONObject.get("o").asLong();
				}
				if (jSONObject.isHasKey("2")) {
					this.agentMoney = jSONObject.get("2").asLong();
				}
				if (jSONObject.isHasKey("P")) {
					this.prohibitStatus = jSONObject.get("P").asInt();
				}
				if (jSONObject.isHasKey("z")) {
					this.agentStatus = jSONObject.get("z").asInt();
				}
				if (jSONObject.isHasKey("U")) {
					this.authenticationStatus = jSONObject.get("U").asInt();
				}
				if (jSONObject.isHasKey("I")) {
					this.realnameStatus = jSONObject.get("I").asInt();
				}
				if (jSONObject.isHasKey("A")) {
					this.shareCode = jSONObject.get("A").asString();
				}
				if (jSONObject.isHasKey("b")) {
					this.fatherAgentCode = jSONObject.get("b").asString();
				}
				if (jSONObject.isHasKey("j")) {
					this.grandpaAgentCode = jSONObject.get("j").asString();
				}
				if (jSONObject.isHasKey("D")) {
					this.oneSonAgentNum = jSONObject.get("D").asInt();
				}
				if (jSONObject.isHasKey("S")) {
					this.twoSonAgentNum = jSONObject.get("S").asInt();
				}
				if (jSONObject.isHasKey("q")) {
					this.catNum = jSONObject.get("q").asInt();
				}
				if (jSONObject.isHasKey("X")) {
					this.registerTime = jSONObject.get("X").asLong();
				}
				if (jSONObject.isHasKey("c")) {
					this.lastLogInTime = jSONObject.get("c").asLong();
				}
				if (jSONObject.isHasKey("d")) {
					this.lastLogInIp = jSONObject.get("d").asLong();
				}
				if (jSONObject.isHasKey("p")) {
					this.lastLogOutTime = jSONObject.get("p").asLong();
				}
				if (jSONObject.isHasKey("0")) {
					this.isActivation = jSONObject.get("0").asInt();
				}
				if (jSONObject.isHasKey("1")) {
					this.updateSystemUserTime = jSONObject.get("1").asLong();
				}

				// Reached only when every present key, nested ones included, was read without
				// failure.
				return true;
			} catch (Exception) {

			}
			// Any exception from a value conversion or a nested read ends here. The exception is
			// dropped, and the caller sees only false.
			return false;
		}

		/// <summary>
		/// Nested values use their ToString text, passed through the DorvaLiaJObject string
		/// constructor, rather than their exportJSONObject form. Empty lists and a false flag are
		/// left out, just as in exportJSONObject, and there is no "C", so load does not accept this
		/// text.
		/// </summary>
		public override string ToString()
		{
			var jSONObject = new DorvaLiaJObject();

			jSONObject.Add("class", "_protocol.pojo.MemberInfo");

			if (this.unreadMessageNum != 0) {
				jSONObject.Add("unreadMessageNum", this.unreadMessageNum);
			}
			if (this.systemNoticeList != null && this.systemNoticeList.Count > 0) {
				var jSONArray1 = new DorvaLiaJArray();
				foreach (var e in this.systemNoticeList) {
					jSONArray1.Add(new DorvaLiaJObject(e.ToString()));
				}
				jSONObject.Add("systemNoticeList", jSONArray1);
			}
			if (this.markeSetting != null) {
				jSONObject.Add("markeSetting", new DorvaLiaJObject(this.markeSetting.ToString()));
			}
			if (this.shareUrl != null) {
				jSONObject.Add("shareUrl", this.shareUrl);
			}
			if (this.isMembersCashOutInfos) {
				jSONObject.Add("isMembersCashOutInfos", this.isMembersCashOutInfos);
			}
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
