/*
 * Wraps a single JToken, such as the one get returns from the object and array wrappers, and
 * converts it on request to a primitive or back into a wrapper. Each as* method applies JToken's
 * explicit conversion or a cast, so a token of the wrong kind throws instead of giving a default.
 */
using Newtonsoft.Json.Linq;

namespace Assets.DorvaLia.json
{
    public class DorvaLiaJToken
    {

        private JToken jToken;

        public DorvaLiaJToken(JToken jToken)
        {
            this.jToken = jToken;
        }

        public JToken toJToken()
        {
            return jToken;
        }


        /**
         * 返回Bool类
         */
        public bool asBool()
        {
            return (bool)jToken;
        }

        /**
	     * 返回String类
	     */
        public string asString()
        {
            return (string)jToken;
        }

        /**
         * 返回Int类
         */
        public int asInt()
        {
            return (int)jToken;
        }

        /**
         * 返回Long类
         */
        public long asLong()
        {
            return (long)jToken;
        }

        /**
         * 返回Short类
         */
        public short asShort()
        {
            return (short)jToken;
        }

        /**
         * 返回Float类
         */
        public float asFloat()
        {
            return (float)jToken;
        }

        /**
         * 返回Double类
         */
        public double asDouble()
        {
            return (double)jToken;
        }

        /**
         * 返回JSONArray类
         */
        public DorvaLiaJArray asDorvaLiaJArray()
        {
            // A null token casts to null, and DorvaLiaJArray's constructor then substitutes an
            // empty array; a token that is not a JArray throws InvalidCastException.
            return new DorvaLiaJArray((JArray)jToken);
        }

        /**
         * 返回JSONObject类
         */
        public DorvaLiaJObject asDorvaLiaJObject()
        {
            // A null token gives a DorvaLiaJObject holding null, whose get returns null.
            return new DorvaLiaJObject((JObject)jToken);
        }
    }
}
