/*
 * Moves one item's codes, member ids, money amounts, times and two state flags between its
 * properties and a DorvaLiaJObject tagged "2b". exportJSONObject writes only the properties that
 * are not zero or null, each under a key of one character. load accepts only that tag and copies
 * back the keys present. ToString lists the same set properties under readable names with a
 * "class" entry.
 */
using System;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;

namespace _protocol.pojo
{
	/// <summary>
	/// load accepts only objects tagged "2b", so this class reads only the output of its own
	/// exportJSONObject format.
	/// </summary>
	public class CatList : JsonProtocol
	{

		public int id { get; set;}
	
		/// <summary>
		/// 编号
		/// </summary>
		public string catCode { get; set;}
	
		/// <summary>
		/// 成交订单号
		/// </summary>
		public int dealNums { get; set;}
	
		/// <summary>
		/// 级ID
		/// </summary>
		public int levelId { get; set;}
	
		/// <summary>
		/// 员ID
		/// </summary>
		public int adoptMember { get; set;}
	
		/// <summary>
		/// 方的认养订单的会员id
		/// </summary>
		public int taransferorMember { get; set;}
	
		/// <summary>
		/// 认养金额
		/// </summary>
		public long money { get; set;}
	
		/// <summary>
		/// 时间
		/// </summary>
		public long adoptTime { get; set;}
	
		/// <summary>
		/// 小认养订单认养时间
		/// </summary>
		public long subscribeTime { get; set;}
	
		/// <summary>
		/// 0-可认养,1=认养中,2=赠送
		/// </summary>
		public int catStatus { get; set;}
	
		/// <summary>
		/// 0-未认养,1=已认养
		/// </summary>
		public int isAdopt { get; set;}
	
		/// <summary>
		/// 时间
		/// </summary>
		public long addTime { get; set;}
	
		/// <summary>
		/// 回报金额
		/// </summary>
		public long moneyToDay { get; set;}
	
		/// <summary>
		/// 回报金额更新时间
		/// </summary>
		public long moneyUpdateTime { get; set;}
	
		public DorvaLiaJObject exportJSONObject()
		{
		DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
		jSONObject.Add ("C", "2b");
			
		// Example: with id 12 and money 500, and everything else unset, the result holds "C", then
		// "X" = 12 and "e" = 500.
		if (this.id !=0)
		{
		jSONObject.Add ("X", this.id);
		}
			
		if (this.catCode != null)
		{
		jSONObject.Add ("O", this.catCode);
		}
			
		if (this.dealNums !=0)
		{
		jSONObject.Add ("8", this.dealNums);
		}
			
		if (this.levelId !=0)
		{
		jSONObject.Add ("R", this.levelId);
		}
			
		if (this.adoptMember !=0)
		{
		jSONObject.Add ("q", this.adoptMember);
		}
			
		if (this.taransferorMember !=0)
		{
		jSONObject.Add ("a", this.taransferorMember);
		}
			
		if (this.money !=0)
		{
		jSONObject.Add ("e", this.money);
		}
			
		if (this.adoptTime !=0)
		{
		jSONObject.Add ("V", this.adoptTime);
		}
			
		if (this.subscribeTime !=0)
		{
		jSONObject.Add ("F", this.subscribeTime);
		}
			
		// Per the summary, 0 means available, so an available item sends no "4" key. If the
		// receiving instance held 1 from an earlier load, it keeps showing that state.
		if (this.catStatus !=0)
		{
		jSONObject.Add ("4", this.catStatus);
		}
			
		// 0 means not adopted, so that state is never sent. It reads correctly only on an instance
		// whose isAdopt is still 0.
		if (this.isAdopt !=0)
		{
		jSONObject.Add ("5", this.isAdopt);
		}
			
		if (this.addTime !=0)
		{
		jSONObject.Add ("S", this.addTime);
		}
			
		if (this.moneyToDay !=0)
		{
		jSONObject.Add ("3", this.moneyToDay);
		}
			
		if (this.moneyUpdateTime !=0)
		{
		jSONObject.Add ("r", this.moneyUpdateTime);
		}

		return jSONObject;
		}
		
		/// <summary>
		/// Returns false when "C" is missing or different. Otherwise each property is assigned only
		/// if its key exists, and an exception thrown during conversion turns into false after the
		/// earlier keys were already copied.
		/// </summary>
		public Boolean load(DorvaLiaJObject jSONObject)
		{
		if (!jSONObject.isHasKey ("C")) {
		return false;
		}
			
		try {
		if (jSONObject.get("C").asString () != "2b") {
		return false;
		}
		
		if (jSONObject.isHasKey("X"))
		{
		this.id = jSONObject.get("X").asInt ();
		}
			
		if (jSONObject.isHasKey("O"))
		{
		this.catCode = jSONObject.get("O").asString ();
		}
			
		if (jSONObject.isHasKey("8"))
		{
		this.dealNums = jSONObject.get("8").asInt ();
		}
			
		if (jSONObject.isHasKey("R"))
		{
		this.levelId = jSONObject.get("R").asInt ();
		}
			
		if (jSONObject.isHasKey("q"))
		{
		this.adoptMember = jSONObject.get("q").asInt ();
		}
			
		if (jSONObject.isHasKey("a"))
		{
		this.taransferorMember = jSONObject.get("a").asInt ();
		}
			
		if (jSONObject.isHasKey("e"))
		{
		this.money = jSONObject.get("e").asLong ();
		}
			
		if (jSONObject.isHasKey("V"))
		{
		this.adoptTime = jSONObject.get("V").asLong ();
		}
			
		if (jSONObject.isHasKey("F"))
		{
		this.subscribeTime = jSONObject.get("F").asLong ();
		}
			
		if (jSONObject.isHasKey("4"))
		{
		this.catStatus = jSONObject.get("4").asInt ();
		}
			
		if (jSONObject.isHasKey("5"))
		{
		this.isAdopt = jSONObject.get("5").asInt ();
		}
			
		if (jSONObject.isHasKey("S"))
		{
		this.addTime = jSONObject.get("S").asLong ();
		}
			
		if (jSONObject.isHasKey("3"))
		{
		this.moneyToDay = jSONObject.get("3").asLong ();
		}
			
		if (jSONObject.isHasKey("r"))
		{
		this.moneyUpdateTime = jSONObject.get("r").asLong ();
		}

		return true;
		} catch (Exception ignored) {
		}
		return false;
		}
		
		/// <summary>
		/// Readable output with property names. It follows the same zero and null skip rules as
		/// exportJSONObject, so the two forms list the same properties.
		/// </summary>
		public override String ToString(){
		DorvaLiaJObject jsonObj = new DorvaLiaJObject ();
		jsonObj.Add ("class", "_protocol.pojo.CatList");
		
		if (this.id !=0)
		{
		jsonObj.Add ("id", this.id);
		}
			
		if (this.catCode != null)
		{
		jsonObj.Add ("catCode", this.catCode);
		}
			
		if (this.dealNums !=0)
		{
		jsonObj.Add ("dealNums", this.dealNums);
		}
			
		if (this.levelId !=0)
		{
		jsonObj.Add ("levelId", this.levelId);
		}
			
		if (this.adoptMember !=0)
		{
		jsonObj.Add ("adoptMember", this.adoptMember);
		}
			
		if (this.taransferorMember !=0)
		{
		jsonObj.Add ("taransferorMember", this.taransferorMember);
		}
			
		if (this.money !=0)
		{
		jsonObj.Add ("money", this.money);
		}
			
		if (this.adoptTime !=0)
		{
		jsonObj.Add ("adoptTime", this.adoptTime);
		}
			
		if (this.subscribeTime !=0)
		{
		jsonObj.Add ("subscribeTime", this.subscribeTime);
		}
			
		if (this.catStatus !=0)
		{
		jsonObj.Add ("catStatus", this.catStatus);
		}
			
		if (this.isAdopt !=0)
		{
		jsonObj.Add ("isAdopt", this.isAdopt);
		}
			
		if (this.addTime !=0)
		{
		jsonObj.Add ("addTime", this.addTime);
		}
			
		if (this.moneyToDay !=0)
		{
		jsonObj.Add ("moneyToDay", this.moneyToDay);
		}
			
		if (this.moneyUpdateTime !=0)
		{
		jsonObj.Add ("moneyUpdateTime", this.moneyUpdateTime);
		}
			
		return jsonObj.ToString ();
		}
		}
	}
