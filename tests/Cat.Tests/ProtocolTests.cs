/*
 * Checks that JSON protocol messages and the JObject wrapper under them survive being turned into
 * text and parsed back. RoundTrip exports a message, prints it to a string as on the wire, parses
 * that into a fresh DorvaLiaJObject and loads it into a new instance of the type. The tests cover
 * a nested object, a list of nested objects, refusal of a foreign or incomplete message, and each
 * value type in the wrapper.
 */
using System.Collections.Generic;
using _protocol.app;
using _protocol.app.cat.catMarket;
using _protocol.pojo;
using Assets.DorvaLia.json;
using Xunit;

namespace Cat.Tests
{
    /// <summary>
    /// The JSON messages of 001_protocol and the JSON wrapper of 002 they rest on.
    /// </summary>
    public class ProtocolTests
    {
        /// <summary>Export, then text on the wire, then load.</summary>
        private static T RoundTrip<T>(DorvaLiaJObject exported) where T : Assets.DorvaLia.socket.JsonProtocol, new()
        {
            // load reports success as a bool, which the helper asserts, so a refused message fails
            // the test right here.
            var loaded = new T();
            Assert.True(loaded.load(new DorvaLiaJObject(exported.ToString())));
            return loaded;
        }

        [Fact]
        public void Request_WithNestedPojo_SurvivesExportAndLoad()
        {
            var request = new LogInJsonProtocol
            {
                memberInfo = new MemberInfo { phoneNum = "13800000001", password = "secret1", nickName = "小猫", smallMoney = 1500 },
                requestId = "7",
            };

            // The nested member object must come back field by field, password included.
            var loaded = RoundTrip<LogInJsonProtocol>(request.exportJSONObject());

            Assert.Equal("7", loaded.requestId);
            Assert.Equal("13800000001", loaded.memberInfo.phoneNum);
            Assert.Equal("secret1", loaded.memberInfo.password);
            Assert.Equal("小猫", loaded.memberInfo.nickName);
            Assert.Equal(1500, loaded.memberInfo.smallMoney);
        }

        [Fact]
        public void Result_WithListOfPojos_SurvivesExportAndLoad()
        {
            var result = new GetCatMarketResult
            {
                successful = true,
                requestId = "3",
                catMarketVo = new List<CatMarketVo>
                {
                    new CatMarketVo { status = 2, levelId = 1, catLevel = new CatLevel { id = 1, catGrade = 1, sortName = "布偶猫", priceLow = 10000, priceHigh = 20000 } },
                    new CatMarketVo { status = 1, levelId = 2, catLevel = new CatLevel { id = 2, catGrade = 2, sortName = "暹罗猫" } },
                },
            };

            // Both list entries come back in order, with their nested level objects.
            var loaded = RoundTrip<GetCatMarketResult>(result.exportJSONObject());

            Assert.True(loaded.successful);
            Assert.Equal("3", loaded.requestId);
            Assert.Equal(2, loaded.catMarketVo.Count);
            Assert.Equal(2, loaded.catMarketVo[0].status);
            Assert.Equal("布偶猫", loaded.catMarketVo[0].catLevel.sortName);
            Assert.Equal(20000, loaded.catMarketVo[0].catLevel.priceHigh);
            Assert.Equal("暹罗猫", loaded.catMarketVo[1].catLevel.sortName);
        }

        [Fact]
        public void Load_RefusesMessageOfAnotherClass()
        {
            var other = new LogInResultJsonProtocol { successful = true, requestId = "1" }.exportJSONObject();

            // A login result's JSON is not loaded as a login request, and a bare requestId is not
            // enough for a market result.
            Assert.False(new LogInJsonProtocol().load(other));
            Assert.False(new GetCatMarketResult().load(new DorvaLiaJObject("{\"requestId\":\"1\"}")));
        }

        [Fact]
        public void JObject_ValueTypesSurviveText()
        {
            // int.MinValue and a long past the int range test the number edges. 0.25 is exact in
            // binary, so it can be compared for equality.
            var json = new DorvaLiaJObject()
                .Add("b", true).Add("s", "猫").Add("i", int.MinValue).Add("l", 1700000000000L)
                .Add("d", 0.25d).Add("o", new DorvaLiaJObject().Add("n", 1))
                .Add("a", new DorvaLiaJArray().Add("x").Add(2));

            var back = new DorvaLiaJObject(json.ToString());

            Assert.True(back.get("b").asBool());
            Assert.Equal("猫", back.get("s").asString());
            Assert.Equal(int.MinValue, back.get("i").asInt());
            Assert.Equal(1700000000000L, back.get("l").asLong());
            Assert.Equal(0.25d, back.get("d").asDouble());
            Assert.Equal(1, back.get("o").asDorvaLiaJObject().get("n").asInt());
            Assert.Equal("x", back.get("a").asDorvaLiaJArray().get(0).asString());
            Assert.Equal(2, back.get("a").asDorvaLiaJArray().get(1).asInt());
            // A key never added is reported as absent rather than read as a default value.
            Assert.False(back.isHasKey("missing"));
        }
    }
}
