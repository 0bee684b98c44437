/*
 * Holds and transfers four strings tagged "1J": a send address, an account, a password and a
 * message text, under keys "0", "a", "h" and "o". exportJSONObject writes each non-null string,
 * load reads back each key present, and ToString renders all four under their property names.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.app.verify
{
    public class Phone253VerifyConfig : JsonProtocol
    {
        public string sendHttpAddress { set; get; }
        public string account { set; get; }
        public string password { set; get; }
        public string msg { set; get; }

        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject result = new DorvaLiaJObject();
            result.Add("C", "1J");
            // Null strings are skipped, but an empty string is not null and is written as it is.
            if (sendHttpAddress != null)
            {
                result.Add("0", sendHttpAddress);
            }
            if (account != null)
            {
                result.Add("a", account);
            }
            if (password != null)
            {
                result.Add("h", password);
            }
            if (msg != null)
            {
                result.Add("o", msg);
            }
            return result;
        }

        /// <summary>
        /// Only the tag is required; an object with "C" set to "1J" and no other keys loads
        /// successfully, with all four properties left as they were.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                // Keys are matched per message type, so the same letters can mean other fields
                // under other tags; the tag check keeps them from being misread.
                if (!jSONObject.get("C").asString().Equals("1J"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("0"))
                {
                    this.sendHttpAddress = jSONObject.get("0").asString();
                }
                if (jSONObject.isHasKey("a"))
                {
                    this.account = jSONObject.get("a").asString();
                }
                if (jSONObject.isHasKey("h"))
                {
                    this.password = jSONObject.get("h").asString();
                }
                if (jSONObject.isHasKey("o"))
                {
                    this.msg = jSONObject.get("o").asString();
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
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.app.verify.Phone253VerifyConfig");
            if (sendHttpAddress != null)
            {
                jSONObject.Add("sendHttpAddress", sendHttpAddress);
            }
            if (account != null)
            {
                jSONObject.Add("account", account);
            }
            if (password != null)
            {
                jSONObject.Add("password", password);
            }
            if (msg != null)
            {
                jSONObject.Add("msg", msg);
            }
            return jSONObject.ToString();
        }
    }
}
