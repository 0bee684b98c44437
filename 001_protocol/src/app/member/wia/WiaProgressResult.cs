/*
 * Carries a progress ratio, a request id, a success flag and a failure message under class code
 * "5o". Export skips zero, null and false values. load copies back the keys present after the
 * class check. ToString gives the property-named view.
 */
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;

namespace _protocol.app.member.wia
{
    public class WiaProgressResult : JsonProtocol
    {
        /// <summary>
        /// % 进度比率
        /// </summary>
        public long progressRatio { get; set; }
        public string requestId { get; set; }
        public bool successful { get; set; }
        public string failMsg { get; set; }
            
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject data_DorvaLiaJObject = new DorvaLiaJObject();

            //包名类
            data_DorvaLiaJObject.Add("C", "5o");

            //可选字段
            if (0 != this.progressRatio)
            {
                data_DorvaLiaJObject.Add("N", this.progressRatio);
            }
            if (null != this.requestId)
            {
                data_DorvaLiaJObject.Add("4", this.requestId);
            }
            if (this.successful)
            {
                data_DorvaLiaJObject.Add("g", this.successful);
            }
            if (null != this.failMsg)
            {
                data_DorvaLiaJObject.Add("X", this.failMsg);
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
            try
            {
                //检查类名是否一致
                if (!jSONObject.get("C").asString().Equals("5o"))
                {
                    return false;
                }
                //可选字段
                if (jSONObject.isHasKey("N"))
                {
                    // asLong reads the ratio back into the long property; if it throws, the catch
                    // returns false before requestId, successful and failMsg are read.
                    this.progressRatio = jSONObject.get("N").asLong();
                }
                //可选字段
                if (jSONObject.isHasKey("4"))
                {
                    this.requestId = jSONObject.get("4").asString();
                }
                //可选字段
                if (jSONObject.isHasKey("g"))
                {
                    this.successful = jSONObject.get("g").asBool();
                }
                //可选字段
                if (jSONObject.isHasKey("X"))
                {
                    this.failMsg = jSONObject.get("X").asString();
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
            // This view puts the full type name under "class" instead of writing "C", so its
            // output cannot be fed back into load.
            DorvaLiaJObject DorvaLiaJObject_this = new DorvaLiaJObject();
            //类名
            DorvaLiaJObject_this.Add("class", "_protocol.app.member.wia.WiaProgressResult");
            //可选属性
            if (this.progressRatio != 0)
            {
                DorvaLiaJObject_this.Add("progressRatio", this.progressRatio);
            }
            if (this.requestId != null)
            {
                DorvaLiaJObject_this.Add("requestId", this.requestId);
            }
            if (this.successful)
            {
                DorvaLiaJObject_this.Add("successful", this.successful);
            }
            if (this.failMsg != null)
            {
                DorvaLiaJObject_this.Add("failMsg", this.failMsg);
            }
            return DorvaLiaJObject_this.ToString();
        }
    }
}
