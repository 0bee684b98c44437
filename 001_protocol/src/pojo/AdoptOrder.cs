/*
 * Holds an adoption order record with the same properties as AdoptMyOrder, minus primaryMoney,
 * sellOutMoney, orderType and expectedReturn, and converts it to and from a DorvaLiaJObject keyed
 * by single characters. exportJSONObject writes its type tag under "C" and every property that is
 * nonzero or non-null. load checks that tag and reads back the keys it finds. ToString renders the
 * same properties under their full names. The tag and key letters differ from AdoptMyOrder's, so
 * either class's load returns false on the other's export.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;
namespace _protocol.pojo
{
  /// <summary>
  /// No constructor is declared, so a new instance has every property at 0 or null and exports only
  /// the "C" entry.
  /// </summary>
  public class AdoptOrder : JsonProtocol
  {
    /// <summary>
    /// The STATUS_ values 1 to 8 are the states that status takes. 0 matches none of them and is
    /// the one status value that export leaves out.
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
    /// The TYPE_ values 1 to 4 are for type, and the same zero rule applies.
    /// </summary>
    public static readonly int TYPE_MAKE_APPOINTMENT = 1;
    public static readonly int TYPE_SYSTEM = 2;
    public static readonly int TYPE_RUSH_BUY = 3;
    public static readonly int TYPE_CONTINUOUS_BREED = 4;

    /// <summary>
    /// PROFIT_MONEY_SYSTEM and ADOPT_SMALL_MONEY are both 0, which equals the skip value in
    /// exportJSONObject. A profitMoney or adoptSmallMoney set to either constant is not written
    /// under "z" or "R" and reaches a receiver only as a missing key.
    /// </summary>
    public static readonly int PROFIT_MONEY_SYSTEM = 0;

    public static readonly int ADOPT_SMALL_MONEY = 0;

    /// <summary>
    /// Numeric properties treat 0 as unset, and string properties treat null as unset. An empty
    /// string counts as set and is exported.
    /// </summary>
    public int id { get; set; }
    public int subscribeOrderId { get; set; }
    public int catListId { get; set; }
    public string adoptCode { get; set; }
    public int adoptMember { get; set; }
    public int transferorMember { get; set; }
    public string sortName { get; set; }
    public string gradeName { get; set; }
    public int adoptSmallMoney { get; set; }
    public long money { get; set; }
    public int yieldDay { get; set; }
    public long yieldRate { get; set; }
    public long profitMoney { get; set; }
    public long wiaCoin { get; set; }
    public string adoptMemberPayImg { get; set; }
    public int status { get; set; }
    public int type { get; set; }
    public long adoptTime { get; set; }
    public long addTime { get; set; }
    public long endTime { get; set; }
    public string webUploadImg { get; set; }
    public string memberRemark { get; set; }
    public long initMoney { get; set; }

    /// <summary>
    /// Builds a new object on each call. For example, with id 12 and status 2 and everything else
    /// at its default, the result holds "C", "Y" = 12 and "n" = 2 and nothing more.
    /// </summary>
    public DorvaLiaJObject exportJSONObject()
    {
      DorvaLiaJObject bb = new DorvaLiaJObject();
      // The tag must match the one load compares against. Changing one without the other makes
      // every load return false.
      bb.Add("C", "2x");

      if (id != 0)
      {
        bb.Add("Y", id);
      }
      if (subscribeOrderId != 0)
      {
        bb.Add("B", subscribeOrderId);
      }
      if (catListId != 0)
      {
        bb.Add("4", catListId);
      }
      if (adoptCode != null)
      {
        bb.Add("2", adoptCode);
      }
      if (adoptMember != 0)
      {
        bb.Add("S", adoptMember);
      }
      if (transferorMember != 0)
      {
        bb.Add("K", transferorMember);
      }
      if (sortName != null)
      {
        bb.Add("v", sortName);
      }
      if (gradeName != null)
      {
        bb.Add("c", gradeName);
      }
      if (adoptSmallMoney != 0)
      {
        bb.Add("R", adoptSmallMoney);
      }
      if (money != 0)
      {
        bb.Add("p", money);
      }
      if (yieldDay != 0)
      {
        bb.Add("j", yieldDay);
      }
      if (yieldRate != 0)
      {
        bb.Add("P", yieldRate);
      }
      if (profitMoney != 0)
      {
        bb.Add("z", profitMoney);
      }
      if (wiaCoin != 0)
      {
        bb.Add("x", wiaCoin);
      }
      if (adoptMemberPayImg != null)
      {
        bb.Add("5", adoptMemberPayImg);
      }
      if (status != 0)
      {
        bb.Add("n", status);
      }
      if (type != 0)
      {
        bb.Add("i", type);
      }
      if (adoptTime != 0)
      {
        bb.Add("N", adoptTime);
      }
      if (addTime != 0)
      {
        bb.Add("y", addTime);
      }
      if (endTime != 0)
      {
        // endTime goes under "X", which AdoptMyOrder uses for id, so the key tables of the two
        // classes must not be mixed when editing.
        bb.Add("X", endTime);
      }
      if (webUploadImg != null)
      {
        bb.Add("g", webUploadImg);
      }
      if (memberRemark != null)
      {
        bb.Add("Z", memberRemark);
      }
      if (initMoney != 0)
      {
        bb.Add("W", initMoney);
      }
      return bb;
    }

    /// <summary>
    /// Only keys present in the object overwrite properties. Absent keys leave the current values,
    /// so reusing an instance can mix old and new data.
    /// </summary>
    public bool load(DorvaLiaJObject jSONObject)
    {
      // Checked outside the try so that a missing tag returns false before any lookup.
      if (!jSONObject.isHasKey("C"))
      {
        return false;
      }

      try
      {
        if (!jSONObject.get("C").asString().Equals("2x"))
        {
          return false;
        }

        // Each key read here must match the key exportJSONObject writes for the same property,
        // such as "Y" for id.
        if (jSONObject.isHasKey("Y"))
        {
          id = jSONObject.get("Y").asInt();
        }
        if (jSONObject.isHasKey("B"))
        {
          subscribeOrderId = jSONObject.get("B").asInt();
        }
        if (jSONObject.isHasKey("4"))
        {
          catListId = jSONObject.get("4").asInt();
        }
        if (jSONObject.isHasKey("2"))
        {
          adoptCode = jSONObject.get("2").asString();
        }
        if (jSONObject.isHasKey("S"))
        {
          adoptMember = jSONObject.get("S").asInt();
        }
        if (jSONObject.isHasKey("K"))
        {
          transferorMember = jSONObject.get("K").asInt();
        }
        if (jSONObject.isHasKey("v"))
        {
          sortName = jSONObject.get("v").asString();
        }
        if (jSONObject.isHasKey("c"))
        {
          gradeName = jSONObject.get("c").asString();
        }
        if (jSONObject.isHasKey("R"))
        {
          adoptSmallMoney = jSONObject.get("R").asInt();
        }
        if (jSONObject.isHasKey("p"))
        {
          money = jSONObject.get("p").asLong();
        }
        if (jSONObject.isHasKey("j"))
        {
          yieldDay = jSONObject.get("j").asInt();
        }
        if (jSONObject.isHasKey("P"))
        {
          yieldRate = jSONObject.get("P").asLong();
        }
        if (jSONObject.isHasKey("z"))
        {
          profitMoney = jSONObject.get("z").asLong();
        }
        if (jSONObject.isHasKey("x"))
        {
          wiaCoin = jSONObject.get("x").asLong();
        }
        if (jSONObject.isHasKey("5"))
        {
          adoptMemberPayImg = jSONObject.get("5").asString();
        }
        if (jSONObject.isHasKey("n"))
        {
          status = jSONObject.get("n").asInt();
        }
        if (jSONObject.isHasKey("i"))
        {
          type = jSONObject.get("i").asInt();
        }
        if (jSONObject.isHasKey("N"))
        {
          adoptTime = jSONObject.get("N").asLong();
        }
        if (jSONObject.isHasKey("y"))
        {
          addTime = jSONObject.get("y").asLong();
        }
        if (jSONObject.isHasKey("X"))
        {
          endTime = jSONObject.get("X").asLong();
        }
        if (jSONObject.isHasKey("g"))
        {
          webUploadImg = jSONObject.get("g").asString();
        }
        if (jSONObject.isHasKey("Z"))
        {
          memberRemark = jSONObject.get("Z").asString();
        }
        if (jSONObject.isHasKey("W"))
        {
          initMoney = jSONObject.get("W").asLong();
        }
        return true;
      }
      catch (Exception)
      {
      }

      // Any exception inside the try is swallowed. Properties assigned before the failing key stay
      // changed, so false does not mean the instance is untouched.
      return false;
    }

    /// <summary>
    /// Text view using full property names, with the same omission of 0 and null values as
    /// exportJSONObject.
    /// </summary>
    public override string ToString()
    {
      DorvaLiaJObject bb = new DorvaLiaJObject();
      // Uses "class" instead of the "C" tag, so this text cannot pass the tag check in load.
      bb.Add("class", "_protocol.pojo.AdoptOrder");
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
