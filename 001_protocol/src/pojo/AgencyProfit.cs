/*
 * Moves a flat record of ids, names, amounts and times between its properties and a
 * DorvaLiaJObject tagged "3C", and gives a readable ToString. exportJSONObject writes each
 * property that is not zero or null under a key of one character. load rejects input whose "C"
 * entry is missing or different, then fills only the properties whose keys appear. ToString lists
 * the same set properties under their own names, along with a "class" entry.
 */
using System;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;

namespace _protocol.pojo
{
	/// <summary>
	/// Every property is a plain scalar with no nested object. load can therefore fail only on a
	/// missing or wrong tag, or on an exception thrown while converting a value.
	/// </summary>
	public class AgencyProfit : JsonProtocol
	{
		 
		/// <summary>
        /// 返
		/// </summary>
		public int id { get; set; }

        /// <summary>
        /// 返佣编号
        /// </summary>
         public string agentNum { get; set; }
	
		/// <summary>
		/// 昵称
		/// </summary>
		public string agentNickName { get; set; }
	
		/// <summary>
		/// 收益
		/// </summary>
		public long profit { get; set; }
	
		/// <summary>
		/// 收益比例（百分比）
		/// </summary>
		 public long royaltyRatio { get; set; }

        /// <summary>
        ///订单
        /// </summary>
        public string orderNum { get; set; }
	
		/// <summary>
		/// 交易时间
		/// </summary>
		public long transactionTime { get; set; }
	
		/// <summary>
		/// 认养人
		/// </summary>
		 public string adopter { get; set; }

        /// <summary>
        /// 转让人
        /// </summary>
        public string transferred { get; set; }
	
		/// <summary>
		/// 品种
		/// </summary>
		public string varieties { get; set; }
	
		/// <summary>
		/// 价
		/// </summary>
		 public long value { get; set; }

        /// <summary>
        ///合约收益
        /// </summary>
        public string contractRevenue { get; set; }
	
		/// <summary>
		/// 相当等
		/// </summary>
		public string grade { get; set; }
	
		/// <summary>
		/// 合约等级
		/// </summary>
		public int levelId { get; set; }
	
	   /// <summary>
	   /// These are static, not instance data, so exportJSONObject, load and ToString never write
	   /// or read them.
	   /// </summary>
	   public static readonly long  ONE_ROYALTY_RATIO = 80L;

	   /// <summary>
	   /// 二比例
	   /// </summary>
		public static readonly long  TWO_ROYALTY_RATIO = 30L;
	
		/// <summary>
		/// Example: with id 7 and profit 1200 and everything else unset, the result holds "C", then
		/// "N" = 7 and "O" = 1200.
		/// </summary>
		public DorvaLiaJObject exportJSONObject()
		{
		DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
		jSONObject.Add ("C", "3C");
			
		if (this.id !=0)
		{
		jSONObject.Add ("N", this.id);
		}
			
		if (this.agentNum != null)
		{
		jSONObject.Add ("s", this.agentNum);
		}
			
		if (this.agentNickName != null)
		{
		jSONObject.Add ("B", this.agentNickName);
		}
			
		if (this.profit !=0)
		{
		// The upper-case "O" used here and the lower-case "o" used for contractRevenue are two
		// different keys. A rename must keep them as distinct strings, or one value would
		// overwrite the other.
		jSONObject.Add ("O", this.profit);
		}
			
		if (this.royaltyRatio !=0)
		{
		jSONObject.Add ("D", this.royaltyRatio);
		}
			
		if (this.orderNum != null)
		{
		jSONObject.Add ("x", this.orderNum);
		}
			
		if (this.transactionTime !=0)
		{
		jSONObject.Add ("0", this.transactionTime);
		}
			
		if (this.adopter != null)
		{
		jSONObject.Add ("a", this.adopter);
		}
			
		if (this.transferred != null)
		{
		jSONObject.Add ("w", this.transferred);
		}
			
		if (this.varieties != null)
		{
		jSONObject.Add ("c", this.varieties);
		}
			
		if (this.value !=0)
		{
		jSONObject.Add ("m", this.value);
		}
			
		// contractRevenue is a string, so an empty string is still sent. Only null is skipped.
		if (this.contractRevenue != null)
		{
		jSONObject.Add ("o", this.contractRevenue);
		}
			
		if (this.grade != null)
		{
		jSONObject.Add ("l", this.grade);
		}
			
		if (this.levelId !=0)
		{
		jSONObject.Add ("i", this.levelId);
		}

		return jSONObject;
		}
		
		/// <summary>
		/// A key that is absent leaves its property as it was. If any conversion throws, the method
		/// returns false, but the properties read before that key have already been assigned.
		/// </summary>
		public Boolean load(DorvaLiaJObject jSONObject)
		{
		if (!jSONObject.isHasKey ("C")) {
		return false;
		}
			
		try {
		if (jSONObject.get("C").asString () != "3C") {
		return false;
		}
		
		if (jSONObject.isHasKey("N"))
		{
		this.id = jSONObject.get("N").asInt ();
		}
			
		if (jSONObject.isHasKey("s"))
		{
		this.agentNum = jSONObject.get("s").asString ();
		}
			
		if (jSONObject.isHasKey("B"))
		{
		this.agentNickName = jSONObject.get("B").asString ();
		}
			
		if (jSONObject.isHasKey("O"))
		{
		this.profit = jSONObject.get("O").asLong ();
		}
			
		if (jSONObject.isHasKey("D"))
		{
		this.royaltyRatio = jSONObject.get("D").asLong ();
		}
			
		if (jSONObject.isHasKey("x"))
		{
		this.orderNum = jSONObject.get("x").asString ();
		}
			
		if (jSONObject.isHasKey("0"))
		{
		this.transactionTime = jSONObject.get("0").asLong ();
		}
			
		if (jSONObject.isHasKey("a"))
		{
		this.adopter = jSONObject.get("a").asString ();
		}
			
		if (jSONObject.isHasKey("w"))
		{
		this.transferred = jSONObject.get("w").asString ();
		}
			
		if (jSONObject.isHasKey("c"))
		{
		this.varieties = jSONObject.get("c").asString ();
		}
			
		if (jSONObject.isHasKey("m"))
		{
		this.value = jSONObject.get("m").asLong ();
		}
			
		if (jSONObject.isHasKey("o"))
		{
		this.contractRevenue = jSONObject.get("o").asString ();
		}
			
		if (jSONObject.isHasKey("l"))
		{
		this.grade = jSONObject.get("l").asString ();
		}
			
		if (jSONObject.isHasKey("i"))
		{
		this.levelId = jSONObject.get("i").asInt ();
		}

		return true;
		} catch (Exception ignored) {
		}
		return false;
		}
		
		/// <summary>
		/// Produces the readable form with property names and a "class" entry. load cannot read
		/// this text back, because it carries no "C" tag.
		/// </summary>
		public override String ToString(){
		DorvaLiaJObject jsonObj = new DorvaLiaJObject ();
		jsonObj.Add ("class", "_protocol.pojo.AgencyProfit");
		
		if (this.id !=0)
		{
		jsonObj.Add ("id", this.id);
		}
			
		if (this.agentNum != null)
		{
		jsonObj.Add ("agentNum", this.agentNum);
		}
			
		if (this.agentNickName != null)
		{
		jsonObj.Add ("agentNickName", this.agentNickName);
		}
			
		if (this.profit !=0)
		{
		jsonObj.Add ("profit", this.profit);
		}
			
		if (this.royaltyRatio !=0)
		{
		jsonObj.Add ("royaltyRatio", this.royaltyRatio);
		}
			
		if (this.orderNum != null)
		{
		jsonObj.Add ("orderNum", this.orderNum);
		}
			
		if (this.transactionTime !=0)
		{
		jsonObj.Add ("transactionTime", this.transactionTime);
		}
			
		if (this.adopter != null)
		{
		jsonObj.Add ("adopter", this.adopter);
		}
			
		if (this.transferred != null)
		{
		jsonObj.Add ("transferred", this.transferred);
		}
			
		if (this.varieties != null)
		{
		jsonObj.Add ("varieties", this.varieties);
		}
			
		if (this.value !=0)
		{
		jsonObj.Add ("value", this.value);
		}
			
		if (this.contractRevenue != null)
		{
		jsonObj.Add ("contractRevenue", this.contractRevenue);
		}
			
		if (this.grade != null)
		{
		jsonObj.Add ("grade", this.grade);
		}
			
		if (this.levelId !=0)
		{
		jsonObj.Add ("levelId", this.levelId);
		}
			
		return jsonObj.ToString ();
		}
		}
	}
