/*
 * Maps eight values to and from a JSON object tagged "8K" under key "C". Four are long values (id,
 * bindId, ascriptionCustomer, sendTime), three are ints (originatorType, type, isRead) and one is
 * the content string. Each value has its own one-letter key. Numbers are written only when
 * non-zero and the string only when non-null. Load reads each present key with the matching asLong
 * or asInt call and leaves absent ones unchanged.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat.message
{
    public class Message : JsonProtocol
    {
        public long id { get; set; }

        public long bindId { get; set; }

        public int originatorType { get; set; }

        public string content { get; set; }

        public long ascriptionCustomer { get; set; }

        public int type { get; set; }

        public long sendTime { get; set; }

        public int isRead { get; set; }

        public DorvaLiaJObject exportJSONObject()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "8K");
            // Long fields are compared with 0L and int fields with 0. For example, id 12, type 1
            // and everything else default exports as {"C":"8K","v":12,"V":1}.
            if (this.id != 0L)
            {
                jSONObject.Add("v", this.id);
            }
            if (this.bindId != 0L)
            {
                jSONObject.Add("G", this.bindId);
            }
            if (this.originatorType != 0)
            {
                jSONObject.Add("z", this.originatorType);
            }
            if (this.content != null)
            {
                jSONObject.Add("o", this.content);
            }
            if (this.ascriptionCustomer != 0L)
            {
                jSONObject.Add("Z", this.ascriptionCustomer);
            }
            // The keys "V" for type and "v" for id differ only in case, as do "Z" and "z".
            // Renaming either key of such a pair must keep them apart.
            if (this.type != 0)
            {
                jSONObject.Add("V", this.type);
            }
            if (this.sendTime != 0L)
            {
                jSONObject.Add("s", this.sendTime);
            }
            // isRead is an int, not a bool, so any non-zero value is written as it is. A value of
            // 0 is omitted, and the receiver sees the same thing as for an absent value.
            if (this.isRead != 0)
            {
                jSONObject.Add("w", this.isRead);
            }
            return jSONObject;
        }

        public bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                // The tag is checked before any of the eight fields is read, so a mismatched
                // object leaves them all untouched.
                if (!jSONObject.get("C").asString().Equals("8K"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("v"))
                {
                    // Each reader must match the type written on export: asLong for the four long
                    // fields and asInt for the three int fields, or large values could fail to
                    // convert.
                    this.id = jSONObject.get("v").asLong();
                }
                if (jSONObject.isHasKey("G"))
                {
                    this.bindId = jSONObject.get("G").asLong();
                }
                if (jSONObject.isHasKey("z"))
                {
                    this.originatorType = jSONObject.get("z").asInt();
                }
                if (jSONObject.isHasKey("o"))
                {
                    this.content = jSONObject.get("o").asString();
                }
                if (jSONObject.isHasKey("Z"))
                {
                    this.ascriptionCustomer = jSONObject.get("Z").asLong();
                }
                if (jSONObject.isHasKey("V"))
                {
                    this.type = jSONObject.get("V").asInt();
                }
                if (jSONObject.isHasKey("s"))
                {
                    this.sendTime = jSONObject.get("s").asLong();
                }
                // Fields are assigned one at a time in export order, so an exception at "w" leaves
                // the previous seven already updated when false is returned.
                if (jSONObject.isHasKey("w"))
                {
                    this.isRead = jSONObject.get("w").asInt();
                }
                return true;
            }
            catch (Exception)
            {
            }
            // Reached only after an exception; the method reports failure without rethrowing.
            return false;
        }

        public override string ToString()
        {
            var jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.liveChat.message.Message");
            if (this.id != 0L)
            {
                jSONObject.Add("id", this.id);
            }
            if (this.bindId != 0L)
            {
                jSONObject.Add("bindId", this.bindId);
            }
            if (this.originatorType != 0)
            {
                jSONObject.Add("originatorType", this.originatorType);
            }
            if (this.content != null)
            {
                jSONObject.Add("content", this.content);
            }
            if (this.ascriptionCustomer != 0L)
            {
                jSONObject.Add("ascriptionCustomer", this.ascriptionCustomer);
            }
            if (this.type != 0)
            {
                jSONObject.Add("type", this.type);
            }
            if (this.sendTime != 0L)
            {
                jSONObject.Add("sendTime", this.sendTime);
            }
            if (this.isRead != 0)
            {
                jSONObject.Add("isRead", this.isRead);
            }
            return jSONObject.ToString();
        }
    }
}
