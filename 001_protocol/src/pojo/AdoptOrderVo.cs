/*
 * Converts an adoption order between its properties and a compact DorvaLiaJObject, and renders it
 * as readable JSON text. exportJSONObject writes a tag under "C", then one short key for each
 * property that is not zero or null, and nests catList through that object's own exportJSONObject.
 * load checks the tag first, then copies back only the keys that are present, so any property
 * whose key is missing keeps the value it already had. ToString builds a separate object keyed by
 * property names plus a "class" entry; load cannot read that object back, because it has no "C"
 * tag.
 */
using System;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;

namespace _protocol.pojo
{

	/// <summary>
	/// Every property starts as 0 or null, and exportJSONObject treats those same values as unset.
	/// A zero amount, id or time is therefore never sent, and the receiver cannot tell it apart
	/// from a key that was left out.
	/// </summary>
	public class AdoptOrderVo : JsonProtocol
	{

		public CatListVo catList { get; set; }

		public long wia { get; set; }

		/// <summary>
		/// This is the only float property. It is compared with 0 on export and read with asFloat
		/// on load, so 0.0 is dropped in the same way as the integer zeros.
		/// </summary>
		public float alreadyGetMoney { get; set; }

		public string nickName { get; set; }

		public string alipayName { get; set; }

		public string alipayAccount { get; set; }

		public string alipayImage { get; set; }

		public string bankPersonName { get; set; }

		public string bankName { get; set; }

		public string bankAcount { get; set; }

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
		/// Builds the wire form, with each property under its own key of one character. Example: an
		/// order with id 5 and status 2, and nothing else set, exports as three entries: "C", "y" =
		/// 5 and "E" = 2.
		/// </summary>
		public DorvaLiaJObject exportJSONObject ()
		{
		DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
		// load compares this tag before anything else, so the string here and the one checked in
		// load must stay identical or every load of this output returns false.
		jSONObject.Add ("C", "2w");
		
		if (this.catList != null) {
		// The nested value is exported by CatListVo itself, so its keys and its tag come from that
		// class, not from this one.
		jSONObject.Add ("Y", this.catList.exportJSONObject ());
		}
		
		if (this.wia != 0) {
		jSONObject.Add ("3", this.wia);
		}
		
		if (this.alreadyGetMoney != 0) {
		jSONObject.Add ("h", this.alreadyGetMoney);
		}
		
		if (this.nickName != null) {
		jSONObject.Add ("G", this.nickName);
		}
		
		if (this.alipayName != null) {
		jSONObject.Add ("m", this.alipayName);
		}
		
		if (this.alipayAccount != null) {
		jSONObject.Add ("Q", this.alipayAccount);
		}
		
		if (this.alipayImage != null) {
		jSONObject.Add ("D", this.alipayImage);
		}
		
		if (this.bankPersonName != null) {
		jSONObject.Add ("b", this.bankPersonName);
		}
		
		if (this.bankName != null) {
		jSONObject.Add ("x", this.bankName);
		}
		
		if (this.bankAcount != null) {
		jSONObject.Add ("T", this.bankAcount);
		}
		
		if (this.id != 0) {
		jSONObject.Add ("y", this.id);
		}
		
		if (this.subscribeOrderId != 0) {
		jSONObject.Add ("S", this.subscribeOrderId);
		}
		
		if (this.catListId != 0) {
		jSONObject.Add ("N", this.catListId);
		}
		
		if (this.adoptCode != null) {
		jSONObject.Add ("r", this.adoptCode);
		}
		
		if (this.adoptMember != 0) {
		jSONObject.Add ("Z", this.adoptMember);
		}
		
		if (this.transferorMember != 0) {
		jSONObject.Add ("u", this.transferorMember);
		}
		
		if (this.sortName != null) {
		jSONObject.Add ("e", this.sortName);
		}
		
		if (this.gradeName != null) {
		jSONObject.Add ("z", this.gradeName);
		}
		
		// ADOPT_SMALL_MONEY is 0, so a property holding that value is skipped here and reaches the
		// receiver only as a missing "4" key.
		if (this.adoptSmallMoney != 0) {
		jSONObject.Add ("4", this.adoptSmallMoney);
		}
		
		if (this.money != 0) {
		jSONObject.Add ("U", this.money);
		}
		
		if (this.yieldDay != 0) {
		jSONObject.Add ("d", this.yieldDay);
		}
		
		if (this.yieldRate != 0) {
		jSONObject.Add ("K", this.yieldRate);
		}
		
		// PROFIT_MONEY_SYSTEM is 0, so a profitMoney equal to it is skipped here and is not sent
		// under "0".
		if (this.profitMoney != 0) {
		jSONObject.Add ("0", this.profitMoney);
		}
		
		if (this.wiaCoin != 0) {
		jSONObject.Add ("v", this.wiaCoin);
		}
		
		if (this.adoptMemberPayImg != null) {
		jSONObject.Add ("8", this.adoptMemberPayImg);
		}
		
		// Every STATUS_ constant below is between 1 and 8, so each listed status is exported. Only
		// a status of 0 is left out.
		if (this.status != 0) {
		jSONObject.Add ("E", this.status);
		}
		
		if (this.type != 0) {
		jSONObject.Add ("t", this.type);
		}
		
		if (this.adoptTime != 0) {
		jSONObject.Add ("q", this.adoptTime);
		}
		
		if (this.addTime != 0) {
		jSONObject.Add ("a", this.addTime);
		}
		
		if (this.endTime != 0) {
		jSONObject.Add ("k", this.endTime);
		}
		
		if (this.webUploadImg != null) {
		jSONObject.Add ("9", this.webUploadImg);
		}
		
		if (this.memberRemark != null) {
		jSONObject.Add ("A", this.memberRemark);
		}
		
		if (this.initMoney != 0) {
		jSONObject.Add ("o", this.initMoney);
		}
		return jSONObject;
		}
		
		/// <summary>
		/// Returns false without touching any property when "C" is missing. Otherwise properties
		/// are assigned in the order written, each only when its key exists. A missing key does not
		/// reset the property, so loading into a reused instance can carry old values forward.
		/// </summary>
		public Boolean load (DorvaLiaJObject jSONObject)
		{
		if (!jSONObject.isHasKey ("C")) {
		return false;
		}
		
		// Any exception raised while reading or converting a value ends here and gives false.
		// Properties assigned before the key that threw keep their new values.
		try {
		if (jSONObject.get("C").asString () != "2w") {
		return false;
		}
		// catList is read before any other key. If the nested load fails, this method returns
		// false while this call has not yet changed any other property. catList is replaced only
		// when the nested load succeeds.
		if (jSONObject.isHasKey("Y")) {
		DorvaLiaJObject actObj = jSONObject.get ("Y").asDorvaLiaJObject ();
		var temp = new CatListVo ();
		if (temp.load (actObj)) {
		this.catList = temp;
		} else {
		return false;
		}
		}
		
		if (jSONObject.isHasKey("3")) {
		this.wia = jSONObject.get("3").asLong ();
		}
		
		if (jSONObject.isHasKey("h")) {
		this.alreadyGetMoney = jSONObject.get("h").asFloat ();
		}
		
		if (jSONObject.isHasKey("G")) {
		this.nickName = jSONObject.get("G").asString ();
		}
		
		if (jSONObject.isHasKey("m")) {
		this.alipayName = jSONObject.get("m").asString ();
		}
		
		if (jSONObject.isHasKey("Q")) {
		this.alipayAccount = jSONObject.get("Q").asString ();
		}
		
		if (jSONObject.isHasKey("D")) {
		this.alipayImage = jSONObject.get("D").asString ();
		}
		
		if (jSONObject.isHasKey("b")) {
		this.bankPersonName = jSONObject.get("b").asString ();
		}
		
		if (jSONObject.isHasKey("x")) {
		this.bankName = jSONObject.get("x").asString ();
		}
		
		if (jSONObject.isHasKey("T")) {
		this.bankAcount = jSONObject.get("T").asString ();
		}
		
		if (jSONObject.isHasKey("y")) {
		this.id = jSONObject.get("y").asInt ();
		}
		
		if (jSONObject.isHasKey("S")) {
		this.subscribeOrderId = jSONObject.get("S").asInt ();
		}
		
		if (jSONObject.isHasKey("N")) {
		this.catListId = jSONObject.get("N").asInt ();
		}
		
		if (jSONObject.isHasKey("r")) {
		this.adoptCode = jSONObject.get("r").asString ();
		}
		
		if (jSONObject.isHasKey("Z")) {
		this.adoptMember = jSONObject.get("Z").asInt ();
		}
		
		if (jSONObject.isHasKey("u")) {
		this.transferorMember = jSONObject.get("u").asInt ();
		}
		
		if (jSONObject.isHasKey("e")) {
		this.sortName = jSONObject.get("e").asString ();
		}
		
		if (jSONObject.isHasKey("z")) {
		this.gradeName = jSONObject.get("z").asString ();
		}
		
		if (jSONObject.isHasKey("4")) {
		this.adoptSmallMoney = jSONObject.get("4").asInt ();
		}
		
		if (jSONObject.isHasKey("U")) {
		this.money = jSONObject.get("U").asLong ();
		}
		
		if (jSONObject.isHasKey("d")) {
		this.yieldDay = jSONObject.get("d").asInt ();
		}
		
		if (jSONObject.isHasKey("K")) {
		this.yieldRate = jSONObject.get("K").asLong ();
		}
		
		if (jSONObject.isHasKey("0")) {
		this.profitMoney = jSONObject.get("0").asLong ();
		}
		
		if (jSONObject.isHasKey("v")) {
		this.wiaCoin = jSONObject.get("v").asLong ();
		}
		
		if (jSONObject.isHasKey("8")) {
		this.adoptMemberPayImg = jSONObject.get("8").asString ();
		}
		
		if (jSONObject.isHasKey("E")) {
		this.status = jSONObject.get("E").asInt ();
		}
		
		if (jSONObject.isHasKey("t")) {
		this.type = jSONObject.get("t").asInt ();
		}
		
		if (jSONObject.isHasKey("q")) {
		this.adoptTime = jSONObject.get("q").asLong ();
		}
		
		if (jSONObject.isHasKey("a")) {
		this.addTime = jSONObject.get("a").asLong ();
		}
		
		if (jSONObject.isHasKey("k")) {
		this.endTime = jSONObject.get("k").asLong ();
		}
		
		if (jSONObject.isHasKey("9")) {
		this.webUploadImg = jSONObject.get("9").asString ();
		}
		
		if (jSONObject.isHasKey("A")) {
		this.memberRemark = jSONObject.get("A").asString ();
		}
		
		if (jSONObject.isHasKey("o")) {
		this.initMoney = jSONObject.get("o").asLong ();
		}

		return true;
		} catch (Exception ignored) {
		}
		return false;
		}
		
		 /// <summary>
		 /// Known values for the status property. None of them is 0, which matters because export
		 /// drops a 0.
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
		 /// Known values for the type property, 1 through 4. Each is non-zero, so any of them
		 /// survives exportJSONObject.
		 /// </summary>
		 public static readonly int TYPE_MAKE_APPOINTMENT = 1;
		 public static readonly int TYPE_SYSTEM = 2;
		 public static readonly int TYPE_RUSH_BUY = 3;
		 public static readonly int TYPE_CONTINUOUS_BREED = 4;
		 public static readonly int PROFIT_MONEY_SYSTEM = 0;
		 public static readonly int ADOPT_SMALL_MONEY = 0;
		/// <summary>
		/// Uses property names instead of the short keys. The null and zero skip rules match
		/// exportJSONObject, so both forms list the same set of properties.
		/// </summary>
		public override String ToString(){
		DorvaLiaJObject jsonObj = new DorvaLiaJObject ();
		jsonObj.Add ("class", "_protocol.pojo.AdoptOrderVo");
		if (this.catList != null) {
		// The text from catList's ToString is passed to the DorvaLiaJObject constructor so the log
		// shows it as a nested object, not a quoted string. That ToString must keep producing JSON
		// text for this line to work.
		jsonObj.Add("catList",new DorvaLiaJObject( this.catList.ToString ()));
		}
		
		if (this.wia != 0) {
		jsonObj.Add ("wia", this.wia);
		}
		
		if (this.alreadyGetMoney != 0) {
		jsonObj.Add ("alreadyGetMoney", this.alreadyGetMoney);
		}
		
		if (this.nickName != null) {
		jsonObj.Add ("nickName", this.nickName);
		}
		
		if (this.alipayName != null) {
		jsonObj.Add ("alipayName", this.alipayName);
		}
		
		if (this.alipayAccount != null) {
		jsonObj.Add ("alipayAccount", this.alipayAccount);
		}
		
		if (this.alipayImage != null) {
		jsonObj.Add ("alipayImage", this.alipayImage);
		}
		
		if (this.bankPersonName != null) {
		jsonObj.Add ("bankPersonName", this.bankPersonName);
		}
		
		if (this.bankName != null) {
		jsonObj.Add ("bankName", this.bankName);
		}
		
		if (this.bankAcount != null) {
		jsonObj.Add ("bankAcount", this.bankAcount);
		}
		
		if (this.id != 0) {
		jsonObj.Add ("id", this.id);
		}
		
		if (this.subscribeOrderId != 0) {
		jsonObj.Add ("subscribeOrderId", this.subscribeOrderId);
		}
		
		if (this.catListId != 0) {
		jsonObj.Add ("catListId", this.catListId);
		}
		
		if (this.adoptCode != null) {
		jsonObj.Add ("adoptCode", this.adoptCode);
		}
		
		if (this.adoptMember != 0) {
		jsonObj.Add ("adoptMember", this.adoptMember);
		}
		
		if (this.transferorMember != 0) {
		jsonObj.Add ("transferorMember", this.transferorMember);
		}
		
		if (this.sortName != null) {
		jsonObj.Add ("sortName", this.sortName);
		}
		
		if (this.gradeName != null) {
		jsonObj.Add ("gradeName", this.gradeName);
		}
		
		if (this.adoptSmallMoney != 0) {
		jsonObj.Add ("adoptSmallMoney", this.adoptSmallMoney);
		}
		
		if (this.money != 0) {
		jsonObj.Add ("money", this.money);
		}
		
		if (this.yieldDay != 0) {
		jsonObj.Add ("yieldDay", this.yieldDay);
		}
		
		if (this.yieldRate != 0) {
		jsonObj.Add ("yieldRate", this.yieldRate);
		}
		
		if (this.profitMoney != 0) {
		jsonObj.Add ("profitMoney", this.profitMoney);
		}
		
		if (this.wiaCoin != 0) {
		jsonObj.Add ("wiaCoin", this.wiaCoin);
		}
		
		if (this.adoptMemberPayImg != null) {
		jsonObj.Add ("adoptMemberPayImg", this.adoptMemberPayImg);
		}
		
		if (this.status != 0) {
		jsonObj.Add ("status", this.status);
		}
		
		if (this.type != 0) {
		jsonObj.Add ("type", this.type);
		}
		
		if (this.adoptTime != 0) {
		jsonObj.Add ("adoptTime", this.adoptTime);
		}
		
		if (this.addTime != 0) {
		jsonObj.Add ("addTime", this.addTime);
		}
		
		if (this.endTime != 0) {
		jsonObj.Add ("endTime", this.endTime);
		}
		
		if (this.webUploadImg != null) {
		jsonObj.Add ("webUploadImg", this.webUploadImg);
		}
		
		if (this.memberRemark != null) {
		jsonObj.Add ("memberRemark", this.memberRemark);
		}
		
		if (this.initMoney != 0) {
		jsonObj.Add ("initMoney", this.initMoney);
		}
		
		return jsonObj.ToString ();
		}
		}
	}
