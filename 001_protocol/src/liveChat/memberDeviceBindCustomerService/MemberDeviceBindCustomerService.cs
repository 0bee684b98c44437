/*
 * One record holding a member's id and names, a customer service id and names, a creation time, a
 * type number and a request id, under type tag "8C". It is the element type of
 * GetAllBindUserResult's list, which calls exportJSONObject and load per element. ToString gives a
 * readable form. Numeric fields use 0 and strings use null as the absent value, and both are
 * omitted on export.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.liveChat.memberDeviceBindCustomerService
{
    public class MemberDeviceBindCustomerService : JsonProtocol
    {
        public int id { get; set; }
        public Int64 memberId { get; set; }
        public String memberUserName { get; set; }
        public String membernickName { get; set; }
        public Int64 customerServiceId { get; set; }
        public String customerServiceNickName { get; set; }
        public String customerServiceUserName { get; set; }
        public Int64 createTime { get; set; }
        public int type { get; set; }
        public String requestId { get; set; }
        /// <summary>
        /// id and type are 32-bit, while memberId, customerServiceId and createTime are 64-bit. For
        /// example memberId 12, customerServiceId 3 and everything else unset export as
        /// {"C":"8C","Z":12,"B":3}.
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "8C");
            // An id of 0 is not sent, so a record whose id really is 0 loads back with id unset,
            // which is also 0.
            if(id != 0)
            {
                jSONObject.Add("0",id);
            }
            if(memberId != 0)
            {
                jSONObject.Add("Z",memberId);
            }
            if(memberUserName != null)
            {
                jSONObject.Add("h",memberUserName);
            }
            if(membernickName != null)
            {
                jSONObject.Add("1",membernickName);
            }
            if(customerServiceId != 0)
            {
                jSONObject.Add("B",customerServiceId);
            }
            if(customerServiceNickName != null)
            {
                jSONObject.Add("U",customerServiceNickName);
            }
            if(customerServiceUserName != null)
            {
                jSONObject.Add("2",customerServiceUserName);
            }
            // A createTime of 0 is treated as unset and omitted.
            if(createTime != 0)
            {
                jSONObject.Add("V",createTime);
            }
            if(type != 0)
            {
                jSONObject.Add("H",type);
            }
            if(requestId != null)
            {
                jSONObject.Add("K",requestId);
            }
            return jSONObject;
        }
        /// <summary>
        /// Returns true once the tag matches and every present key converts. A record with only the
        /// tag is accepted and leaves all fields untouched.
        /// </summary>
        public Boolean load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if(!jSONObject.get("C").asString().Equals("8C")){
                    return false;
                }
                // Key "0" here is id, while in CustomerReplaceServerResult the same key holds
                // failMsg, so keys have meaning only alongside the tag.
                if(jSONObject.isHasKey("0"))
                {
                    id = jSONObject.get("0").asInt();
                }
                if(jSONObject.isHasKey("Z"))
                {
                    memberId = jSONObject.get("Z").asLong();
                }
                if(jSONObject.isHasKey("h"))
                {
                    memberUserName = jSONObject.get("h").asString();
                }
                if(jSONObject.isHasKey("1"))
                {
                    membernickName = jSONObject.get("1").asString();
                }
                if(jSONObject.isHasKey("B"))
                {
                    customerServiceId = jSONObject.get("B").asLong();
                }
                if(jSONObject.isHasKey("U"))
                {
                    customerServiceNickName = jSONObject.get("U").asString();
                }
                if(jSONObject.isHasKey("2"))
                {
                    customerServiceUserName = jSONObject.get("2").asString();
                }
                if(jSONObject.isHasKey("V"))
                {
                    createTime = jSONObject.get("V").asLong();
                }
                if(jSONObject.isHasKey("H"))
                {
                    type = jSONObject.get("H").asInt();
                }
                if(jSONObject.isHasKey("K"))
                {
                    requestId = jSONObject.get("K").asString();
                }
                return true;
            }
            catch(Exception)
            {
               
            }
            return false;
        }

        /// <summary>
        /// Readable form under full property names with a "class" entry; GetAllBindUserResult's
        /// ToString embeds this text for each list element.
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.liveChat.memberDeviceBindCustomerService.MemberDeviceBindCustomerService");
            if(id != 0)
            {
                jSONObject.Add("id",id);
            }
            if(memberId != 0)
            {
                jSONObject.Add("memberId",memberId);
            }
            if(memberUserName != null)
            {
                jSONObject.Add("memberUserName",memberUserName);
            }
            if(membernickName != null)
            {
                jSONObject.Add("membernickName",membernickName);
            }
            if(customerServiceId != 0)
            {
                jSONObject.Add("customerServiceId",customerServiceId);
            }
            if(customerServiceNickName != null)
            {
                jSONObject.Add("customerServiceNickName",customerServiceNickName);
            }
            if(customerServiceUserName != null)
            {
                jSONObject.Add("customerServiceUserName",customerServiceUserName);
            }
            if(createTime != 0)
            {
                jSONObject.Add("createTime",createTime);
            }
            if(type != 0)
            {
                jSONObject.Add("type",type);
            }
            if(requestId != null)
            {
                jSONObject.Add("requestId",requestId);
            }
            return jSONObject.ToString();
        }
    }
}
