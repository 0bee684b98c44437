/*
 * Maps a single optional kick message to and from a DorvaLiaJObject. exportJSONObject writes the
 * class code under "C" and adds the message under "b" only when it is non-null. load accepts only
 * an object whose "C" equals that same code, then copies "b" back. ToString builds a separate
 * readable form keyed by property name.
 */
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;

namespace _protocol.app.member
{
    public class NoticeKickMemberInfo : JsonProtocol
    {
        /// <summary>
        /// 原因说明：为了记录会员被踢的原因
        /// </summary>
        public string kickMsg { get; set; }
            
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject data_DorvaLiaJObject = new DorvaLiaJObject();

            //包名类
            data_DorvaLiaJObject.Add("C", "L");

            //可选字段
            if (null != this.kickMsg)
            {
                // A null message produces just {"C":"L"}, so the output has no "b" key at all
                // rather than a null value.
                data_DorvaLiaJObject.Add("b", this.kickMsg);
            }
            return data_DorvaLiaJObject;
        }

        public bool load(DorvaLiaJObject jSONObject)
        {
            //检查类名是否一致
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            // Any exception thrown while reading or converting a value is swallowed by the empty
            // catch and ends as false, so the caller learns only pass or fail.
            try
            {
                //检查类名是否一致
                if (!jSONObject.get("C").asString().Equals("L"))
                {
                    return false;
                }
                //可选字段
                if (jSONObject.isHasKey("b"))
                {
                    this.kickMsg = jSONObject.get("b").asString();
                }
                return true;
            }
            catch (System.Exception)
            {
            }
            return false;
        }

        public override string ToString()
        {
            DorvaLiaJObject DorvaLiaJObject_this = new DorvaLiaJObject();
            //类名
            DorvaLiaJObject_this.Add("class", "_protocol.app.member.NoticeKickMemberInfo");
            //可选属性
            if (this.kickMsg != null)
            {
                DorvaLiaJObject_this.Add("kickMsg", this.kickMsg);
            }
            return DorvaLiaJObject_this.ToString();
        }
    }
}
