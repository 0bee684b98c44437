/*
 * Carries a verification status code, name, identity number, wechatAccount, other contact text, a
 * nested login result and a request id as a DorvaLiaJObject with class code "J". exportJSONObject
 * writes the non-default fields under short keys and nests the login result's own exported object
 * under "c". load validates "C", copies the simple fields, and fails as a whole if the nested
 * login result does not load. The three STATUS constants name the values of verifiedStatus, and
 * ToString renders everything under property names.
 */
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using _protocol.app.member;

namespace _protocol.app.member
{
     public class VerifiedMember : JsonProtocol
    {
        /// <summary>
        /// 申请单未审核
        /// </summary>
        public static readonly int STATUS_WAIT = 0;
        /// <summary>
        /// 审核已通过
        /// </summary>
        public static readonly int STATUS_PASS = 1;
        /// <summary>
        /// 审核已被拒绝
        /// </summary>
        public static readonly int STATUS_REJECT = 2;

        /// <summary>
        /// Meant to hold one of STATUS_WAIT, STATUS_PASS or STATUS_REJECT; nothing in this class
        /// rejects other values.
        /// </summary>
        public int verifiedStatus { get; set; }

        public string verifiedName { get; set; }

        public string identityNumber { get; set; }

        public string wechatAccount { get; set; }

        public string otherContact { get; set; }

        public LogInResultJsonProtocol logInResultJsonProtocol { get; set; }
        public string requestId { get; set; }
            
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject data_DorvaLiaJObject = new DorvaLiaJObject();

            //包名类
            data_DorvaLiaJObject.Add("C", "J");

            //可选字段
            if (0 != this.verifiedStatus)
            {
                data_DorvaLiaJObject.Add("H", this.verifiedStatus);
            }
            if (null != this.verifiedName)
            {
                data_DorvaLiaJObject.Add("a", this.verifiedName);
            }
            if (null != this.identityNumber)
            {
                data_DorvaLiaJObject.Add("b", this.identityNumber);
            }
            if (null != this.wechatAccount)
            {
                data_DorvaLiaJObject.Add("8", this.wechatAccount);
            }
            if (null != this.otherContact)
            {
                data_DorvaLiaJObject.Add("A", this.otherContact);
            }
            if (null != this.logInResultJsonProtocol)
            {
                // The nested login result is stored as an object value rather than as text, which
                // is why load reads it back with asDorvaLiaJObject.
                data_DorvaLiaJObject.Add("c", this.logInResultJsonProtocol.exportJSONObject());
            }
            if (null != this.requestId)
            {
                data_DorvaLiaJObject.Add("B", this.requestId);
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
                if (!jSONObject.get("C").asString().Equals("J"))
                {
                    return false;
                }
                //可选字段
                if (jSONObject.isHasKey("H"))
                {
                    this.verifiedStatus = jSONObject.get("H").asInt();
                }
                //可选字段
                if (jSONObject.isHasKey("a"))
                {
                    this.verifiedName = jSONObject.get("a").asString();
                }
                //可选字段
                if (jSONObject.isHasKey("b"))
                {
                    this.identityNumber = jSONObject.get("b").asString();
                }
                //可选字段
                if (jSONObject.isHasKey("8"))
                {
                    this.wechatAccount = jSONObject.get("8").asString();
                }
                //可选字段
                if (jSONObject.isHasKey("A"))
                {
                    this.otherContact = jSONObject.get("A").asString();
                }
                //可选字段
                if (jSONObject.isHasKey("c"))
                {
                    DorvaLiaJObject tmpJSONObject = jSONObject.get("c").asDorvaLiaJObject();
                    LogInResultJsonProtocol tmpLogInResultJsonProtocol = new LogInResultJsonProtocol();
                    // If the nested login result fails its own load, the whole message is rejected
                    // even though status, name, identity number and contacts were already copied
                    // into this object.
                    if (tmpLogInResultJsonProtocol.load(tmpJSONObject))
                    {
                        this.logInResultJsonProtocol = tmpLogInResultJsonProtocol;
                    }
                    else
                    {
                        return false;
                    }
                }
                //可选字段
                if (jSONObject.isHasKey("B"))
                {
                    this.requestId = jSONObject.get("B").asString();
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
            DorvaLiaJObject_this.Add("class", "_protocol.app.member.VerifiedMember");
            //可选属性
            if (this.verifiedStatus != 0)
            {
                DorvaLiaJObject_this.Add("verifiedStatus", this.verifiedStatus);
            }
            if (this.verifiedName != null)
            {
                DorvaLiaJObject_this.Add("verifiedName", this.verifiedName);
            }
            if (this.identityNumber != null)
            {
                DorvaLiaJObject_this.Add("identityNumber", this.identityNumber);
            }
            if (this.wechatAccount != null)
            {
                DorvaLiaJObject_this.Add("wechatAccount", this.wechatAccount);
            }
            if (this.otherContact != null)
            {
                DorvaLiaJObject_this.Add("otherContact", this.otherContact);
            }
            if (this.logInResultJsonProtocol != null)
            {
                // The nested login result is rendered from its own ToString text passed through
                // the DorvaLiaJObject constructor, not from exportJSONObject, keeping this view
                // separate from the short wire keys.
                DorvaLiaJObject_this.Add("logInResultJsonProtocol", new DorvaLiaJObject(this.logInResultJsonProtocol.ToString()));
            }
            if (this.requestId != null)
            {
                DorvaLiaJObject_this.Add("requestId", this.requestId);
            }
            return DorvaLiaJObject_this.ToString();
        }
    }
}
