/*
 * Packs a list of MembersCashOutInfo entries, a LogInResultJsonProtocol and a request id into an
 * object tagged "C" = "1o", and reads such an object back. Nested values are converted by calling
 * their own exportJSONObject and load, so each child's format is set by its own class. If any
 * child fails to load, load returns false at that point, but fields assigned before the failure
 * keep their new values.
 */
using System.Collections.Generic;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using _protocol.app;
using _protocol.pojo;

namespace _protocol.torrerel.members
{
	public class BindingMemberCashOutInfo : JsonProtocol
	{
		private List<MembersCashOutInfo> _membersCashOutInfos;
		public List<MembersCashOutInfo> membersCashOutInfos{set{ this._membersCashOutInfos=value;}get{return this._membersCashOutInfos;}}
		
		private LogInResultJsonProtocol _logInResultJsonProtocol;
		public LogInResultJsonProtocol logInResultJsonProtocol{set{ this._logInResultJsonProtocol=value;}get{return this._logInResultJsonProtocol;}}
		
		private string _requestId;
		public string requestId{set{ this._requestId=value;}get{return this._requestId;}}
		

		public DorvaLiaJObject exportJSONObject()
		{
			DorvaLiaJObject jSONObject = new DorvaLiaJObject();
			jSONObject.Add("C","1o");
			// A null list and an empty list both export with no "n" key, so loading this output
			// leaves the target's list untouched rather than setting an empty one.
			if(this._membersCashOutInfos!=null&&this._membersCashOutInfos.Count>0){
				DorvaLiaJArray array0 = new DorvaLiaJArray();
				foreach(MembersCashOutInfo value in this._membersCashOutInfos){
					array0.Add(value.exportJSONObject());
				}
				jSONObject.Add("n",array0);
			}
			if(this._logInResultJsonProtocol!=null){
				jSONObject.Add("g",this._logInResultJsonProtocol.exportJSONObject());
			}
			if(this._requestId!=null){
				jSONObject.Add("w",this._requestId);
			}
			return jSONObject;
		}

		public bool load(DorvaLiaJObject jSONObject)
		{
			if(!jSONObject.isHasKey("C")){
				return false;
			}
			try
		    {
				if(!jSONObject.get("C").asString().Equals("1o")){
					return false;
				}
				if(jSONObject.isHasKey("n")){
					DorvaLiaJArray membersCashOutInfos0 = jSONObject.get("n").asDorvaLiaJArray();
					List<MembersCashOutInfo> array0 = new List<MembersCashOutInfo>();
					int len0 = membersCashOutInfos0.size();
					// Entries are loaded in array order. The first one whose load fails ends the
					// method with false, and because array0 is assigned only after the loop, the
					// field keeps its earlier list.
					for(int i=0;i<len0;i++){
						MembersCashOutInfo jsonProtocol0 = new MembersCashOutInfo();
						if(jsonProtocol0.load(membersCashOutInfos0.get(i).asDorvaLiaJObject())){
							array0.Add(jsonProtocol0);
						}else{
							return false;
						}
					}
					this._membersCashOutInfos = array0;
				}
				if(jSONObject.isHasKey("g")){
					DorvaLiaJObject logInResultJsonProtocol1 = jSONObject.get("g").asDorvaLiaJObject();
					LogInResultJsonProtocol jsonProtocol1 = new LogInResultJsonProtocol();
					if(jsonProtocol1.load(logInResultJsonProtocol1)){
						this._logInResultJsonProtocol = jsonProtocol1;
					}else{
						return false;
					}
				}
				if(jSONObject.isHasKey("w")){
					this._requestId = jSONObject.get("w").asString();
				}
				return true;
		    }
		    catch (System.Exception e)
		    {
		    
		    }
		    return false;
		}

		public override string ToString()
		{
		    DorvaLiaJObject jSONObject = new DorvaLiaJObject();
			jSONObject.Add("class","_protocol.torrerel.members.BindingMemberCashOutInfo");
		
			if(this._membersCashOutInfos!=null&&this._membersCashOutInfos.Count>0){
				DorvaLiaJArray array0 = new DorvaLiaJArray();
				foreach(MembersCashOutInfo value in this._membersCashOutInfos){
					// Each entry is rebuilt from the element's ToString text, not from
					// exportJSONObject, so this view shows readable names instead of wire keys.
					array0.Add(new DorvaLiaJObject(value.ToString()));
				}
				jSONObject.Add("membersCashOutInfos",array0);
			}
			if(this._logInResultJsonProtocol!=null){
				jSONObject.Add("logInResultJsonProtocol",new DorvaLiaJObject(this._logInResultJsonProtocol.ToString()));
			}
			if(this._requestId!=null){
				jSONObject.Add("requestId",this._requestId);
			}
			return jSONObject.ToString();
		}
	}
}
