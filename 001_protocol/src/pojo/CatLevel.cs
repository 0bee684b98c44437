/*
 * Moves one level definition, with its prices, buying window, yield settings and status, between
 * its properties and a DorvaLiaJObject tagged "2f". exportJSONObject writes only the properties
 * that are not zero or null, each under a key of one character. load accepts only the matching tag
 * and fills only the keys it finds. ToString gives the same set properties under readable names.
 */
using System;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;

namespace _protocol.pojo
{

	public class CatLevel : JsonProtocol
	{

		public int id { get; set;}
	
		/// <summary>
		/// 名
		/// </summary>
		public int rank { get; set;}
	
		/// <summary>
		/// 类名称
		/// </summary>
		public string sortName { get; set;}
	
		/// <summary>
		/// 等级名称
		/// </summary>
		public string gradeName { get; set;}
	
		/// <summary>
		/// 低价
		/// </summary>
		public long priceLow { get; set;}
	
		/// <summary>
		/// 高价
		/// </summary>
		public long priceHigh { get; set;}
	
		/// <summary>
		/// 认养时间段开始，时间
		/// </summary>
		public long buyTimeStart { get; set;}
	
		/// <summary>
		/// 结束，时间戳
		/// </summary>
		public long buyTimeEnd { get; set;}
	
		/// <summary>
		/// 简单的等级
		/// </summary>
		public int catGrade { get; set;}
	
		/// <summary>
		/// 币数量
		/// </summary>
		public long wiaCoin { get; set;}
	
		/// <summary>
		/// ）
		/// </summary>
		public int yieldDay { get; set;}
	
		/// <summary>
		/// 益率*万分之一，存放万分之１的话，就乘以１万
		/// </summary>
		public long yieldRate { get; set;}
	
		/// <summary>
		/// 小认养金额
		/// </summary>
		public int subscribeSmallMoney { get; set;}
	
		/// <summary>
		/// 添加时间
		/// </summary>
		public long addTime { get; set;}
	
		/// <summary>
		/// 00=开，1=关闭
		/// </summary>
		public int status { get; set;}
	
		/// <summary>
		/// Example: with rank 3 and priceLow 100, and everything else unset, the result holds "C",
		/// then "Z" = 3 and "6" = 100.
		/// </summary>
		public DorvaLiaJObject exportJSONObject()
		{
		DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
		jSONObject.Add ("C", "2f");
			
		if (this.id !=0)
		{
		jSONObject.Add ("u", this.id);
		}
			
		if (this.rank !=0)
		{
		jSONObject.Add ("Z", this.rank);
		}
			
		if (this.sortName != null)
		{
		jSONObject.Add ("O", this.sortName);
		}
			
		if (this.gradeName != null)
		{
		jSONObject.Add ("Q", this.gradeName);
		}
			
		// Prices and times pass through unchanged. Nothing here compares priceLow with priceHigh,
		// or buyTimeStart with buyTimeEnd.
		if (this.priceLow !=0)
		{
		jSONObject.Add ("6", this.priceLow);
		}
			
		if (this.priceHigh !=0)
		{
		jSONObject.Add ("G", this.priceHigh);
		}
			
		if (this.buyTimeStart !=0)
		{
		jSONObject.Add ("N", this.buyTimeStart);
		}
			
		if (this.buyTimeEnd !=0)
		{
		jSONObject.Add ("B", this.buyTimeEnd);
		}
			
		if (this.catGrade !=0)
		{
		jSONObject.Add ("I", this.catGrade);
		}
			
		if (this.wiaCoin !=0)
		{
		jSONObject.Add ("R", this.wiaCoin);
		}
			
		if (this.yieldDay !=0)
		{
		jSONObject.Add ("x", this.yieldDay);
		}
			
		// The stored long is sent as it is, with no scaling. Any conversion by ten thousand that
		// the summary above describes happens outside this class.
		if (this.yieldRate !=0)
		{
		jSONObject.Add ("e", this.yieldRate);
		}
			
		if (this.subscribeSmallMoney !=0)
		{
		jSONObject.Add ("F", this.subscribeSmallMoney);
		}
			
		if (this.addTime !=0)
		{
		jSONObject.Add ("i", this.addTime);
		}
			
		// The summary gives 0 as open, so an open level sends no "S" key. A receiver shows it as
		// open only if its own status was still 0 before load.
		if (this.status !=0)
		{
		jSONObject.Add ("S", this.status);
		}

		return jSONObject;
		}
		
		/// <summary>
		/// The tag is checked first. A missing key leaves its property unchanged, and any exception
		/// thrown while converting gives false, with earlier properties already assigned.
		/// </summary>
		public Boolean load(DorvaLiaJObject jSONObject)
		{
		if (!jSONObject.isHasKey ("C")) {
		return false;
		}
			
		try {
		if (jSONObject.get("C").asString () != "2f") {
		return false;
		}
		
		if (jSONObject.isHasKey("u"))
		{
		this.id = jSONObject.get("u").asInt ();
		}
			
		if (jSONObject.isHasKey("Z"))
		{
		this.rank = jSONObject.get("Z").asInt ();
		}
			
		if (jSONObject.isHasKey("O"))
		{
		this.sortName = jSONObject.get("O").asString ();
		}
			
		if (jSONObject.isHasKey("Q"))
		{
		this.gradeName = jSONObject.get("Q").asString ();
		}
			
		if (jSONObject.isHasKey("6"))
		{
		this.priceLow = jSONObject.get("6").asLong ();
		}
			
		if (jSONObject.isHasKey("G"))
		{
		this.priceHigh = jSONObject.get("G").asLong ();
		}
			
		if (jSONObject.isHasKey("N"))
		{
		this.buyTimeStart = jSONObject.get("N").asLong ();
		}
			
		if (jSONObject.isHasKey("B"))
		{
		this.buyTimeEnd = jSONObject.get("B").asLong ();
		}
			
		if (jSONObject.isHasKey("I"))
		{
		this.catGrade = jSONObject.get("I").asInt ();
		}
			
		if (jSONObject.isHasKey("R"))
		{
		this.wiaCoin = jSONObject.get("R").asLong ();
		}
			
		if (jSONObject.isHasKey("x"))
		{
		this.yieldDay = jSONObject.get("x").asInt ();
		}
			
		if (jSONObject.isHasKey("e"))
		{
		this.yieldRate = jSONObject.get("e").asLong ();
		}
			
		if (jSONObject.isHasKey("F"))
		{
		this.subscribeSmallMoney = jSONObject.get("F").asInt ();
		}
			
		if (jSONObject.isHasKey("i"))
		{
		this.addTime = jSONObject.get("i").asLong ();
		}
			
		if (jSONObject.isHasKey("S"))
		{
		this.status = jSONObject.get("S").asInt ();
		}

		return true;
		} catch (Exception ignored) {
		}
		return false;
		}
		
		/// <summary>
		/// The readable form uses property names and a "class" entry, following the same skip rules
		/// as exportJSONObject. It cannot be passed back to load because it has no "C" tag.
		/// </summary>
		public override String ToString(){
		DorvaLiaJObject jsonObj = new DorvaLiaJObject ();
		jsonObj.Add ("class", "_protocol.pojo.CatLevel");
		
		if (this.id !=0)
		{
		jsonObj.Add ("id", this.id);
		}
			
		if (this.rank !=0)
		{
		jsonObj.Add ("rank", this.rank);
		}
			
		if (this.sortName != null)
		{
		jsonObj.Add ("sortName", this.sortName);
		}
			
		if (this.gradeName != null)
		{
		jsonObj.Add ("gradeName", this.gradeName);
		}
			
		if (this.priceLow !=0)
		{
		jsonObj.Add ("priceLow", this.priceLow);
		}
			
		if (this.priceHigh !=0)
		{
		jsonObj.Add ("priceHigh", this.priceHigh);
		}
			
		if (this.buyTimeStart !=0)
		{
		jsonObj.Add ("buyTimeStart", this.buyTimeStart);
		}
			
		if (this.buyTimeEnd !=0)
		{
		jsonObj.Add ("buyTimeEnd", this.buyTimeEnd);
		}
			
		if (this.catGrade !=0)
		{
		jsonObj.Add ("catGrade", this.catGrade);
		}

		if (this.wiaCoin !=0)
		{
		jsonObj.Add ("wiaCoin", this.wiaCoin);
		}
			
		if (this.yieldDay !=0)
		{
		jsonObj.Add ("yieldDay", this.yieldDay);
		}
			
		if (this.yieldRate !=0)
		{
		jsonObj.Add ("yieldRate", this.yieldRate);
		}

		if (this.subscribeSmallMoney !=0)
		{
		jsonObj.Add ("subscribeSmallMoney", this.subscribeSmallMoney);
		}
			
		if (this.addTime !=0)
		{
		jsonObj.Add ("addTime", this.addTime);
		}
			
		if (this.status !=0)
		{
		jsonObj.Add ("status", this.status);
		}
			
		return jsonObj.ToString ();
		}
		}
	}
