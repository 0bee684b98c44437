// Stand-in for the app's backend server: its in-memory state, filled from seed.json at start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using _protocol.pojo;
using Cat.Lib;
using Newtonsoft.Json;

namespace Cat.Server
{
    public class MemberRec
    {
        public int Id { get; set; }
        public string PhoneNum { get; set; }
        public string NickName { get; set; }
        public string Password { get; set; }
        public string TwoLevelPassword { get; set; }
        public int HeadIco { get; set; }
        public long SmallMoney { get; set; }
        public int ProhibitStatus { get; set; }
        public int RealnameStatus { get; set; }
        public int IsActivation { get; set; }
        public string ShareCode { get; set; }
        public string FatherAgentCode { get; set; }
        public string GrandpaAgentCode { get; set; }
        public long RegisterTime { get; set; }
        public long LastLogInTime { get; set; }
        public long LastLogOutTime { get; set; }
    }

    public class AccountRec
    {
        public int Id { get; set; }
        public int MemberId { get; set; }
        public int Type { get; set; }
        public string Account { get; set; }
        public string RealName { get; set; }
        public string BankName { get; set; }
        public string PayCodeId { get; set; }
        public long AddTime { get; set; }
    }

    public class ImageRec
    {
        public int Id { get; set; }
        public string Key { get; set; }
        public string Skey { get; set; }
        public int Type { get; set; }
        public int OwnerId { get; set; }
        /// <summary>Base64 of the PasswordDevice cipher text, as uploaded; null until uploaded.</summary>
        public string Data { get; set; }
        /// <summary>Seed only: the plain PNG as Base64.</summary>
        public string Png { get; set; }
        public long AddTime { get; set; }
    }

    public class CatRec
    {
        public int Id { get; set; }
        public string CatCode { get; set; }
        public int LevelId { get; set; }
        public int OwnerId { get; set; }
        public long Money { get; set; }
        public int DealNums { get; set; }
        public bool Listed { get; set; }
    }

    public class SubscribeRec
    {
        public int Id { get; set; }
        public int LevelId { get; set; }
        public int MemberId { get; set; }
        public string OrderCode { get; set; }
        public long SubscribeTime { get; set; }
        public int Fee { get; set; }
        public int Status { get; set; }
        public long AddTime { get; set; }
    }

    public class OrderRec
    {
        public int Id { get; set; }
        public string AdoptCode { get; set; }
        public int BuyerId { get; set; }
        public int SellerId { get; set; }
        public int CatId { get; set; }
        public int LevelId { get; set; }
        public int Type { get; set; }
        public int Status { get; set; }
        public long Money { get; set; }
        public long InitMoney { get; set; }
        public long ProfitMoney { get; set; }
        public int AdoptSmallMoney { get; set; }
        public int ImgId { get; set; }
        public string MemberRemark { get; set; }
        public long AddTime { get; set; }
        public long AdoptTime { get; set; }
        public long EndTime { get; set; }
        public long DoneTime { get; set; }
        /// <summary>Seed only: the order was done this many days ago.</summary>
        public int DaysAgo { get; set; }
    }

    public class RechargeRec
    {
        public int Id { get; set; }
        public string OrderCode { get; set; }
        public int MemberId { get; set; }
        public long Money { get; set; }
        public int Status { get; set; }
        public int ImgId { get; set; }
        public string PaymentNote { get; set; }
        public long AddTime { get; set; }
    }

    public class ProfitRec
    {
        public int MemberId { get; set; }
        public string NickName { get; set; }
        public string CatBreed { get; set; }
        public long Profit { get; set; }
        public long Time { get; set; }
        public int DaysAgo { get; set; }
    }

    public class CashOutRec
    {
        public int Id { get; set; }
        public int MemberId { get; set; }
        public long Price { get; set; }
        public int Type { get; set; }
        public int Status { get; set; }
        public long Time { get; set; }
    }

    public class RealNameRec
    {
        public int MemberId { get; set; }
        public string Name { get; set; }
        public string IdNumber { get; set; }
        public string WeChat { get; set; }
        public string Other { get; set; }
        public int Status { get; set; }
        public long CreateTime { get; set; }
    }

    public class ChatRec
    {
        public int MemberId { get; set; }
        public bool FromMember { get; set; }
        public string Agent { get; set; }
        public string Text { get; set; }
        public long Time { get; set; }
    }

    public class NoticeRec
    {
        public int Id { get; set; }
        /// <summary>0 = every member.</summary>
        public int ReceiverId { get; set; }
        public string NoticeTitle { get; set; }
        public string NoticeContent { get; set; }
        public long SendTime { get; set; }
        public int DaysAgo { get; set; }
    }

    public class SmsCode
    {
        public string Code { get; set; }
        public long SentAt { get; set; }
    }

    public class Settings
    {
        public long ActivationFee { get; set; }
        public int CodeLifetimeMinutes { get; set; }
        public long ProgressRatio { get; set; }
        public long BycReferenceValue { get; set; }
        public string ShareUrlPrefix { get; set; }
    }

    public class Agreement
    {
        public string Title { get; set; }
        public string Text { get; set; }
    }

    public class ServerState
    {
        public Settings Settings { get; set; }
        public Edition Edition { get; set; }
        public Agreement Agreement { get; set; }
        public MarkeSetting MarkeSetting { get; set; }
        public List<string> AgentNames { get; set; } = new List<string>();
        public List<CatLevel> CatLevels { get; set; } = new List<CatLevel>();
        public List<MemberRec> Members { get; set; } = new List<MemberRec>();
        public List<ImageRec> Images { get; set; } = new List<ImageRec>();
        public int PlatformQrImageId { get; set; }
        public List<AccountRec> Accounts { get; set; } = new List<AccountRec>();
        public List<CatRec> Cats { get; set; } = new List<CatRec>();
        public List<OrderRec> Orders { get; set; } = new List<OrderRec>();
        public List<ProfitRec> Profits { get; set; } = new List<ProfitRec>();
        public List<Prompt> Prompts { get; set; } = new List<Prompt>();
        public List<NoticeRec> Notices { get; set; } = new List<NoticeRec>();
        public List<SubscribeRec> Subscribes { get; set; } = new List<SubscribeRec>();
        public List<RechargeRec> Recharges { get; set; } = new List<RechargeRec>();
        public List<CashOutRec> CashOuts { get; set; } = new List<CashOutRec>();
        public List<RealNameRec> RealNames { get; set; } = new List<RealNameRec>();
        public List<ChatRec> Chats { get; set; } = new List<ChatRec>();
        public Dictionary<string, SmsCode> SmsCodes { get; set; } = new Dictionary<string, SmsCode>();

        private int _nextId = 1000;

        public int NextId()
        {
            return ++_nextId;
        }

        public MemberRec MemberById(int id)
        {
            return Members.FirstOrDefault(m => m.Id == id);
        }

        public MemberRec MemberByPhone(string phone)
        {
            return Members.FirstOrDefault(m => m.PhoneNum == phone);
        }

        public CatLevel LevelByGrade(int catGrade)
        {
            return CatLevels.FirstOrDefault(l => l.catGrade == catGrade);
        }

        public ImageRec ImageById(string id)
        {
            return int.TryParse(id, out var n) ? Images.FirstOrDefault(i => i.Id == n) : null;
        }

        /// <summary>
        /// Reads seed.json; seeded images are stored as the client would upload them: PasswordDevice
        /// cipher text of the PNG, Base64, under their skey. "daysAgo" fields become times before now.
        /// </summary>
        public static ServerState Load(string seedPath)
        {
            var state = JsonConvert.DeserializeObject<ServerState>(File.ReadAllText(seedPath));
            var now = Now();
            const long day = 24L * 3600 * 1000;
            foreach (var member in state.Members)
            {
                member.RegisterTime = now - 30 * day + member.Id * 60000L;
            }
            foreach (var image in state.Images)
            {
                image.Data = PasswordDevice.EncryptBytesToBase64Str(Convert.FromBase64String(image.Png), image.Skey);
                image.Png = null;
                image.AddTime = now;
            }
            foreach (var level in state.CatLevels)
            {
                level.addTime = now - 30 * day;
            }
            foreach (var order in state.Orders)
            {
                var level = state.CatLevels.First(l => l.id == order.LevelId);
                order.DoneTime = now - order.DaysAgo * day;
                order.AddTime = order.DoneTime - 3600000;
                order.AdoptTime = order.DoneTime - 1800000;
                order.EndTime = order.DoneTime + level.yieldDay * day;
            }
            foreach (var profit in state.Profits)
            {
                profit.Time = now - profit.DaysAgo * day;
            }
            foreach (var notice in state.Notices)
            {
                notice.SendTime = now - notice.DaysAgo * day;
            }
            foreach (var account in state.Accounts)
            {
                account.AddTime = now;
            }
            return state;
        }

        public static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}
