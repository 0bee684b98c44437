/*
 * Packs phone number, verification code, nickname, password, transaction password, a numeric ip
 * and a request id into a DorvaLiaJObject with class code "B", and reads them back. Each property
 * maps to one single-character key. exportJSONObject skips null strings and a zero ip. load copies
 * only the keys present, after confirming the "C" code. ToString writes the same values under
 * their property names.
 */
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;

namespace _protocol.app.member
{
    public class RegisterMemberInfo : JsonProtocol
    {
        public string phoneNum { get; set; }
        public string verifyCode { get; set; }
        public string nickName { get; set; }
        public string password { get; set; }
        /// <summary>
        /// 转账密码
        /// </summary>
        public string transactionPassword { get; set; }
        /// <summary>
        /// A long rather than text; 0 doubles as "not set", so an ip of 0 is dropped on export and
        /// cannot be told apart from a missing key.
        /// </summary>
        public long ip { get; set; }
        public string requestId { get; set; }
            
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject data_DorvaLiaJObject = new DorvaLiaJObject();

            //包名类
            data_DorvaLiaJObject.Add("C", "B");

            //可选字段
            if (null != this.phoneNum)
            {
                data_DorvaLiaJObject.Add("o", this.phoneNum);
            }
            if (null != this.verifyCode)
            {
                data_DorvaLiaJObject.Add("6", this.verifyCode);
            }
            if (null != this.nickName)
            {
                data_DorvaLiaJObject.Add("l", this.nickName);
            }
            if (null != this.password)
            {
                // The keys have no link to the property names (password goes under "i"), so each
                // key must match its read in load; swapping two keys would quietly move values
                // between properties.
                data_DorvaLiaJObject.Add("i", this.password);
            }
            if (null != this.transactionPassword)
            {
                data_DorvaLiaJObject.Add("S", this.transactionPassword);
            }
            if (0 != this.ip)
            {
                data_DorvaLiaJObject.Add("J", this.ip);
            }
            if (null != this.requestId)
            {
                data_DorvaLiaJObject.Add("r", this.requestId);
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
                if (!jSONObject.get("C").asString().Equals("B"))
                {
                    return false;
                }
                //可选字段
                if (jSONObject.isHasKey("o"))
                {
                    this.phoneNum = jSONObject.get("o").asString();
                }
                //可选字段
                if (jSONObject.isHasKey("6"))
                {
                    this.verifyCode = jSONObject.get("6").asString();
                }
                //可选字段
                if (jSONObject.isHasKey("l"))
                {
                    this.nickName = jSONObject.get("l").asString();
                }
                //可选字段
                if (jSONObject.isHasKey("i"))
                {
                    this.password = jSONObject.get("i").asString();
                }
                //可选字段
                if (jSONObject.isHasKey("S"))
                {
                    this.transactionPassword = jSONObject.get("S").asString();
                }
                //可选字段
                if (jSONObject.isHasKey("J"))
                {
                    // If this conversion throws, the catch returns false, but the phone, code,
                    // name and password fields read above stay assigned.
                    this.ip = jSONObject.get("J").asLong();
                }
                //可选字段
                if (jSONObject.isHasKey("r"))
                {
                    this.requestId = jSONObject.get("r").asString();
                }
                return true;
            }
            catch (System.Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Uses property names as keys and the full type name under "class" instead of the short
        /// codes, so this text cannot be passed back through load, which requires "C".
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject DorvaLiaJObject_this = new DorvaLiaJObject();
            //类名
            DorvaLiaJObject_this.Add("class", "_protocol.app.member.RegisterMemberInfo");
            //可选属性
            if (this.phoneNum != null)
            {
                DorvaLiaJObject_this.Add("phoneNum", this.phoneNum);
            }
            if (this.verifyCode != null)
            {
                DorvaLiaJObject_this.Add("verifyCode", this.verifyCode);
            }
            if (this.nickName != null)
            {
                DorvaLiaJObject_this.Add("nickName", this.nickName);
            }
            if (this.password != null)
            {
                DorvaLiaJObject_this.Add("password", this.password);
            }
            if (this.transactionPassword != null)
            {
                DorvaLiaJObject_this.Add("transactionPassword", this.transactionPassword);
            }
            if (this.ip != 0)
            {
                DorvaLiaJObject_this.Add("ip", this.ip);
            }
            if (this.requestId != null)
            {
                DorvaLiaJObject_this.Add("requestId", this.requestId);
            }
            return DorvaLiaJObject_this.ToString();
        }
    }
}
