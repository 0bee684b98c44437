/*
 * Record of one adoption order. It holds the order's IDs, the code used to claim it, the adopting
 * and transferring member IDs, breed and grade names, several money and coin amounts, yield
 * figures, a status, an order type, three time values, and image and remark strings.
 * exportJSONObject writes the tag "7q" under key "C", then each property under its own
 * one-character key, skipping zero numbers and null strings. load requires the same tag and reads
 * back only the keys that are present, using asLong for long properties and asInt for int ones.
 * The static constants name status and type values and two zero amounts, and ToString lists the
 * same properties under their full names.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;


namespace _protocol.app.order.adopOrder
{
    public class MyCat : JsonProtocol
    {
        /// <summary>
        /// Status codes 1 to 8 follow the states in the status property's comment. The deleted
        /// state 0 has no constant here, and because export skips zero, a status of 0 is never
        /// written.
        /// </summary>
        public static readonly int STATUS_SUECCES = 1;
        public static readonly int STATUS_WAIT_PAY = 2;
        public static readonly int STATUS_WAIT_SELLER_CONFIRM = 3;
        public static readonly int STATUS_AGAIN_PAY = 4;
        public static readonly int STATUS_GIVE_UP_PAY = 5;
        public static readonly int STATUS_SYSTEM = 6;
        public static readonly int STATUS_FREEZE = 7;
        public static readonly int STATUS_END = 8;
        /// <summary>
        /// Type codes 1 to 4 follow the order of the type property's comment.
        /// </summary>
        public static readonly int TYPE_MAKE_APPOINTMENT = 1;
        public static readonly int TYPE_SYSTEM = 2;
        public static readonly int TYPE_RUSH_BUY = 3;
        public static readonly int TYPE_CONTINUOUS_BREED = 4;
        /// <summary>
        /// Both of these equal 0, which is also the value export treats as unset, so a profitMoney
        /// or adoptSmallMoney equal to them produces no key.
        /// </summary>
        public static readonly int PROFIT_MONEY_SYSTEM = 0;
        public static readonly int ADOPT_SMALL_MONEY = 0;


        /**
         * 数量
         */
        public long wiaNum {
            set;
            get;
        }

        /// <summary>
        /// 预期收益
        /// </summary>
        public long expectProfitMoney {
            set;
            get;
        }
        /**
         * 编号
         */
        public int id
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 订购单编号
        /// </summary>
        public int subscribeOrderId
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 猫列表编号
        /// </summary>
        public int catListId
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 领取码
        /// </summary>
        public string adoptCode
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// WIA端用户编号
        /// </summary>
        public int adoptMember
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 转让人用户编号
        /// </summary>
        public int transferorMember
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 品种名称
        /// </summary>
        public string sortName
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 等级名称
        /// </summary>
        public string gradeName
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 领取小金额
        /// </summary>
        public int adoptSmallMoney
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// Money
        /// </summary>
        public long money
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 产蛋天数
        /// </summary>
        public int yieldDay
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 产蛋率
        /// </summary>
        public long yieldRate
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// Money IDR系统产生的money收益
        /// </summary>
        public long profitMoney
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// WIA数量
        /// </summary>
        public long wiaCoin
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 买家上传的打款截屏
        /// </summary>
        public string adoptMemberPayImg
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 状态： 0 已删除    1 成功    2 等待付款     3 等待领取方、优惠场方确认 4再次打款 5 已放弃领养 6系统 7 冻结 8 已结束
        /// </summary>
        public int status
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 1预约下单    2系统备货    3疯狂抢购    4 连产购买
        /// </summary>
        public int type
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 领取时间
        /// </summary>
        public long adoptTime
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 创建时间
        /// </summary>
        public long addTime
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 到期时间
        /// </summary>
        public long endTime
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// web片上传
        /// </summary>
        public string webUploadImg
        {
            set;
            get;
        }

        /// <summary>
        /// 会员备注
        /// </summary>
        public string memberRemark
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 期初的Money
        /// </summary>
        public long initMoney
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// Each property has one fixed key, and load below must use exactly the same key for it.
        /// The 25 property keys are all distinct and none is "C", so a new property needs a key not
        /// used here.
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject retJSONObject = new DorvaLiaJObject();
            
            // The tag is written first and unconditionally; it is the only key load treats as
            // required.
            retJSONObject.Add("C", "7q");
            // wiaNum, expectProfitMoney and the other long properties are compared with zero just
            // like the ints, so a negative amount is sent but an amount of exactly 0 is not.
            if (wiaNum != 0)
            {
                retJSONObject.Add("u", wiaNum);
            }
            if (expectProfitMoney != 0)
            {
                retJSONObject.Add("7", expectProfitMoney);
            }
            if (id != 0)
            {
                retJSONObject.Add("v", id);
            }
            if (subscribeOrderId != 0)
            {
                retJSONObject.Add("B", subscribeOrderId);
            }
            if (catListId != 0)
            {
                retJSONObject.Add("5", catListId);
            }
            // Strings are skipped only when null; an empty string is still written, unlike a zero
            // number.
            if (adoptCode != null)
            {
                retJSONObject.Add("s", adoptCode);
            }
            if (adoptMember != 0)
            {
                retJSONObject.Add("p", adoptMember);
            }
            if (transferorMember != 0)
            {
                retJSONObject.Add("H", transferorMember);
            }
            if (sortName != null)
            {
                retJSONObject.Add("j", sortName);
            }
            if (gradeName != null)
            {
                retJSONObject.Add("x", gradeName);
            }
            if (adoptSmallMoney != 0)
            {
                retJSONObject.Add("r", adoptSmallMoney);
            }
            if (money != 0)
            {
                retJSONObject.Add("m", money);
            }
            // yieldDay is an int and yieldRate a long; both are written as plain numbers with no
            // scaling in this class.
            if (yieldDay != 0)
            {
                retJSONObject.Add("Z", yieldDay);
            }
            if (yieldRate != 0)
            {
                retJSONObject.Add("L", yieldRate);
            }
            if (profitMoney != 0)
            {
                retJSONObject.Add("n", profitMoney);
            }
            if (wiaCoin != 0)
            {
                retJSONObject.Add("D", wiaCoin);
            }
            if (adoptMemberPayImg != null)
            {
                retJSONObject.Add("J", adoptMemberPayImg);
            }
            // A status of 0 is not sent, and the reader also sees 0 only because a fresh instance
            // defaults to 0.
            if (status != 0)
            {
                retJSONObject.Add("O", status);
            }
            if (type != 0)
            {
                retJSONObject.Add("9", type);
            }
            // The three time values are sent as long numbers with no unit conversion here; zero
            // means the time is left out.
            if (adoptTime != 0)
            {
                retJSONObject.Add("V", adoptTime);
            }
            if (addTime != 0)
            {
                retJSONObject.Add("6", addTime);
            }
            if (endTime != 0)
            {
                retJSONObject.Add("0", endTime);
            }
            if (webUploadImg != null)
            {
                retJSONObject.Add("f", webUploadImg);
            }
            if (memberRemark != null)
            {
                retJSONObject.Add("E", memberRemark);
            }
            if (initMoney != 0)
            {
                retJSONObject.Add("o", initMoney);
            }
            return retJSONObject;
        }
        
        
        /// <summary>
        /// Returns false on a missing or different tag or on any conversion exception. Properties
        /// read before the exception keep their values, so a false result can leave the instance
        /// partly filled.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if ((jSONObject.isHasKey("C") == false))
            {
                return false;
            }
            try
            {
                if ((jSONObject.get("C").asString().Equals("7q") == false))
                {
                    return false;
                }
                // Reads follow the same key order as export; a key that is present but holds a
                // value that does not convert throws and ends the load.
                if (jSONObject.isHasKey("u"))
                {
                    this.wiaNum = jSONObject.get("u").asLong();
                }
                if (jSONObject.isHasKey("7"))
                {
                    this.expectProfitMoney = jSONObject.get("7").asLong();
                }
                if (jSONObject.isHasKey("v"))
                {
                    // id and the other int properties use asInt while amounts and times use
                    // asLong, matching their C# types.
                    this.id = jSONObject.get("v").asInt();
                }
                if (jSONObject.isHasKey("B"))
                {
                    this.subscribeOrderId = jSONObject.get("B").asInt();
                }
                if (jSONObject.isHasKey("5"))
                {
                    this.catListId = jSONObject.get("5").asInt();
                }
                if (jSONObject.isHasKey("s"))
                {
                    this.adoptCode = jSONObject.get("s").asString();
                }
                if (jSONObject.isHasKey("p"))
                {
                    this.adoptMember = jSONObject.get("p").asInt();
                }
                if (jSONObject.isHasKey("H"))
                {
                    this.transferorMember = jSONObject.get("H").asInt();
                }
                if (jSONObject.isHasKey("j"))
                {
                    this.sortName = jSONObject.get("j").asString();
                }
                if (jSONObject.isHasKey("x"))
                {
                    this.gradeName = jSONObject.get("x").asString();
                }
                if (jSONObject.isHasKey("r"))
                {
                    this.adoptSmallMoney = jSONObject.get("r").asInt();
                }
                if (jSONObject.isHasKey("m"))
                {
                    this.money = jSONObject.get("m").asLong();
                }
                if (jSONObject.isHasKey("Z"))
                {
                    this.yieldDay = jSONObject.get("Z").asInt();
                }
                if (jSONObject.isHasKey("L"))
                {
                    this.yieldRate = jSONObject.get("L").asLong();
                }
                if (jSONObject.isHasKey("n"))
                {
                    this.profitMoney = jSONObject.get("n").asLong();
                }
                if (jSONObject.isHasKey("D"))
                {
                    this.wiaCoin = jSONObject.get("D").asLong();
                }
                if (jSONObject.isHasKey("J"))
                {
                    this.adoptMemberPayImg = jSONObject.get("J").asString();
                }
                // status and type are stored as raw ints and are not checked against the constants
                // above, so a value such as 9 is kept as it is.
                if (jSONObject.isHasKey("O"))
                {
                    this.status = jSONObject.get("O").asInt();
                }
                if (jSONObject.isHasKey("9"))
                {
                    this.type = jSONObject.get("9").asInt();
                }
                if (jSONObject.isHasKey("V"))
                {
                    this.adoptTime = jSONObject.get("V").asLong();
                }
                if (jSONObject.isHasKey("6"))
                {
                    this.addTime = jSONObject.get("6").asLong();
                }
                if (jSONObject.isHasKey("0"))
                {
                    this.endTime = jSONObject.get("0").asLong();
                }
                if (jSONObject.isHasKey("f"))
                {
                    this.webUploadImg = jSONObject.get("f").asString();
                }
                if (jSONObject.isHasKey("E"))
                {
                    this.memberRemark = jSONObject.get("E").asString();
                }
                if (jSONObject.isHasKey("o"))
                {
                    this.initMoney = jSONObject.get("o").asLong();
                }
                // Reaching here means the tag matched. Absent keys simply left their properties
                // untouched, so loading into a reused instance can mix old and new values.
                return true;
            }
            catch (System.Exception )
            {
            }
            return false;
        }
        
        
        /// <summary>
        /// Uses the same zero and null skipping as export, so the printed object shows only the
        /// properties that would be sent, under readable names.
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            // The "class" entry names this type in the readable output; export has no such entry
            // and uses "C" instead.
            jSONObject.Add("class", "_protocol.app.order.adopOrder.MyCat");
            
            
            if (wiaNum != 0)
            {
                jSONObject.Add("wiaNum", wiaNum);
            }
            
            if (expectProfitMoney != 0)
            {
                jSONObject.Add("expectProfitMoney", expectProfitMoney);
            }
            
            if (id != 0)
            {
                jSONObject.Add("id", id);
            }
            
            if (subscribeOrderId != 0)
            {
                jSONObject.Add("subscribeOrderId", subscribeOrderId);
            }
            
            if (catListId != 0)
            {
                jSONObject.Add("catListId", catListId);
            }
            
            if (adoptCode != null)
            {
                jSONObject.Add("adoptCode", adoptCode);
            }
            
            if (adoptMember != 0)
            {
                jSONObject.Add("adoptMember", adoptMember);
            }
            
            if (transferorMember != 0)
            {
                jSONObject.Add("transferorMember", transferorMember);
            }
            
            if (sortName != null)
            {
                jSONObject.Add("sortName", sortName);
            }
            
            if (gradeName != null)
            {
                jSONObject.Add("gradeName", gradeName);
            }
            
            if (adoptSmallMoney != 0)
            {
                jSONObject.Add("adoptSmallMoney", adoptSmallMoney);
            }
            
            if (money != 0)
            {
                jSONObject.Add("money", money);
            }
            
            if (yieldDay != 0)
            {
                jSONObject.Add("yieldDay", yieldDay);
            }
            
            if (yieldRate != 0)
            {
                jSONObject.Add("yieldRate", yieldRate);
            }
            
            if (profitMoney != 0)
            {
                jSONObject.Add("profitMoney", profitMoney);
            }
            
            if (wiaCoin != 0)
            {
                jSONObject.Add("wiaCoin", wiaCoin);
            }
            
            if (adoptMemberPayImg != null)
            {
                jSONObject.Add("adoptMemberPayImg", adoptMemberPayImg);
            }
            
            if (status != 0)
            {
                jSONObject.Add("status", status);
            }
            
            if (type != 0)
            {
                jSONObject.Add("type", type);
            }
            
            if (adoptTime != 0)
            {
                jSONObject.Add("adoptTime", adoptTime);
            }
            
            if (addTime != 0)
            {
                jSONObject.Add("addTime", addTime);
            }
            
            if (endTime != 0)
            {
                jSONObject.Add("endTime", endTime);
            }
            
            if (webUploadImg != null)
            {
                jSONObject.Add("webUploadImg", webUploadImg);
            }
            
            if (memberRemark != null)
            {
                jSONObject.Add("memberRemark", memberRemark);
            }
            
            if (initMoney != 0)
            {
                jSONObject.Add("initMoney", initMoney);
            }
            
            return jSONObject.ToString();
        }
    }
}
