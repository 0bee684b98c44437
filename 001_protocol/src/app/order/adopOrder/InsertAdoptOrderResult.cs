/*
 * Reply to an adoption order insert. It carries two string lists about suggested recharge amounts,
 * a needed and a current small amount, the request ID, and a success flag with a failure message,
 * tagged "4s" under key "C". exportJSONObject writes each list as a DorvaLiaJArray only when it is
 * non-null and non-empty, and each number only when it is non-zero. load rebuilds each list
 * element by element and sets the other properties only for keys that are present. ToString
 * mirrors export under full property names.
 */
using System;
using System.Collections.Generic;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;


namespace _protocol.app.order.adopOrder
{
    public class InsertAdoptOrderResult : JsonProtocol
    {
        
        
        /// <summary>
        /// 建议充值金额提示
        /// </summary>
        public List<string> rechargePromptList
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 建议充值金额
        /// </summary>
        public List<string> rechargeAmount
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 需要的小金额
        /// </summary>
        public int needSmallMoney
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 当前小金额
        /// </summary>
        public int currentSmallMoney
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 请求编号
        /// </summary>
        public string requestId
        {
            set;
            get;
        }

        /// <summary>
        /// 操作是否成功
        /// </summary>
        public bool successful
        {
            set;
            get;
        }
        /// <summary>
        /// 操作失败原因
        /// </summary>
        public string failMsg
        {
            set;
            get;
        }
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject retJSONObject = new DorvaLiaJObject();
            
            retJSONObject.Add("C", "4s");
            // Both null and empty lists are left out, so an empty list loads back as null on a
            // fresh instance, not as an empty list; code reading the result must allow for null.
            if (rechargePromptList != null)
            {
                if (rechargePromptList.Count > 0)
                {
                    // Elements are copied one by one in list order, so array index 0 holds the
                    // first list entry.
                    DorvaLiaJArray jArrayRechargePromptList = new DorvaLiaJArray();
                    foreach (string temp in rechargePromptList)
                    {
                        jArrayRechargePromptList.Add(temp);
                    }
                    retJSONObject.Add("F", jArrayRechargePromptList);
                }
            }
            if (rechargeAmount != null)
            {
                if (rechargeAmount.Count > 0)
                {
                    DorvaLiaJArray jArrayRechargeAmount = new DorvaLiaJArray();
                    foreach (string temp in rechargeAmount)
                    {
                        jArrayRechargeAmount.Add(temp);
                    }
                    retJSONObject.Add("t", jArrayRechargeAmount);
                }
            }
            // Both amounts are sent only when non-zero, so a needSmallMoney of 0 and a missing "z"
            // read back the same, as 0.
            if (needSmallMoney != 0)
            {
                retJSONObject.Add("z", needSmallMoney);
            }
            if (currentSmallMoney != 0)
            {
                retJSONObject.Add("O", currentSmallMoney);
            }
            if (requestId != null)
            {
                retJSONObject.Add("u", requestId);
            }
            // A false flag is not written; the receiver relies on the default false.
            if (successful == true)
            {
                retJSONObject.Add("E", successful);
            }
            if (failMsg != null)
            {
                retJSONObject.Add("q", failMsg);
            }
            return retJSONObject;
        }
        
        /// <summary>
        /// Fails on a missing or wrong tag. An element that cannot be read as a string throws
        /// inside its loop, and the method then returns false while keeping properties set earlier
        /// in the same call.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if ((jSONObject.isHasKey("C") == false))
            {
                return false;
            }
            try
            {
                if ((jSONObject.get("C").asString().Equals("4s") == false))
                {
                    return false;
                }
                if (jSONObject.isHasKey("F"))
                {
                    DorvaLiaJArray jArrayRechargePromptList = jSONObject.get("F").asDorvaLiaJArray();
                    // A new list is built on each call, so a loaded result holds its own list
                    // rather than one filled by an earlier load.
                    List<string> valueList = new List<string>();
                    for (int index = 0; index < jArrayRechargePromptList.size(); index++)
                    {
                        // Indexes run from 0 to size() - 1, so an array of three strings yields a
                        // list of three entries in the same order.
                        valueList.Add(jArrayRechargePromptList.get(index).asString());
                    }
                    this.rechargePromptList = valueList;
                }
                if (jSONObject.isHasKey("t"))
                {
                    DorvaLiaJArray jArrayRechargeAmount = jSONObject.get("t").asDorvaLiaJArray();
                    List<string> valueList = new List<string>();
                    for (int index = 0; index < jArrayRechargeAmount.size(); index++)
                    {
                        valueList.Add(jArrayRechargeAmount.get(index).asString());
                    }
                    // When "t" is present but empty this sets an empty list, which differs from
                    // the null left when "t" is absent.
                    this.rechargeAmount = valueList;
                }
                if (jSONObject.isHasKey("z"))
                {
                    this.needSmallMoney = jSONObject.get("z").asInt();
                }
                if (jSONObject.isHasKey("O"))
                {
                    this.currentSmallMoney = jSONObject.get("O").asInt();
                }
                if (jSONObject.isHasKey("u"))
                {
                    this.requestId = jSONObject.get("u").asString();
                }
                if (jSONObject.isHasKey("E"))
                {
                    this.successful = jSONObject.get("E").asBool();
                }
                if (jSONObject.isHasKey("q"))
                {
                    this.failMsg = jSONObject.get("q").asString();
                }
                return true;
            }
            catch (System.Exception )
            {
            }
            return false;
        }
        
        
        public override string ToString()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.app.order.adopOrder.InsertAdoptOrderResult");
            
            // Uses the same non-null, non-empty rule as export, so an empty list shows no entry
            // here either.
            if (rechargePromptList != null)
            {
                if (rechargePromptList.Count > 0)
                {
                    DorvaLiaJArray jArrayRechargePromptList = new DorvaLiaJArray();
                    foreach (string temp in rechargePromptList)
                    {
                        jArrayRechargePromptList.Add(temp);
                    }
                    jSONObject.Add("rechargePromptList", jArrayRechargePromptList);
                }
            }
            if (rechargeAmount != null)
            {
                if (rechargeAmount.Count > 0)
                {
                    DorvaLiaJArray jArrayRechargeAmount = new DorvaLiaJArray();
                    foreach (string temp in rechargeAmount)
                    {
                        jArrayRechargeAmount.Add(temp);
                    }
                    jSONObject.Add("rechargeAmount", jArrayRechargeAmount);
                }
            }
            if (needSmallMoney != 0)
            {
                jSONObject.Add("needSmallMoney", needSmallMoney);
            }
            if (currentSmallMoney != 0)
            {
                jSONObject.Add("currentSmallMoney", currentSmallMoney);
            }
            if (requestId != null)
            {
                jSONObject.Add("requestId", requestId);
            }

            
            // A false flag is also left out of the readable form, matching export.
            if (successful == true)
            {
                jSONObject.Add("successful", successful);
            }
            
            if (failMsg != null)
            {
                jSONObject.Add("failMsg", failMsg);
            }
            
            return jSONObject.ToString();
        }
    }
}
