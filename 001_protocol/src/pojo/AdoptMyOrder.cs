/*
 * Holds one adoption order record and converts it to and from a compact DorvaLiaJObject keyed by
 * single characters, plus a JSON text keyed by full property names. exportJSONObject writes a type
 * tag under "C" and then each property that is nonzero or non-null under its own key. load checks
 * that tag before reading properties back with the same keys. The two methods share only the key
 * table written into them, so a key changed in one must change in the other. Default values (0 or
 * null) are never sent, so a receiver sees them only as absent keys.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;
namespace _protocol.pojo
{
  /// <summary>
  /// Properties start at their defaults (0 or null), so a new instance exports only the "C" entry.
  /// </summary>
  public class AdoptMyOrder : JsonProtocol
  {
    /// <summary>
    /// primaryMoney, sellOutMoney and orderType have no description and travel under keys "b", "c"
    /// and "j". They follow the same rule as the rest: a value of 0 is left out on export, and on
    /// load an absent key leaves the property as it was.
    /// </summary>
    public long primaryMoney { get; set; }
    public long sellOutMoney { get; set; }
    public int orderType { get; set; }
    /// <summary>
    /// 预计收益 
    /// </summary>
    public string expectedReturn { get; set; }
    /// <summary>
    /// 认养ID 
    /// </summary>
	public int id { get; set; }
    /// <summary>
    /// 预约认养ID 
    /// </summary>
	public int subscribeOrderId { get; set; }
    /// <summary>
    /// 宠物信息ID
    /// </summary>
	public int catListId { get; set; }
    /// <summary>
    /// 认养编号 
    /// </summary>
	public string adoptCode { get; set; }
    /// <summary>
    /// 认领用户 
    /// </summary>
	public int adoptMember { get; set; }
    /// <summary>
    /// 转让人ID 
    /// </summary>
	public int transferorMember { get; set; }
    /// <summary>
    /// 宠物名
    /// </summary>
	public string sortName { get; set; }
    /// <summary>
    /// 等级名称 
    /// </summary>
	public string gradeName { get; set; }
    /// <summary>
    /// 认养小类ID 
    /// </summary>
    public static readonly int ADOPT_SMALL_MONEY = 0;

    /// <summary>
    /// Because export skips zeros, an adoptSmallMoney equal to ADOPT_SMALL_MONEY (0) is never
    /// written under "t". A receiver that loads into a new instance still ends up with 0, so the
    /// value survives the round trip only through the default.
    /// </summary>
    public int adoptSmallMoney { get; set; }
    /// <summary>
    /// 认养资金 
    /// </summary>
	public long money { get; set; }
    /// <summary>
    /// 赠送天数 
    /// </summary>
	public int yieldDay { get; set; }
    /// <summary>
    /// 收益比例 
    /// </summary>
	public long yieldRate { get; set; }
    /// <summary>
    /// 返现 
    /// </summary>
    public static readonly int PROFIT_MONEY_SYSTEM = 0;

    /// <summary>
    /// Like adoptSmallMoney, a profitMoney equal to PROFIT_MONEY_SYSTEM (0) is not written under
    /// "V" and reaches the other side only as a missing key.
    /// </summary>
    public long profitMoney { get; set; }
    /// <summary>
    /// 赠送WIA币
    /// </summary>
	public long wiaCoin { get; set; }
    /// <summary>
    /// 认领用户打款凭证 
    /// </summary>
	public string adoptMemberPayImg { get; set; }
    /// <summary>
    /// 认养状态 1：已成功-可以回收 2：等待用户支付 3：等待卖家确认中 4：要重新打款 5：放弃打款  6. 系统回收 7. 冻结 8. 结束
    /// </summary>
    public static readonly int STATUS_SUECCES = 1;
    public static readonly int STATUS_WAIT_PAY = 2;
    public static readonly int STATUS_WAIT_SELLER_CONFIRM = 3;
    public static readonly int STATUS_AGAIN_PAY = 4;
    public static readonly int STATUS_GIVE_UP_PAY = 5;
    public static readonly int STATUS_SYSTEM = 6;
    public static readonly int STATUS_FREEZE = 7;
    public static readonly int STATUS_END = 8;

    /// <summary>
    /// Holds one of the STATUS_ values 1 to 8 above. 0 is outside that range and is the only status
    /// value that export leaves out of key "r".
    /// </summary>
    public int status { get; set; }
    /// <summary>
    /// 认养类型 1: 预约 2 : 系统 3. 即时认养 4. 连续繁育 
    /// </summary>
    public static readonly int TYPE_MAKE_APPOINTMENT = 1;
    public static readonly int TYPE_SYSTEM = 2;
    public static readonly int TYPE_RUSH_BUY = 3;
    public static readonly int TYPE_CONTINUOUS_BREED = 4;

    /// <summary>
    /// Holds one of the TYPE_ values 1 to 4. As with status, a value of 0 means no key "9" is
    /// written.
    /// </summary>
    public int type { get; set; }
    /// <summary>
    /// 认领用户打款时间 
    /// </summary>
	public long adoptTime { get; set; }
    /// <summary>
    /// 添加时间 
    /// </summary>
	public long addTime { get; set; }
    /// <summary>
    /// 结束时间 
    /// </summary>
	public long endTime { get; set; }
    /// <summary>
    /// 认领用户上传凭证 
    /// </summary>
	public string webUploadImg { get; set; }
    /// <summary>
    /// 认领用户备注 
    /// </summary>
	public string memberRemark { get; set; }
    /// <summary>
    /// 认养初始化资金 
    /// </summary>
	public long initMoney { get; set; }
    /// <summary>
    /// Builds a fresh object on each call, so later changes to this instance do not reach an object
    /// already returned.
    /// </summary>
    public DorvaLiaJObject exportJSONObject()
    {
      DorvaLiaJObject bb = new DorvaLiaJObject();
      // The "C" entry is written first and unconditionally. load refuses any object without this
      // exact value, so it must stay in step with the check in load.
      bb.Add("C", "6j");
      if (primaryMoney != 0)
      {
        bb.Add("b", primaryMoney);
      }

      if (sellOutMoney != 0)
      {
        bb.Add("c", sellOutMoney);
      }

      if (orderType != 0)
      {
        bb.Add("j", orderType);
      }

      // String properties are tested only against null, so an empty string is still written and
      // loads back as empty. Numeric properties are tested against 0 instead.
      if (expectedReturn != null)
      {
        bb.Add("4", expectedReturn);
      }

      if (id != 0)
      {
        bb.Add("X", id);
      }

      if (subscribeOrderId != 0)
      {
        bb.Add("n", subscribeOrderId);
      }

      if (catListId != 0)
      {
        bb.Add("z", catListId);
      }

      if (adoptCode != null)
      {
        bb.Add("D", adoptCode);
      }

      if (adoptMember != 0)
      {
        bb.Add("R", adoptMember);
      }

      if (transferorMember != 0)
      {
        bb.Add("d", transferorMember);
      }

      if (sortName != null)
      {
        bb.Add("P", sortName);
      }

      if (gradeName != null)
      {
        bb.Add("5", gradeName);
      }

      if (adoptSmallMoney != 0)
      {
        bb.Add("t", adoptSmallMoney);
      }

      if (money != 0)
      {
        bb.Add("M", money);
      }

      if (yieldDay != 0)
      {
        bb.Add("a", yieldDay);
      }

      if (yieldRate != 0)
      {
        bb.Add("q", yieldRate);
      }

      if (profitMoney != 0)
      {
        bb.Add("V", profitMoney);
      }

      if (wiaCoin != 0)
      {
        bb.Add("p", wiaCoin);
      }

      if (adoptMemberPayImg != null)
      {
        bb.Add("o", adoptMemberPayImg);
      }

      if (status != 0)
      {
        bb.Add("r", status);
      }

      if (type != 0)
      {
        bb.Add("9", type);
      }

      if (adoptTime != 0)
      {
        bb.Add("v", adoptTime);
      }

      if (addTime != 0)
      {
        bb.Add("Q", addTime);
      }

      if (endTime != 0)
      {
        bb.Add("J", endTime);
      }

      if (webUploadImg != null)
      {
        bb.Add("E", webUploadImg);
      }

      if (memberRemark != null)
      {
        bb.Add("e", memberRemark);
      }

      if (initMoney != 0)
      {
        bb.Add("I", initMoney);
      }

      return bb;
    }

    /// <summary>
    /// Reads properties back from an object shaped like exportJSONObject's output and reports
    /// success. It assigns only properties whose key is present, so loading into a reused instance
    /// keeps earlier values for absent keys. For example, an instance with status 3 that loads an
    /// object lacking "r" still has status 3.
    /// </summary>
    public bool load(DorvaLiaJObject jSONObject)
    {
      // The presence check comes before the try block, so an object without "C" returns false with
      // no property touched.
      if (!jSONObject.isHasKey("C"))
      {
        return false;
      }

      try
      {
        // A tag with any other value returns false before any property is assigned.
        if (!jSONObject.get("C").asString().Equals("6j"))
        {
          return false;
        }

        if (jSONObject.isHasKey("b"))
        {
          primaryMoney = jSONObject.get("b").asLong();
        }

        if (jSONObject.isHasKey("c"))
        {
          sellOutMoney = jSONObject.get("c").asLong();
        }

        if (jSONObject.isHasKey("j"))
        {
          orderType = jSONObject.get("j").asInt();
        }

        if (jSONObject.isHasKey("4"))
        {
          expectedReturn = jSONObject.get("4").asString();
        }

        if (jSONObject.isHasKey("X"))
        {
          id = jSONObject.get("X").asInt();
        }

        if (jSONObject.isHasKey("n"))
        {
          subscribeOrderId = jSONObject.get("n").asInt();
        }

        if (jSONObject.isHasKey("z"))
        {
          catListId = jSONObject.get("z").asInt();
        }

        if (jSONObject.isHasKey("D"))
        {
          adoptCode = jSONObject.get("D").asString();
        }

        if (jSONObject.isHasKey("R"))
        {
          adoptMember = jSONObject.get("R").asInt();
        }

        if (jSONObject.isHasKey("d"))
        {
          transferorMember = jSONObject.get("d").asInt();
        }

        if (jSONObject.isHasKey("P"))
        {
          sortName = jSONObject.get("P").asString();
        }

        if (jSONObject.isHasKey("5"))
        {
          gradeName = jSONObject.get("5").asString();
        }

        if (jSONObject.isHasKey("t"))
        {
          adoptSmallMoney = jSONObject.get("t").asInt();
        }

        if (jSONObject.isHasKey("M"))
        {
          money = jSONObject.get("M").asLong();
        }

        if (jSONObject.isHasKey("a"))
        {
          yieldDay = jSONObject.get("a").asInt();
        }

        if (jSONObject.isHasKey("q"))
        {
          yieldRate = jSONObject.get("q").asLong();
        }

        if (jSONObject.isHasKey("V"))
        {
          profitMoney = jSONObject.get("V").asLong();
        }

        if (jSONObject.isHasKey("p"))
        {
          wiaCoin = jSONObject.get("p").asLong();
        }

        if (jSONObject.isHasKey("o"))
        {
          adoptMemberPayImg = jSONObject.get("o").asString();
        }

        if (jSONObject.isHasKey("r"))
        {
          status = jSONObject.get("r").asInt();
        }

        if (jSONObject.isHasKey("9"))
        {
          type = jSONObject.get("9").asInt();
        }

        if (jSONObject.isHasKey("v"))
        {
          adoptTime = jSONObject.get("v").asLong();
        }

        if (jSONObject.isHasKey("Q"))
        {
          addTime = jSONObject.get("Q").asLong();
        }

        if (jSONObject.isHasKey("J"))
        {
          endTime = jSONObject.get("J").asLong();
        }

        if (jSONObject.isHasKey("E"))
        {
          webUploadImg = jSONObject.get("E").asString();
        }

        if (jSONObject.isHasKey("e"))
        {
          memberRemark = jSONObject.get("e").asString();
        }

        if (jSONObject.isHasKey("I"))
        {
          initMoney = jSONObject.get("I").asLong();
        }

        // Reaching here means every present key converted. Any exception from get or a conversion
        // is caught below instead.
        return true;
      }
      catch (Exception)
      {
      }

      // Exceptions are swallowed and reported only as false. Properties assigned before the
      // failing key keep their new values, so the instance may be partly updated.
      return false;
    }

    /// <summary>
    /// Produces display text with full property names. It applies the same zero/null omission as
    /// exportJSONObject but uses a different key set.
    /// </summary>
    public override string ToString()
    {
      DorvaLiaJObject bb = new DorvaLiaJObject();
      // The "class" entry takes the place of the "C" tag, so this output lacks "C" and load would
      // return false for it if it were parsed back.
      bb.Add("class", "_protocol.pojo.AdoptMyOrder");
      if (primaryMoney != 0)
      {
        bb.Add("primaryMoney", primaryMoney);
      }

      if (sellOutMoney != 0)
      {
        bb.Add("sellOutMoney", sellOutMoney);
      }

      if (orderType != 0)
      {
        bb.Add("orderType", orderType);
      }

      if (expectedReturn != null)
      {
        bb.Add("expectedReturn", expectedReturn);
      }

      if (id != 0)
      {
        bb.Add("id", id);
      }

      if (subscribeOrderId != 0)
      {
        bb.Add("subscribeOrderId", subscribeOrderId);
      }

      if (catListId != 0)
      {
        bb.Add("catListId", catListId);
      }

      if (adoptCode != null)
      {
        bb.Add("adoptCode", adoptCode);
      }

      if (adoptMember != 0)
      {
        bb.Add("adoptMember", adoptMember);
      }

      if (transferorMember != 0)
      {
        bb.Add("transferorMember", transferorMember);
      }

      if (sortName != null)
      {
        bb.Add("sortName", sortName);
      }

      if (gradeName != null)
      {
        bb.Add("gradeName", gradeName);
      }

      if (adoptSmallMoney != 0)
      {
        bb.Add("adoptSmallMoney", adoptSmallMoney);
      }

      if (money != 0)
      {
        bb.Add("money", money);
      }

      if (yieldDay != 0)
      {
        bb.Add("yieldDay", yieldDay);
      }

      if (yieldRate != 0)
      {
        bb.Add("yieldRate", yieldRate);
      }

      if (profitMoney != 0)
      {
        bb.Add("profitMoney", profitMoney);
      }

      if (wiaCoin != 0)
      {
        bb.Add("wiaCoin", wiaCoin);
      }

      if (adoptMemberPayImg != null)
      {
        bb.Add("adoptMemberPayImg", adoptMemberPayImg);
      }

      if (status != 0)
      {
        bb.Add("status", status);
      }

      if (type != 0)
      {
        bb.Add("type", type);
      }

      if (adoptTime != 0)
      {
        bb.Add("adoptTime", adoptTime);
      }

      if (addTime != 0)
      {
        bb.Add("addTime", addTime);
      }

      if (endTime != 0)
      {
        bb.Add("endTime", endTime);
      }

      if (webUploadImg != null)
      {
        bb.Add("webUploadImg", webUploadImg);
      }

      if (memberRemark != null)
      {
        bb.Add("memberRemark", memberRemark);
      }

      if (initMoney != 0)
      {
        bb.Add("initMoney", initMoney);
      }

      return bb.ToString();
    }
  }
}
