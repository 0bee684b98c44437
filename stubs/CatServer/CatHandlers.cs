// Stand-in for the app's backend server: one handler per JSON request the app sends, dispatched on
// its "C" tag; each loads the 001_protocol request class and answers with its result class,
// computed from the request and the in-memory state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using _protocol.app;
using _protocol.app.cat.catMarket;
using _protocol.app.edition;
using _protocol.app.member;
using _protocol.app.member.cashOut;
using _protocol.app.member.cat;
using _protocol.app.order.adopOrder;
using _protocol.app.order.smallMoneyOrder;
using _protocol.app.order.subscribeOrder;
using _protocol.app.prompt;
using _protocol.app.systemNotice;
using _protocol.app.verify;
using _protocol.liveChat;
using _protocol.pojo;
using _protocol.pojo.imgUrl;
using _protocol.torrerel.members;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using Member = _protocol.pojo.Member;

namespace Cat.Server
{
    public class CatHandlers
    {
        public const string NotLoggedIn = "未登录";

        private static readonly Regex PhoneRegex = new Regex(@"^1[345789]\d{9}$");
        private const long Day = 24L * 3600 * 1000;

        private readonly Dictionary<string, Func<Connection, DorvaLiaJObject, JsonProtocol>> _handlers =
            new Dictionary<string, Func<Connection, DorvaLiaJObject, JsonProtocol>>();

        public CatHandlers(ServerState state)
        {
            State = state;

            On<NewestData>("6c", NewestData);
            On<UserAgreement>("5y", UserAgreement);
            On<SendPhoneVerifyNum>("G", SendPhoneVerifyNum);
            On<RegisterMemberInfo>("B", RegisterMemberInfo);
            On<LoginMemberInfo>("6", LoginMemberInfo);
            On<LogInJsonProtocol>("I", LogInJsonProtocol);
            On<LoginOut>("6D", LoginOut);
            On<ForgetPassword>("H", ForgetPassword);
            On<EditMemberInfoLoginPassword>("1g", EditMemberInfoLoginPassword);
            On<EditMemberInfoTwoLevelPassword>("1T", EditMemberInfoTwoLevelPassword);
            On<VerifiedMember>("J", VerifiedMember);
            On<MemberCatProfit>("3G", MemberCatProfit);
            On<ActivateAccount>("5t", ActivateAccount);
            On<GetRecommender>("7t", GetRecommender);
            On<BindingRecommender>("7c", BindingRecommender);
            On<GetCatMarket>("4k", GetCatMarket);
            On<InsertSubscribeOrder>("4n", InsertSubscribeOrder);
            On<InsertAdoptOrder>("4r", InsertAdoptOrder);
            On<GetOrder>("6I", GetOrder);
            On<GetMyCat>("7k", GetMyCat);
            On<GetMySubscribeOrder>("22", GetMySubscribeOrder);
            On<GetDetailsByOrderId>("7w", GetDetailsByOrderId);
            On<InsertImgUrl>("7X", InsertImgUrl);
            On<UploadPayImg>("90", UploadPayImg);
            On<SellerConfirm>("3R", SellerConfirm);
            On<GetRechargePanel>("5H", GetRechargePanel);
            On<InsertSmallMoneyOrder>("6g", InsertSmallMoneyOrder);
            On<UploadPaymentImg>("72", UploadPaymentImg);
            On<GetMyIncome>("5w", GetMyIncome);
            On<GetMyTeam>("5O", GetMyTeam);
            On<GetMyCashOutInfoPage>("28", GetMyCashOutInfoPage);
            On<AddCashOut>("2M", AddCashOut);
            On<GetMyOrderDetails>("9A", GetMyOrderDetails);
            On<GetMyMemberCashOutInfo>("7i", GetMyMemberCashOutInfo);
            On<BindingMemberCashOutInfo>("1o", BindingMemberCashOutInfo);
            On<GetServerCenter>("5G", GetServerCenter);
            On<GetAppSystemNotice>("66", GetAppSystemNotice);
            On<LiveChatMsgForApp>("8l", LiveChatMsgForApp);
        }

        public ServerState State { get; }

        /// <summary>Base URL of the image endpoint, without a trailing slash.</summary>
        public string ImageBaseUrl { get; set; } = "http://127.0.0.1";

        /// <summary>Where the server prints what a real backend would send elsewhere (SMS codes).</summary>
        public Action<string> Output { get; set; } = Console.WriteLine;

        public List<Connection> Connections { get; } = new List<Connection>();

        /// <summary>
        /// Answers one JSON request: the result to send back on the same connection, or null when
        /// the request has no reply (or its "C" tag is unknown).
        /// </summary>
        public JsonProtocol Handle(Connection connection, DorvaLiaJObject json)
        {
            if (!json.isHasKey("C"))
            {
                return null;
            }
            lock (State)
            {
                return _handlers.TryGetValue(json.get("C").asString(), out var handler) ? handler(connection, json) : null;
            }
        }

        public void Open(Connection connection)
        {
            lock (State)
            {
                Connections.Add(connection);
            }
        }

        public void Close(Connection connection)
        {
            lock (State)
            {
                Connections.Remove(connection);
            }
        }

        /// <summary>The last verification code sent to a phone, or null.</summary>
        public string LastSmsCode(string phone)
        {
            lock (State)
            {
                return State.SmsCodes.TryGetValue(phone, out var code) ? code.Code : null;
            }
        }

        /// <summary>
        /// The support agent's reply to a member: pushed to the member's connection. False when the
        /// member is unknown or not logged in.
        /// </summary>
        public bool OperatorReply(string phone, string text)
        {
            lock (State)
            {
                var member = State.MemberByPhone(phone);
                var connection = member == null ? null : Connections.LastOrDefault(c => c.MemberId == member.Id);
                if (connection == null)
                {
                    return false;
                }
                var time = ServerState.Now();
                State.Chats.Add(new ChatRec { MemberId = member.Id, Agent = connection.AgentName ?? State.AgentNames[0], Text = text, Time = time });
                connection.Push(new LiveChatMsgForApp { msg = text, time = time });
                return true;
            }
        }

        /// <summary>The market opened or closed (days until it opens): stored and pushed to every logged-in member.</summary>
        public void SetMarket(int isOpen, int markeLonget)
        {
            lock (State)
            {
                State.MarkeSetting.isOpen = isOpen;
                State.MarkeSetting.markeLonget = markeLonget;
                foreach (var connection in Connections.Where(c => c.MemberId != 0))
                {
                    connection.Push(new NoticeAppMarkeSettingResult { markeSetting = State.MarkeSetting, successful = true });
                }
            }
        }

        private void On<T>(string tag, Func<Connection, T, JsonProtocol> handler) where T : JsonProtocol, new()
        {
            _handlers[tag] = (connection, json) =>
            {
                var request = new T();
                if (!request.load(json))
                {
                    return null;
                }
                var result = handler(connection, request);
                var requestId = typeof(T).GetProperty("requestId");
                if (result != null && requestId != null)
                {
                    result.GetType().GetProperty("requestId").SetValue(result, requestId.GetValue(request));
                }
                return result;
            };
        }

        private static R Fail<R>(string failMsg) where R : JsonProtocol, new()
        {
            var result = new R();
            typeof(R).GetProperty("failMsg").SetValue(result, failMsg);
            return result;
        }

        private MemberRec Bound(Connection connection)
        {
            return State.MemberById(connection.MemberId);
        }

        private static List<T> Page<T>(IEnumerable<T> rows, int limitStart, int limitLength)
        {
            var list = rows.Skip(Math.Max(0, limitStart)).Take(limitLength > 0 ? limitLength : int.MaxValue).ToList();
            return list.Count == 0 ? null : list;
        }

        // ---------------------------------------------------------------- start-up

        private JsonProtocol NewestData(Connection connection, NewestData request)
        {
            return new NewestDataResult { edition = State.Edition, successful = true };
        }

        private JsonProtocol UserAgreement(Connection connection, UserAgreement request)
        {
            return new UserAgreementResult
            {
                userAgreementTitle = State.Agreement.Title,
                userAgreement = State.Agreement.Text,
                successful = true
            };
        }

        // ---------------------------------------------------------------- member

        private JsonProtocol SendPhoneVerifyNum(Connection connection, SendPhoneVerifyNum request)
        {
            if (string.IsNullOrEmpty(request.phoneNum))
            {
                return Fail<SendPhoneVerifyNumResult>("手机号码不能为空");
            }
            var code = RandomNumberGenerator.GetInt32(100000, 1000000).ToString();
            State.SmsCodes[request.phoneNum] = new SmsCode { Code = code, SentAt = ServerState.Now() };
            Output($"短信 {request.phoneNum}: 您的验证码是 {code}");
            return new SendPhoneVerifyNumResult { successful = true };
        }

        /// <summary>True when the code is the latest unexpired one sent to the phone; it is then used up.</summary>
        private bool TakeCode(string phone, string code)
        {
            if (phone == null || !State.SmsCodes.TryGetValue(phone, out var sent) || sent.Code != code
                || ServerState.Now() - sent.SentAt > State.Settings.CodeLifetimeMinutes * 60000L)
            {
                return false;
            }
            State.SmsCodes.Remove(phone);
            return true;
        }

        private JsonProtocol RegisterMemberInfo(Connection connection, RegisterMemberInfo request)
        {
            if (request.phoneNum == null || !PhoneRegex.IsMatch(request.phoneNum))
            {
                return Fail<RegisterMemberInfoResult>("手机号码不正确！");
            }
            if (State.MemberByPhone(request.phoneNum) != null)
            {
                return Fail<RegisterMemberInfoResult>("该手机号已被注册");
            }
            if (string.IsNullOrEmpty(request.nickName) || State.Members.Any(m => m.NickName == request.nickName))
            {
                return Fail<RegisterMemberInfoResult>("该昵已存在注册");
            }
            if (string.IsNullOrEmpty(request.password))
            {
                return Fail<RegisterMemberInfoResult>("密码不能为空");
            }
            if (!TakeCode(request.phoneNum, request.verifyCode))
            {
                return Fail<RegisterMemberInfoResult>("验证码错误!");
            }
            var id = State.NextId();
            State.Members.Add(new MemberRec
            {
                Id = id,
                PhoneNum = request.phoneNum,
                NickName = request.nickName,
                Password = request.password,
                TwoLevelPassword = request.transactionPassword,
                ShareCode = "S" + id,
                RegisterTime = ServerState.Now()
            });
            return new RegisterMemberInfoResult { successful = true };
        }

        private string CheckLogin(string phone, string password, out MemberRec member)
        {
            member = null;
            if (phone == null || !PhoneRegex.IsMatch(phone))
            {
                return "手机号码不正确！";
            }
            member = State.MemberByPhone(phone);
            if (member == null)
            {
                return "该号码未注册!";
            }
            if (member.Password != password)
            {
                return "密码不正确!";
            }
            if (member.ProhibitStatus == 1)
            {
                return "您的账号已被禁用，如有疑问请联系客服！";
            }
            return null;
        }

        /// <summary>Binds the member to this connection; another connection of the same member is kicked.</summary>
        private void Bind(Connection connection, MemberRec member)
        {
            foreach (var other in Connections.Where(c => c != connection && c.MemberId == member.Id).ToList())
            {
                other.MemberId = 0;
                other.AgentName = null;
                other.Push(new NoticeKickMemberInfo { kickMsg = "您的账号已在其他设备登录" });
            }
            if (connection.MemberId != member.Id)
            {
                connection.AgentName = null;
            }
            connection.MemberId = member.Id;
            member.LastLogInTime = ServerState.Now();
        }

        private MemberInfo ToMemberInfo(MemberRec member)
        {
            return new MemberInfo
            {
                id = member.Id,
                phoneNum = member.PhoneNum,
                nickName = member.NickName,
                headIco = member.HeadIco,
                smallMoney = member.SmallMoney,
                prohibitStatus = member.ProhibitStatus,
                realnameStatus = member.RealnameStatus,
                isActivation = member.IsActivation,
                shareCode = member.ShareCode,
                shareUrl = State.Settings.ShareUrlPrefix + member.ShareCode,
                fatherAgentCode = member.FatherAgentCode,
                grandpaAgentCode = member.GrandpaAgentCode,
                oneSonAgentNum = FirstLevel(member).Count(),
                twoSonAgentNum = SecondLevel(member).Count(),
                catNum = OwnedCats(member).Count(),
                isMembersCashOutInfos = State.Accounts.Any(a => a.MemberId == member.Id),
                registerTime = member.RegisterTime,
                lastLogInTime = member.LastLogInTime,
                lastLogOutTime = member.LastLogOutTime,
                markeSetting = State.MarkeSetting
            };
        }

        private JsonProtocol LoginMemberInfo(Connection connection, LoginMemberInfo request)
        {
            var failMsg = CheckLogin(request.phoneNum, request.password, out var member);
            if (failMsg != null)
            {
                return Fail<LoginMemberInfoResult>(failMsg);
            }
            Bind(connection, member);
            return new LoginMemberInfoResult { memberInfo = ToMemberInfo(member), successful = true };
        }

        private JsonProtocol LogInJsonProtocol(Connection connection, LogInJsonProtocol request)
        {
            var failMsg = CheckLogin(request.memberInfo?.phoneNum, request.memberInfo?.password, out var member);
            if (failMsg != null)
            {
                return Fail<LogInResultJsonProtocol>(failMsg);
            }
            Bind(connection, member);
            return new LogInResultJsonProtocol { memberInfo = ToMemberInfo(member), successful = true };
        }

        private JsonProtocol LoginOut(Connection connection, LoginOut request)
        {
            var member = Bound(connection);
            if (member != null)
            {
                member.LastLogOutTime = ServerState.Now();
            }
            connection.MemberId = 0;
            connection.AgentName = null;
            return null;
        }

        private JsonProtocol ForgetPassword(Connection connection, ForgetPassword request)
        {
            var member = State.MemberByPhone(request.phoneNum);
            if (member == null)
            {
                return Fail<ForgetPasswordResult>("该号码未注册!");
            }
            if (string.IsNullOrEmpty(request.newPassword))
            {
                return Fail<ForgetPasswordResult>("新密码不能为空");
            }
            if (!TakeCode(request.phoneNum, request.verifyCode))
            {
                return Fail<ForgetPasswordResult>("验证码错误!");
            }
            member.Password = request.newPassword;
            return new ForgetPasswordResult { successful = true };
        }

        private JsonProtocol EditMemberInfoLoginPassword(Connection connection, EditMemberInfoLoginPassword request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<EditMemberInfoLoginPasswordResult>(NotLoggedIn);
            }
            if (member.Password != request.oldPassword)
            {
                return Fail<EditMemberInfoLoginPasswordResult>("原密码不正确");
            }
            if (string.IsNullOrEmpty(request.newPassword))
            {
                return Fail<EditMemberInfoLoginPasswordResult>("新密码不能为空");
            }
            member.Password = request.newPassword;
            return new EditMemberInfoLoginPasswordResult { successful = true };
        }

        private JsonProtocol EditMemberInfoTwoLevelPassword(Connection connection, EditMemberInfoTwoLevelPassword request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<EditMemberInfoTwoLevelPasswordResult>(NotLoggedIn);
            }
            if (string.IsNullOrEmpty(request.twoLevelPassword))
            {
                return Fail<EditMemberInfoTwoLevelPasswordResult>("二级密码不能为空");
            }
            if (!TakeCode(member.PhoneNum, request.verifyCode))
            {
                return Fail<EditMemberInfoTwoLevelPasswordResult>("验证码错误!");
            }
            member.TwoLevelPassword = request.twoLevelPassword;
            return new EditMemberInfoTwoLevelPasswordResult { successful = true };
        }

        private JsonProtocol VerifiedMember(Connection connection, VerifiedMember request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<VerifiedMemberResult>(NotLoggedIn);
            }
            if (member.RealnameStatus != 0)
            {
                return Fail<VerifiedMemberResult>("已提交实名认证");
            }
            if (string.IsNullOrEmpty(request.verifiedName) || string.IsNullOrEmpty(request.identityNumber))
            {
                return Fail<VerifiedMemberResult>("姓名和身份证号不能为空");
            }
            State.RealNames.Add(new RealNameRec
            {
                MemberId = member.Id,
                Name = request.verifiedName,
                IdNumber = request.identityNumber,
                WeChat = request.wechatAccount,
                Other = request.otherContact,
                CreateTime = ServerState.Now()
            });
            member.RealnameStatus = 2;
            return new VerifiedMemberResult { successful = true };
        }

        private IEnumerable<MemberRec> FirstLevel(MemberRec member)
        {
            return State.Members.Where(m => m.FatherAgentCode != null && m.FatherAgentCode == member.ShareCode);
        }

        private IEnumerable<MemberRec> SecondLevel(MemberRec member)
        {
            var first = FirstLevel(member).Select(m => m.ShareCode).ToList();
            return State.Members.Where(m => m.FatherAgentCode != null && first.Contains(m.FatherAgentCode));
        }

        private IEnumerable<OrderRec> OwnedCats(MemberRec member)
        {
            return State.Orders.Where(o => o.BuyerId == member.Id && o.Status == 1);
        }

        private CatLevel Level(OrderRec order)
        {
            return State.CatLevels.First(l => l.id == order.LevelId);
        }

        private long ExpectProfit(OrderRec order)
        {
            return order.Money * Level(order).yieldRate / 100;
        }

        private JsonProtocol MemberCatProfit(Connection connection, MemberCatProfit request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<MemberCatProfitResult>(NotLoggedIn);
            }
            var owned = OwnedCats(member).ToList();
            var myWia = owned.Sum(o => Level(o).wiaCoin);
            return new MemberCatProfitResult
            {
                nickName = member.NickName,
                headIcoL = member.HeadIco,
                catNums = owned.Count,
                expectProfit = owned.Sum(ExpectProfit),
                totalAssets = owned.Sum(o => o.Money),
                pastProfit = State.Orders.Where(o => o.BuyerId == member.Id).Sum(o => o.ProfitMoney),
                smallMoneyBalance = member.SmallMoney,
                myWia = myWia,
                referenceValue = myWia * State.Settings.BycReferenceValue / 100,
                teamSize = FirstLevel(member).Count() + SecondLevel(member).Count(),
                extensionProfit = State.Profits.Where(p => p.MemberId == member.Id).Sum(p => p.Profit),
                progressRatio = State.Settings.ProgressRatio,
                promptContent = State.Prompts.FirstOrDefault(p => p.belong == 1)?.content,
                newsNumber = Notices(member).Count(),
                realNameStatus = member.RealnameStatus,
                paymentMethodStatus = State.Accounts.Any(a => a.MemberId == member.Id),
                isActivation = member.IsActivation == 1,
                isFather = member.FatherAgentCode != null,
                successful = true
            };
        }

        private JsonProtocol ActivateAccount(Connection connection, ActivateAccount request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<ActivateAccountResult>(NotLoggedIn);
            }
            if (member.IsActivation == 1)
            {
                return Fail<ActivateAccountResult>("账号已激活");
            }
            if (member.SmallMoney < State.Settings.ActivationFee)
            {
                return Fail<ActivateAccountResult>("微分不足，请充值");
            }
            member.SmallMoney -= State.Settings.ActivationFee;
            member.IsActivation = 1;
            return new ActivateAccountResult { successful = true };
        }

        private JsonProtocol GetRecommender(Connection connection, GetRecommender request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<GetRecommenderResult>(NotLoggedIn);
            }
            var father = State.Members.FirstOrDefault(m => member.FatherAgentCode != null && m.ShareCode == member.FatherAgentCode);
            return new GetRecommenderResult { nickName = father?.NickName, phoneNum = father?.PhoneNum, successful = true };
        }

        private JsonProtocol BindingRecommender(Connection connection, BindingRecommender request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<BindingRecommenderResult>(NotLoggedIn);
            }
            var father = State.MemberByPhone(request.phoneNum);
            if (father == null || father.NickName != request.nickName)
            {
                return Fail<BindingRecommenderResult>("推荐人不存在");
            }
            if (father.Id == member.Id)
            {
                return Fail<BindingRecommenderResult>("不能绑定自己");
            }
            if (member.FatherAgentCode != null)
            {
                return Fail<BindingRecommenderResult>("已绑定推荐人");
            }
            if (father.FatherAgentCode == member.ShareCode || father.GrandpaAgentCode == member.ShareCode)
            {
                return Fail<BindingRecommenderResult>("不能绑定自己的下级");
            }
            member.FatherAgentCode = father.ShareCode;
            member.GrandpaAgentCode = father.FatherAgentCode;
            foreach (var son in FirstLevel(member))
            {
                son.GrandpaAgentCode = father.ShareCode;
            }
            return new BindingRecommenderResult { successful = true };
        }

        // ---------------------------------------------------------------- market

        private static long MillisOfDay()
        {
            return (long) DateTime.Now.TimeOfDay.TotalMilliseconds;
        }

        private IEnumerable<CatRec> Stock(CatLevel level)
        {
            return State.Cats.Where(c => c.Listed && c.LevelId == level.id);
        }

        /// <summary>
        /// 0 breeding (after the day's window), 1 reservations (before the window, or inside it with
        /// nothing listed), 2 rush-buy (inside the window with a listed cat).
        /// </summary>
        public int LevelStatus(CatLevel level)
        {
            var now = MillisOfDay();
            if (now < level.buyTimeStart)
            {
                return 1;
            }
            if (now > level.buyTimeEnd)
            {
                return 0;
            }
            return Stock(level).Any() ? 2 : 1;
        }

        private CatMarketVo ToCatMarketVo(CatLevel level)
        {
            return new CatMarketVo { id = level.id, levelId = level.catGrade, status = LevelStatus(level), catLevel = level };
        }

        private JsonProtocol GetCatMarket(Connection connection, GetCatMarket request)
        {
            return new GetCatMarketResult
            {
                catMarketVo = State.CatLevels.OrderBy(l => l.rank).Select(ToCatMarketVo).ToList(),
                successful = true
            };
        }

        private JsonProtocol InsertSubscribeOrder(Connection connection, InsertSubscribeOrder request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<InsertSubscribeOrderResult>(NotLoggedIn);
            }
            var level = State.LevelByGrade(request.levelId);
            if (State.MarkeSetting.isOpen != 1 || level == null || LevelStatus(level) != 1)
            {
                return Fail<InsertSubscribeOrderResult>("当前不可预约");
            }
            var today = DateTimeOffset.Now.Date;
            var windowStart = new DateTimeOffset(MillisOfDay() < level.buyTimeStart ? today : today.AddDays(1)).ToUnixTimeMilliseconds() + level.buyTimeStart;
            if (State.Subscribes.Any(s => s.MemberId == member.Id && s.LevelId == level.id && s.SubscribeTime == windowStart))
            {
                return Fail<InsertSubscribeOrderResult>("您已预约过该猫，请勿重复预约");
            }
            if (member.SmallMoney < level.subscribeSmallMoney)
            {
                return Fail<InsertSubscribeOrderResult>("微分不足，请充值");
            }
            member.SmallMoney -= level.subscribeSmallMoney;
            var id = State.NextId();
            State.Subscribes.Add(new SubscribeRec
            {
                Id = id,
                LevelId = level.id,
                MemberId = member.Id,
                OrderCode = "Y" + id,
                SubscribeTime = windowStart,
                Fee = level.subscribeSmallMoney,
                Status = 2,
                AddTime = ServerState.Now()
            });
            return new InsertSubscribeOrderResult { successful = true };
        }

        private JsonProtocol InsertAdoptOrder(Connection connection, InsertAdoptOrder request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<InsertAdoptOrderResult>(NotLoggedIn);
            }
            var level = State.LevelByGrade(request.levelId);
            if (State.MarkeSetting.isOpen != 1 || level == null || LevelStatus(level) != 2)
            {
                return Fail<InsertAdoptOrderResult>("当前不可抢购");
            }
            var cat = Stock(level).FirstOrDefault(c => c.OwnerId != member.Id);
            if (cat == null)
            {
                return Fail<InsertAdoptOrderResult>("暂无可抢购的猫");
            }
            if (member.SmallMoney < level.subscribeSmallMoney)
            {
                return Fail<InsertAdoptOrderResult>("微分不足，请充值");
            }
            member.SmallMoney -= level.subscribeSmallMoney;
            cat.Listed = false;
            var id = State.NextId();
            State.Orders.Add(new OrderRec
            {
                Id = id,
                AdoptCode = "A" + id,
                BuyerId = member.Id,
                SellerId = cat.OwnerId,
                CatId = cat.Id,
                LevelId = level.id,
                Type = 3,
                Status = 2,
                Money = cat.Money,
                InitMoney = cat.Money,
                AdoptSmallMoney = level.subscribeSmallMoney,
                AddTime = ServerState.Now()
            });
            var notice = new NoticeAppInsertAdoptOrderResult { catMarketVo = ToCatMarketVo(level), type = 3, userId = member.Id, successful = true };
            foreach (var other in Connections.Where(c => c.MemberId != 0))
            {
                other.Push(notice);
            }
            return new InsertAdoptOrderResult { successful = true };
        }

        // ---------------------------------------------------------------- orders

        private AdoptOrderVo ToAdoptOrderVo(OrderRec order, int type)
        {
            var level = Level(order);
            return new AdoptOrderVo
            {
                id = order.Id,
                adoptCode = order.AdoptCode,
                catListId = order.CatId,
                adoptMember = order.BuyerId,
                transferorMember = order.SellerId,
                nickName = State.MemberById(type == 2 ? order.BuyerId : order.SellerId)?.NickName,
                sortName = level.sortName,
                gradeName = level.gradeName,
                money = order.Money,
                yieldDay = level.yieldDay,
                yieldRate = level.yieldRate,
                wiaCoin = level.wiaCoin,
                status = order.Status,
                type = type,
                addTime = order.AddTime,
                adoptTime = order.AdoptTime,
                endTime = order.EndTime,
                memberRemark = order.MemberRemark,
                initMoney = order.InitMoney
            };
        }

        private MyCat ToMyCat(OrderRec order)
        {
            var level = Level(order);
            return new MyCat
            {
                id = order.Id,
                adoptCode = order.AdoptCode,
                adoptMember = order.BuyerId,
                transferorMember = order.SellerId,
                sortName = level.sortName,
                gradeName = level.gradeName,
                adoptSmallMoney = order.AdoptSmallMoney,
                money = order.Money,
                wiaNum = order.Money * 100 / State.Settings.BycReferenceValue,
                yieldDay = level.yieldDay,
                yieldRate = level.yieldRate,
                profitMoney = order.ProfitMoney,
                expectProfitMoney = ExpectProfit(order),
                wiaCoin = level.wiaCoin,
                status = order.Status,
                type = order.Type,
                adoptTime = order.AdoptTime,
                addTime = order.AddTime,
                endTime = order.EndTime,
                memberRemark = order.MemberRemark,
                initMoney = order.InitMoney
            };
        }

        private static readonly int[] OpenStatus = { 2, 3, 4, 7 };

        private JsonProtocol GetOrder(Connection connection, GetOrder request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<GetOrderResult>(NotLoggedIn);
            }
            var owned = OwnedCats(member).ToList();
            var reserved = State.Subscribes.Where(s => s.MemberId == member.Id && s.Status == 2)
                .Select(s => State.CatLevels.First(l => l.id == s.LevelId)).ToList();
            // Role, not order kind: 2 = I am the seller and must confirm, 1 = I am the buyer.
            var transaction = State.Orders.Where(o => o.SellerId == member.Id && OpenStatus.Contains(o.Status))
                .Select(o => (order: o, role: 2))
                .Concat(State.Orders.Where(o => o.BuyerId == member.Id && o.Status == 3).Select(o => (order: o, role: 1)))
                .OrderByDescending(t => t.order.AddTime).ToList();
            var pay = State.Orders.Where(o => o.BuyerId == member.Id && (o.Status == 2 || o.Status == 4 || o.Status == 7))
                .OrderByDescending(o => o.AddTime).ToList();
            return new GetOrderResult
            {
                profitNum = owned.Count,
                profitTotalMoney = owned.Sum(o => o.Money),
                profitBudgetMoney = owned.Sum(ExpectProfit),
                preNum = reserved.Count,
                preTotalMoney = reserved.Sum(l => l.priceLow),
                preBudgetMoney = reserved.Sum(l => l.priceLow * l.yieldRate / 100),
                transactionNum = transaction.Count,
                transactionTotalMoney = transaction.Sum(t => t.order.Money),
                transactionBudgetMoney = transaction.Sum(t => ExpectProfit(t.order)),
                transactionList = transaction.Count == 0 ? null : transaction.Select(t => ToAdoptOrderVo(t.order, t.role)).ToList(),
                payNum = pay.Count,
                payTotalMoney = pay.Sum(o => o.Money),
                payBudgetMoney = pay.Sum(ExpectProfit),
                payList = pay.Count == 0 ? null : pay.Select(o => ToAdoptOrderVo(o, 1)).ToList(),
                successful = true
            };
        }

        private JsonProtocol GetMyCat(Connection connection, GetMyCat request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<GetMyCatResult>(NotLoggedIn);
            }
            var owned = OwnedCats(member).OrderByDescending(o => o.DoneTime).ToList();
            return new GetMyCatResult
            {
                myCat = Page(owned, request.limitStart, request.limitLength)?.Select(ToMyCat).ToList(),
                nums = owned.Count,
                successful = true
            };
        }

        private JsonProtocol GetMySubscribeOrder(Connection connection, GetMySubscribeOrder request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<GetMySubscribeOrderResult>(NotLoggedIn);
            }
            var mine = State.Subscribes.Where(s => s.MemberId == member.Id).OrderByDescending(s => s.AddTime).ToList();
            return new GetMySubscribeOrderResult
            {
                subscribeOrders = Page(mine, request.limitStart, request.limitLength)?.Select(s =>
                {
                    var level = State.CatLevels.First(l => l.id == s.LevelId);
                    return new SubscribeOrderVo
                    {
                        id = s.Id,
                        levelId = level.catGrade,
                        orderCode = s.OrderCode,
                        subscribeTime = s.SubscribeTime,
                        memberId = s.MemberId,
                        sortName = level.sortName,
                        gradeName = level.gradeName,
                        subscribeSmallMoney = s.Fee,
                        priceLow = level.priceLow,
                        priceHigh = level.priceHigh,
                        yieldDay = level.yieldDay,
                        yieldRate = level.yieldRate,
                        status = s.Status,
                        catLevel = level
                    };
                }).ToList(),
                nums = mine.Count,
                successful = true
            };
        }

        private string WebPath(ImageRec image)
        {
            return ImageBaseUrl + "/img/" + image.Id;
        }

        private MembersCashOutInfoVo ToAccountVo(AccountRec account)
        {
            var image = State.ImageById(account.PayCodeId);
            return new MembersCashOutInfoVo
            {
                id = account.Id,
                membersId = account.MemberId,
                type = account.Type,
                account = account.Account,
                realName = account.RealName,
                bankName = account.BankName,
                payCodeId = account.PayCodeId,
                skey = image?.Skey,
                webPath = image == null ? null : WebPath(image),
                addTime = account.AddTime
            };
        }

        private JsonProtocol GetDetailsByOrderId(Connection connection, GetDetailsByOrderId request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<GetDetailsByOrderIdResult>(NotLoggedIn);
            }
            var order = State.Orders.FirstOrDefault(o => o.Id == request.orderdId);
            if (order == null || (order.BuyerId != member.Id && order.SellerId != member.Id))
            {
                return Fail<GetDetailsByOrderIdResult>("订单不存在");
            }
            // The viewer's role decides the page, whatever the request's type says.
            var isBuyer = order.BuyerId == member.Id;
            var other = State.MemberById(isBuyer ? order.SellerId : order.BuyerId);
            var proof = State.Images.FirstOrDefault(i => i.Id == order.ImgId);
            var accounts = State.Accounts.Where(a => a.MemberId == order.SellerId).Select(ToAccountVo).ToList();
            return new GetDetailsByOrderIdResult
            {
                myCat = ToMyCat(order),
                membersCashOutInfos = accounts.Count == 0 ? null : accounts,
                member = new Member { id = other.Id, nickName = other.NickName, phoneNum = other.PhoneNum },
                skey = proof?.Skey,
                web_path = proof == null ? null : WebPath(proof),
                memberRemark = order.MemberRemark,
                type = isBuyer ? 1 : 2,
                successful = true
            };
        }

        private JsonProtocol InsertImgUrl(Connection connection, InsertImgUrl request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<InsertImgUrlResult>(NotLoggedIn);
            }
            if (string.IsNullOrEmpty(request.skey))
            {
                return Fail<InsertImgUrlResult>("图片密钥不能为空");
            }
            var image = new ImageRec
            {
                Id = State.NextId(),
                Key = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant(),
                Skey = request.skey,
                Type = request.type,
                OwnerId = member.Id,
                AddTime = ServerState.Now()
            };
            State.Images.Add(image);
            return new InsertImgUrlResult { id = image.Id.ToString(), key = image.Key, url = ImageBaseUrl, successful = true };
        }

        /// <summary>The HTTP side: stores an upload under the token InsertImgUrl handed out, once.</summary>
        public bool StoreUpload(string key, string imgData)
        {
            lock (State)
            {
                var image = State.Images.FirstOrDefault(i => i.Key != null && i.Key == key);
                if (image == null || image.Data != null || string.IsNullOrEmpty(imgData))
                {
                    return false;
                }
                image.Data = imgData;
                return true;
            }
        }

        /// <summary>The HTTP side: the stored cipher text behind a webPath ("/img/{id}"), or null.</summary>
        public string ImageData(string path)
        {
            lock (State)
            {
                return path.StartsWith("/img/") ? State.ImageById(path.Substring(5))?.Data : null;
            }
        }

        private ImageRec UploadedImage(MemberRec member, string imgId)
        {
            var image = State.ImageById(imgId);
            return image != null && image.OwnerId == member.Id && image.Data != null ? image : null;
        }

        private JsonProtocol UploadPayImg(Connection connection, UploadPayImg request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<UploadPayImgResult>(NotLoggedIn);
            }
            var order = State.Orders.FirstOrDefault(o => o.Id == request.id && o.BuyerId == member.Id);
            if (order == null)
            {
                return Fail<UploadPayImgResult>("订单不存在");
            }
            if (order.Status != 2 && order.Status != 4)
            {
                return Fail<UploadPayImgResult>("该订单不能提交付款信息");
            }
            var image = UploadedImage(member, request.imgId);
            if (image == null)
            {
                return Fail<UploadPayImgResult>("请上传支付证据截图，再提交订单");
            }
            order.ImgId = image.Id;
            order.MemberRemark = request.memberRemark;
            order.AdoptTime = ServerState.Now();
            order.Status = 3;
            return new UploadPayImgResult { successful = true };
        }

        private JsonProtocol SellerConfirm(Connection connection, SellerConfirm request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<SellerConfirmResult>(NotLoggedIn);
            }
            var order = State.Orders.FirstOrDefault(o => o.Id == request.id && o.SellerId == member.Id);
            if (order == null)
            {
                return Fail<SellerConfirmResult>("订单不存在");
            }
            if (order.Status != 3)
            {
                return Fail<SellerConfirmResult>("买家尚未付款");
            }
            if (request.isPay == 1)
            {
                var now = ServerState.Now();
                order.Status = 1;
                order.DoneTime = now;
                order.EndTime = now + Level(order).yieldDay * Day;
                var cat = State.Cats.First(c => c.Id == order.CatId);
                cat.OwnerId = order.BuyerId;
                cat.DealNums++;
            }
            else
            {
                order.Status = request.isPay == 2 ? 7 : 4;
            }
            return new SellerConfirmResult { successful = true };
        }

        // ---------------------------------------------------------------- money

        private JsonProtocol GetRechargePanel(Connection connection, GetRechargePanel request)
        {
            var money = State.Prompts.Where(p => p.belong == 3).OrderBy(p => p.rank).ToList();
            return new GetRechargePanelResult
            {
                msg = State.Prompts.FirstOrDefault(p => p.belong == 2),
                money = money.Count == 0 ? null : money,
                successful = true
            };
        }

        private JsonProtocol InsertSmallMoneyOrder(Connection connection, InsertSmallMoneyOrder request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<InsertSmallMoneyOrderResult>(NotLoggedIn);
            }
            if (request.meoney <= 0)
            {
                return Fail<InsertSmallMoneyOrderResult>("充值金额不正确");
            }
            var id = State.NextId();
            State.Recharges.Add(new RechargeRec
            {
                Id = id,
                OrderCode = "R" + id,
                MemberId = member.Id,
                Money = request.meoney,
                Status = 1,
                PaymentNote = request.paymentNote,
                AddTime = ServerState.Now()
            });
            var qr = State.ImageById(State.PlatformQrImageId.ToString());
            return new InsertSmallMoneyOrderResult { id = id, imgUrlId = qr.Id, webPath = WebPath(qr), skey = qr.Skey, successful = true };
        }

        private JsonProtocol UploadPaymentImg(Connection connection, UploadPaymentImg request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<UploadPaymentImgResult>(NotLoggedIn);
            }
            var order = State.Recharges.FirstOrDefault(r => r.Id == request.id && r.MemberId == member.Id);
            if (order == null || order.Status != 1)
            {
                return Fail<UploadPaymentImgResult>("充值订单不存在");
            }
            var image = UploadedImage(member, request.imgUrlId);
            if (image == null)
            {
                return Fail<UploadPaymentImgResult>("请上传付款截图");
            }
            order.ImgId = image.Id;
            order.PaymentNote = request.paymentNote;
            return new UploadPaymentImgResult { successful = true };
        }

        private JsonProtocol GetMyIncome(Connection connection, GetMyIncome request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<GetMyIncomeResult>(NotLoggedIn);
            }
            var profits = State.Profits.Where(p => p.MemberId == member.Id).OrderByDescending(p => p.Time).ToList();
            var todayStart = new DateTimeOffset(DateTimeOffset.Now.Date).ToUnixTimeMilliseconds();
            return new GetMyIncomeResult
            {
                todayProfit = profits.Where(p => p.Time >= todayStart).Sum(p => p.Profit),
                weekProfit = profits.Where(p => p.Time >= todayStart - 6 * Day).Sum(p => p.Profit),
                totalProfit = profits.Sum(p => p.Profit),
                profitList = Page(profits, request.limitStart, request.limitLength)?
                    .Select(p => new Profit { nickName = p.NickName, catBreed = p.CatBreed, profit = p.Profit, time = p.Time }).ToList(),
                nums = profits.Count,
                successful = true
            };
        }

        private JsonProtocol GetMyTeam(Connection connection, GetMyTeam request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<GetMyTeamResult>(NotLoggedIn);
            }
            var first = FirstLevel(member).OrderByDescending(m => m.RegisterTime).ToList();
            var second = SecondLevel(member).OrderByDescending(m => m.RegisterTime).ToList();
            var team = first.Concat(second).ToList();
            return new GetMyTeamResult
            {
                firstAgentNums = first.Count,
                secondAgengtNums = second.Count,
                member = Page(team, request.limitStart, request.limitLength)?
                    .Select(m => new Member { id = m.Id, nickName = m.NickName, isActivation = m.IsActivation, registerTime = m.RegisterTime }).ToList(),
                nums = team.Count,
                successful = true
            };
        }

        private long Withdrawn(MemberRec member)
        {
            return State.CashOuts.Where(c => c.MemberId == member.Id && c.Status != 2).Sum(c => c.Price);
        }

        private JsonProtocol GetMyCashOutInfoPage(Connection connection, GetMyCashOutInfoPage request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<GetMyCashOutInfoPageResult>(NotLoggedIn);
            }
            var total = State.Profits.Where(p => p.MemberId == member.Id).Sum(p => p.Profit);
            var withdrawn = Withdrawn(member);
            var history = State.CashOuts.Where(c => c.MemberId == member.Id).OrderByDescending(c => c.Time).ToList();
            return new GetMyCashOutInfoPageResult
            {
                totalIncome = total,
                withdrawalsIncome = withdrawn,
                residueIncome = total - withdrawn,
                myCashOutInfos = Page(history, request.limitStart, request.limitLength)?
                    .Select(c => new MyCashOutInfo { cashOutTime = c.Time, cashOutPrice = c.Price, cashOutType = c.Type, cashOutStatus = c.Status }).ToList(),
                nums = history.Count,
                successful = true
            };
        }

        private JsonProtocol AddCashOut(Connection connection, AddCashOut request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<AddCashOutResult>(NotLoggedIn);
            }
            // The system pays into one of the member's accounts: the first one bound.
            var account = State.Accounts.FirstOrDefault(a => a.MemberId == member.Id);
            if (account == null)
            {
                return Fail<AddCashOutResult>("请先绑定收款方式");
            }
            if (request.cashOutPrice <= 0)
            {
                return Fail<AddCashOutResult>("提现金额不正确");
            }
            var total = State.Profits.Where(p => p.MemberId == member.Id).Sum(p => p.Profit);
            if (request.cashOutPrice > total - Withdrawn(member))
            {
                return Fail<AddCashOutResult>("可提现金额不足");
            }
            State.CashOuts.Add(new CashOutRec
            {
                Id = State.NextId(),
                MemberId = member.Id,
                Price = request.cashOutPrice,
                Type = account.Type,
                Status = 0,
                Time = ServerState.Now()
            });
            return new AddCashOutResult { successful = true };
        }

        private JsonProtocol GetMyOrderDetails(Connection connection, GetMyOrderDetails request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<GetMyOrderDetailsResult>(NotLoggedIn);
            }
            var done = State.Orders.Where(o => (o.Status == 1 || o.Status == 8) && (o.BuyerId == member.Id || o.SellerId == member.Id))
                .OrderByDescending(o => o.DoneTime).ToList();
            return new GetMyOrderDetailsResult
            {
                adoptMyOrderList = Page(done, request.limitStart, request.limitLength)?.Select(o =>
                {
                    var level = Level(o);
                    var bought = o.BuyerId == member.Id;
                    return new AdoptMyOrder
                    {
                        id = o.Id,
                        adoptCode = o.AdoptCode,
                        sortName = level.sortName,
                        gradeName = level.gradeName,
                        money = o.Money,
                        primaryMoney = o.InitMoney,
                        sellOutMoney = bought ? 0 : o.Money,
                        orderType = bought ? 1 : -1,
                        expectedReturn = bought ? (ExpectProfit(o) / 100) + "元" : null,
                        profitMoney = bought ? o.ProfitMoney : 0,
                        status = o.Status,
                        type = o.Type,
                        addTime = o.DoneTime / 1000
                    };
                }).ToList(),
                nums = done.Count,
                successful = true
            };
        }

        private JsonProtocol GetMyMemberCashOutInfo(Connection connection, GetMyMemberCashOutInfo request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<GetMyMemberCashOutInfoResult>(NotLoggedIn);
            }
            var list = State.Accounts.Where(a => a.MemberId == member.Id).Select(ToAccountVo).ToList();
            return new GetMyMemberCashOutInfoResult { list = list.Count == 0 ? null : list, successful = true };
        }

        private JsonProtocol BindingMemberCashOutInfo(Connection connection, BindingMemberCashOutInfo request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<BindingMemberCashOutInfoResult>(NotLoggedIn);
            }
            if (request.membersCashOutInfos == null || request.membersCashOutInfos.Any(a => string.IsNullOrEmpty(a.account)))
            {
                return Fail<BindingMemberCashOutInfoResult>("收款账号不能为空");
            }
            if (request.membersCashOutInfos.Any(a => a.type == 2 && UploadedImage(member, a.payCodeId) == null))
            {
                return Fail<BindingMemberCashOutInfoResult>("请上传收款二维码");
            }
            State.Accounts.RemoveAll(a => a.MemberId == member.Id);
            foreach (var info in request.membersCashOutInfos)
            {
                State.Accounts.Add(new AccountRec
                {
                    Id = State.NextId(),
                    MemberId = member.Id,
                    Type = info.type,
                    Account = info.account,
                    RealName = info.realName,
                    BankName = info.bankName,
                    PayCodeId = info.payCodeId,
                    AddTime = ServerState.Now()
                });
            }
            return new BindingMemberCashOutInfoResult { successful = true };
        }

        // ---------------------------------------------------------------- service

        private JsonProtocol GetServerCenter(Connection connection, GetServerCenter request)
        {
            var list = State.Prompts.Where(p => p.belong == 4).OrderBy(p => p.rank).ToList();
            return new GetServerCenterResult { list = list.Count == 0 ? null : list, successful = true };
        }

        private IEnumerable<NoticeRec> Notices(MemberRec member)
        {
            return State.Notices.Where(n => n.ReceiverId == 0 || n.ReceiverId == member.Id);
        }

        private JsonProtocol GetAppSystemNotice(Connection connection, GetAppSystemNotice request)
        {
            var member = Bound(connection);
            if (member == null)
            {
                return Fail<GetAppSystemNoticeResult>(NotLoggedIn);
            }
            var notices = Notices(member).OrderByDescending(n => n.SendTime).ToList();
            return new GetAppSystemNoticeResult
            {
                systemNoticeList = Page(notices, request.limitStart, request.limitLength)?.Select(n => new SystemNotice
                {
                    id = n.Id,
                    noticeTitle = n.NoticeTitle,
                    noticeContent = n.NoticeContent,
                    sendTime = n.SendTime,
                    addTime = n.SendTime
                }).ToList(),
                nums = notices.Count,
                successful = true
            };
        }

        /// <summary>
        /// A member's chat message: stored, and an agent assigned on the first message of the login.
        /// Never echoed: every LiveChatMsgForApp the app receives is shown as the agent's.
        /// </summary>
        private JsonProtocol LiveChatMsgForApp(Connection connection, LiveChatMsgForApp request)
        {
            var member = Bound(connection);
            if (member == null || string.IsNullOrEmpty(request.msg))
            {
                return null;
            }
            if (connection.AgentName == null)
            {
                connection.AgentName = State.AgentNames[member.Id % State.AgentNames.Count];
                connection.Push(new NoticeAppLiveChatInfo { liveChatName = connection.AgentName });
            }
            State.Chats.Add(new ChatRec { MemberId = member.Id, FromMember = true, Agent = connection.AgentName, Text = request.msg, Time = ServerState.Now() });
            Output($"客服消息 {member.PhoneNum}({member.NickName}) -> {connection.AgentName}: {request.msg}");
            return null;
        }
    }
}
