/*
 * Carries the member summary returned after claiming cats. It holds the nickname, avatar number,
 * cat count, several profit and balance figures, team size, progress, prompt text, message count,
 * status flags, and the request ID, success flag and failure message. exportJSONObject tags it
 * "3F" and writes each field under its own one-character key only when it is not null, zero or
 * false. load checks the tag and reads each present key back, and ToString builds a readable copy
 * under full property names. No field depends on another in this code, so each can be set, sent
 * and read alone.
 */
using Assets.DorvaLia.json;
using System;
using _protocol.pojo;
using Assets.DorvaLia.socket;
using _protocol;

namespace _protocol.app.member.cat
{
    //# 会员领取了猫咪之后的收益
    public class MemberCatProfitResult : JsonProtocol
    {


        /// <summary>
        /// Sent under "v" only when not null; an empty string is still written, unlike a null.
        /// </summary>
        public String nickName { get; set; }
        //会员头像编号
        public int headIcoL { get; set; }
        //领取猫咪数量
        public int catNums { get; set; }
        //期待收益
        public long expectProfit { get; set; }
        //总资产
        public long totalAssets { get; set; }
        //过往收益
        public long pastProfit { get; set; }
        //小钱板余额
        public long smallMoneyBalance { get; set; }
        //我的Wia
        public long myWia { get; set; }
        //参考价值
        public long referenceValue { get; set; }
        //团队人数
        public int teamSize { get; set; }
        //拓展收益
        public long extensionProfit { get; set; }
        //进度比
        public long progressRatio { get; set; }
        //提示内容
        public String promptContent { get; set; }
        //新增消息数量
        public int newsNumber { get; set; }
        //实名认证状态
        public int realNameStatus { get; set; }
        //提现方式是否添加
        public bool paymentMethodStatus { get; set; }
        //激活状态
        public bool isActivation { get; set; }
        //是否是父级
        public bool isFather { get; set; }
        //本次请求的ID
        public String requestId { get; set; }
        //本次请求成功失败标志
        public bool successful { get; set; }
        //失败原因
        public String failMsg { get; set; }


        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            // The tag is the only key load requires before it reads fields; every other key is
            // optional.
            jSONObject.Add("C", "3F");
            if (nickName != null)
            {
                jSONObject.Add("v", nickName);
            }
            // Numeric fields use 0 to mean not set. After export, a real value of 0, such as zero
            // cats or an empty team, cannot be told apart from one that was never filled in.
            if (headIcoL != 0)
            {
                jSONObject.Add("m", headIcoL);
            }
            if (catNums != 0)
            {
                jSONObject.Add("S", catNums);
            }
            // The profit, asset and balance fields are longs. Negative values are not filtered and
            // are written like any other non-zero number.
            if (expectProfit != 0)
            {
                jSONObject.Add("j", expectProfit);
            }
            if (totalAssets != 0)
            {
                jSONObject.Add("L", totalAssets);
            }
            if (pastProfit != 0)
            {
                jSONObject.Add("8", pastProfit);
            }
            if (smallMoneyBalance != 0)
            {
                jSONObject.Add("p", smallMoneyBalance);
            }
            if (myWia != 0)
            {
                jSONObject.Add("M", myWia);
            }
            if (referenceValue != 0)
            {
                jSONObject.Add("H", referenceValue);
            }
            if (teamSize != 0)
            {
                jSONObject.Add("h", teamSize);
            }
            if (extensionProfit != 0)
            {
                jSONObject.Add("1", extensionProfit);
            }
            // progressRatio is a long written as is. This code does no scaling, so a sender's 75
            // arrives as 75.
            if (progressRatio != 0)
            {
                jSONObject.Add("A", progressRatio);
            }
            if (promptContent != null)
            {
                jSONObject.Add("x", promptContent);
            }
            if (newsNumber != 0)
            {
                jSONObject.Add("F", newsNumber);
            }
            if (realNameStatus != 0)
            {
                jSONObject.Add("k", realNameStatus);
            }
            // The three status flags are written only when true. A false paymentMethodStatus,
            // isActivation or isFather sends no key, and load then keeps the instance's previous
            // value.
            if (paymentMethodStatus != false)
            {
                jSONObject.Add("6", paymentMethodStatus);
            }
            if (isActivation != false)
            {
                jSONObject.Add("D", isActivation);
            }
            if (isFather != false)
            {
                jSONObject.Add("c", isFather);
            }
            // requestId is under "b" here, not under the key the other classes use, so both sides
            // must use this class's key table.
            if (requestId != null)
            {
                jSONObject.Add("b", requestId);
            }
            if (successful != false)
            {
                jSONObject.Add("g", successful);
            }
            if (failMsg != null)
            {
                jSONObject.Add("K", failMsg);
            }
            return jSONObject;
        }

        /// <summary>
        /// Reads the keys in the same order as export. Any exception from a read is caught and
        /// returns false, but the properties set before it keep their new values.
        /// </summary>
        public new bool load(DorvaLiaJObject jSONObject)
        {
            if (!jSONObject.isHasKey("C"))
            {
                return false;
            }
            try
            {
                if (!jSONObject.get("C").asString().Equals("3F"))
                {
                    return false;
                }
                if (jSONObject.isHasKey("v"))
                {
                    nickName = jSONObject.get("v").asString();
                }
                if (jSONObject.isHasKey("m"))
                {
                    // Read as an int, with no range check.
                    headIcoL = jSONObject.get("m").asInt();
                }
                if (jSONObject.isHasKey("S"))
                {
                    catNums = jSONObject.get("S").asInt();
                }
                if (jSONObject.isHasKey("j"))
                {
                    expectProfit = jSONObject.get("j").asLong();
                }
                if (jSONObject.isHasKey("L"))
                {
                    totalAssets = jSONObject.get("L").asLong();
                }
                if (jSONObject.isHasKey("8"))
                {
                    pastProfit = jSONObject.get("8").asLong();
                }
                if (jSONObject.isHasKey("p"))
                {
                    smallMoneyBalance = jSONObject.get("p").asLong();
                }
                if (jSONObject.isHasKey("M"))
                {
                    myWia = jSONObject.get("M").asLong();
                }
                if (jSONObject.isHasKey("H"))
                {
                    referenceValue = jSONObject.get("H").asLong();
                }
                // teamSize and newsNumber are ints, while extensionProfit and progressRatio beside
                // them are longs. Each key is read with the accessor that matches its property's
                // type.
                if (jSONObject.isHasKey("h"))
                {
                    teamSize = jSONObject.get("h").asInt();
                }
                if (jSONObject.isHasKey("1"))
                {
                    extensionProfit = jSONObject.get("1").asLong();
                }
                if (jSONObject.isHasKey("A"))
                {
                    progressRatio = jSONObject.get("A").asLong();
                }
                if (jSONObject.isHasKey("x"))
                {
                    promptContent = jSONObject.get("x").asString();
                }
                if (jSONObject.isHasKey("F"))
                {
                    newsNumber = jSONObject.get("F").asInt();
                }
                if (jSONObject.isHasKey("k"))
                {
                    // realNameStatus is an int, not a flag. 0 is never sent, so a missing "k"
                    // reads as 0 on a new instance.
                    realNameStatus = jSONObject.get("k").asInt();
                }
                if (jSONObject.isHasKey("6"))
                {
                    paymentMethodStatus = jSONObject.get("6").asBool();
                }
                if (jSONObject.isHasKey("D"))
                {
                    isActivation = jSONObject.get("D").asBool();
                }
                if (jSONObject.isHasKey("c"))
                {
                    isFather = jSONObject.get("c").asBool();
                }
                if (jSONObject.isHasKey("b"))
                {
                    requestId = jSONObject.get("b").asString();
                }
                // successful stays false unless "g" is present and true. A reply with successful
                // false carries no "g", only "K" if a message was set.
                if (jSONObject.isHasKey("g"))
                {
                    successful = jSONObject.get("g").asBool();
                }
                if (jSONObject.isHasKey("K"))
                {
                    failMsg = jSONObject.get("K").asString();
                }
                return true;
            }
            catch (Exception e)
            {
            }
            return false;
        }
        
        /// <summary>
        /// The readable form names each property in full and adds the class name. load rejects it
        /// because it has no "C" key.
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject json = new DorvaLiaJObject();
            json.Add("class", "_protocol.app.member.cat.MemberCatProfitResult");
            if (nickName != null)
            {
                json.Add("nickName", nickName);
            }
            if (headIcoL != 0)
            {
                json.Add("headIcoL", headIcoL);
            }
            if (catNums != 0)
            {
                json.Add("catNums", catNums);
            }
            if (expectProfit != 0)
            {
                json.Add("expectProfit", expectProfit);
            }
            if (totalAssets != 0)
            {
                json.Add("totalAssets", totalAssets);
            }
            if (pastProfit != 0)
            {
                json.Add("pastProfit", pastProfit);
            }
            if (smallMoneyBalance != 0)
            {
                json.Add("smallMoneyBalance", smallMoneyBalance);
            }
            if (myWia != 0)
            {
                json.Add("myWia", myWia);
            }
            if (referenceValue != 0)
            {
                json.Add("referenceValue", referenceValue);
            }
            if (teamSize != 0)
            {
                json.Add("teamSize", teamSize);
            }
            if (extensionProfit != 0)
            {
                json.Add("extensionProfit", extensionProfit);
            }
            if (progressRatio != 0)
            {
                json.Add("progressRatio", progressRatio);
            }
            if (promptContent != null)
            {
                json.Add("promptContent", promptContent);
            }
            if (newsNumber != 0)
            {
                json.Add("newsNumber", newsNumber);
            }
            if (realNameStatus != 0)
            {
                json.Add("realNameStatus", realNameStatus);
            }
            if (paymentMethodStatus != false)
            {
                json.Add("paymentMethodStatus", paymentMethodStatus);
            }
            if (isActivation != false)
            {
                // Flags appear in this readable output only when true, the same as in export.
                json.Add("isActivation", isActivation);
            }
            if (isFather != false)
            {
                json.Add("isFather", isFather);
            }
            if (requestId != null)
            {
                json.Add("requestId", requestId);
            }
            if (successful != false)
            {
                json.Add("successful", successful);
            }
            if (failMsg != null)
            {
                json.Add("failMsg", failMsg);
            }
            return json.ToString();
        }

    }
}
