/*
 * Carries a list of MembersCashOutInfoVo entries, a request id, a success flag and a failure
 * message tagged "C" = "7h". exportJSONObject writes the list under "1" by exporting each entry.
 * load rebuilds the list by loading each element into a new MembersCashOutInfoVo, and ToString
 * gives the readable form. A failing element stops load with false.
 */
using System.Collections.Generic;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using _protocol.pojo;

namespace _protocol.torrerel.members
{
	public class GetMyMemberCashOutInfoResult : JsonProtocol
	{
		private List<MembersCashOutInfoVo> _list;
		public List<MembersCashOutInfoVo> list{set{ this._list=value;}get{return this._list;}}
		
		private string _requestId;
		public string requestId{set{ this._requestId=value;}get{return this._requestId;}}
		
		private bool _successful;
		public bool successful{set{ this._successful=value;}get{return this._successful;}}
		
		private string _failMsg;
		public string failMsg{set{ this._failMsg=value;}get{return this._failMsg;}}
		

		public DorvaLiaJObject exportJSONObject()
		{
			DorvaLiaJObject jSONObject = new DorvaLiaJObject();
			jSONObject.Add("C","7h");
			// Empty and null lists are both left out, so after a round trip an empty list comes
			// back as whatever the target held, which is null on a new instance.
			if(this._list!=null&&this._list.Count>0){
				DorvaLiaJArray array0 = new DorvaLiaJArray();
				foreach(MembersCashOutInfoVo value in this._list){
					array0.Add(value.exportJSONObject());
				}
				jSONObject.Add("1",array0);
			}
			if(this._requestId!=null){
				jSONObject.Add("3",this._requestId);
			}
			if(this._successful){
				jSONObject.Add("8",this._successful);
			}
			if(this._failMsg!=null){
				jSONObject.Add("Z",this._failMsg);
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
				if(!jSONObject.get("C").asString().Equals("7h")){
					return false;
				}
				if(jSONObject.isHasKey("1")){
					DorvaLiaJArray list0 = jSONObject.get("1").asDorvaLiaJArray();
					List<MembersCashOutInfoVo> array0 = new List<MembersCashOutInfoVo>();
					int len0 = list0.size();
					// Example: with three elements where the second fails to load, the first is
					// built, the second returns false, and _list is not replaced because the
					// assignment comes after the loop.
					for(int i=0;i<len0;i++){
						MembersCashOutInfoVo jsonProtocol0 = new MembersCashOutInfoVo();
						if(jsonProtocol0.load(list0.get(i).asDorvaLiaJObject())){
							array0.Add(jsonProtocol0);
						}else{
							return false;
						}
					}
					this._list = array0;
				}
				if(jSONObject.isHasKey("3")){
					this._requestId = jSONObject.get("3").asString();
				}
				// Read only when present; a result exported with successful = false has no "8"
				// key, so this step is skipped and the field stays as before.
				if(jSONObject.isHasKey("8")){
					this._successful = jSONObject.get("8").asBool();
				}
				if(jSONObject.isHasKey("Z")){
					this._failMsg = jSONObject.get("Z").asString();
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
			jSONObject.Add("class","_protocol.torrerel.members.GetMyMemberCashOutInfoResult");
		
			if(this._list!=null&&this._list.Count>0){
				DorvaLiaJArray array0 = new DorvaLiaJArray();
				foreach(MembersCashOutInfoVo value in this._list){
					array0.Add(new DorvaLiaJObject(value.ToString()));
				}
				jSONObject.Add("list",array0);
			}
			if(this._requestId!=null){
				jSONObject.Add("requestId",this._requestId);
			}
			if(this._successful){
				jSONObject.Add("successful",this._successful);
			}
			if(this._failMsg!=null){
				jSONObject.Add("failMsg",this._failMsg);
			}
			return jSONObject.ToString();
		}
	}
}
