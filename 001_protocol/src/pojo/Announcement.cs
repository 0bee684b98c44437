/*
 * Moves an announcement's id, title, content and time between its properties and a DorvaLiaJObject
 * tagged "2g", and also gives a readable ToString. exportJSONObject leaves out zero numbers and
 * null strings. load requires the tag and copies only the keys that are present.
 */
using System;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;

namespace _protocol.pojo
{
	/// <summary>
    /// 平台公告
	/// </summary>
	public class Announcement : JsonProtocol
	{
	   
		/// <summary>
		/// This id is a long, written and read with asLong, unlike the int ids in the other
		/// records.
		/// </summary>
		public long id { get; set; }
	
		/// <summary>
		/// 标题
		/// </summary>
		public string title { get; set;}
	
		/// <summary>
		/// 容
		/// </summary>
		public string content { get; set;}
	
		/// <summary>
		/// 时间
		/// </summary>
		public long  time { get; set;}
	
		public DorvaLiaJObject exportJSONObject()
		{
		DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
		jSONObject.Add ("C", "2g");
			
		if (this.id !=0)
		{
		jSONObject.Add ("2", this.id);
		}
			
		// Only null is skipped, so an empty title or content is still sent.
		if (this.title != null)
		{
		jSONObject.Add ("k", this.title);
		}
			
		if (this.content != null)
		{
		jSONObject.Add ("D", this.content);
		}
			
		if (this.time !=0)
		{
		jSONObject.Add ("t", this.time);
		}

		return jSONObject;
		}
		
		/// <summary>
		/// Returns false when "C" is missing or different, or when a conversion throws. A key that
		/// is absent leaves its property untouched.
		/// </summary>
		public Boolean load(DorvaLiaJObject jSONObject)
		{
		if (!jSONObject.isHasKey ("C")) {
		return false;
		}
			
		try {
		if (jSONObject.get("C").asString () != "2g") {
		return false;
		}
		
		if (jSONObject.isHasKey("2"))
		{
		this.id = jSONObject.get("2").asLong ();
		}
			
		if (jSONObject.isHasKey("k"))
		{
		this.title = jSONObject.get("k").asString ();
		}
			
		if (jSONObject.isHasKey("D"))
		{
		this.content = jSONObject.get("D").asString ();
		}
			
		if (jSONObject.isHasKey("t"))
		{
		this.time = jSONObject.get("t").asLong ();
		}

		return true;
		} catch (Exception ignored) {
		}
		return false;
		}
		
		public override String ToString(){
		DorvaLiaJObject jsonObj = new DorvaLiaJObject ();
		jsonObj.Add ("class", "_protocol.pojo.Announcement");
		
		if (this.id !=0)
		{
		jsonObj.Add ("id", this.id);
		}
			
		if (this.title != null)
		{
		jsonObj.Add ("title", this.title);
		}
			
		if (this.content != null)
		{
		jsonObj.Add ("content", this.content);
		}
			
		if (this.time !=0)
		{
		jsonObj.Add ("time", this.time);
		}
			
		return jsonObj.ToString ();
		}
		}
	}
