using System;
using System.IO;
using _protocol.app.member;
using _protocol.app.member.cat;
using _protocol.app.verify;
using Cat.Server;
using Xunit;

namespace Cat.Tests
{
    /// <summary>The server stand-in's rules that the app's pages rely on, driven without sockets.</summary>
    public class ServerTests
    {
        private readonly CatHandlers _handlers =
            new CatHandlers(ServerState.Load(Path.Combine(AppContext.BaseDirectory, "seed.json"))) { Output = _ => { } };

        private readonly Connection _connection = new Connection(_ => { });

        [Fact]
        public void MemberRequestWithNobodyLoggedInFailsAsNotLoggedInUnderItsRequestId()
        {
            var reply = new MemberCatProfitResult();

            Assert.True(reply.load(_handlers.Handle(_connection, new MemberCatProfit { requestId = "7" }.exportJSONObject()).exportJSONObject()));
            Assert.False(reply.successful);
            Assert.Equal("未登录", reply.failMsg);
            Assert.Equal("7", reply.requestId);
        }

        [Fact]
        public void RegisterAcceptsOnlyTheCodeSentToThePhone()
        {
            _handlers.Handle(_connection, new SendPhoneVerifyNum { phoneNum = "13511112222", requestId = "1" }.exportJSONObject());
            var code = _handlers.LastSmsCode("13511112222");
            RegisterMemberInfoResult Register(string verifyCode)
            {
                var request = new RegisterMemberInfo
                {
                    phoneNum = "13511112222", verifyCode = verifyCode, nickName = "小明", password = "abc123", transactionPassword = "abc123", requestId = "2"
                };
                var reply = new RegisterMemberInfoResult();
                reply.load(_handlers.Handle(_connection, request.exportJSONObject()).exportJSONObject());
                return reply;
            }

            Assert.Equal("验证码错误!", Register(code == "123456" ? "654321" : "123456").failMsg);
            Assert.True(Register(code).successful);
        }
    }
}
