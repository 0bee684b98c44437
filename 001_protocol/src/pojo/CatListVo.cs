/*
 * Carries one cat listing record and converts it to and from a compact JSON object, where each
 * field sits under a one-character key and the object is tagged with key "C" set to "2e".
 * exportJSONObject writes only the fields that are non-null or non-zero, and it nests the CatLevel
 * through the level's own exportJSONObject. load first checks the tag, then loads the nested
 * level, then reads each key that is present into its property. ToString builds a separate
 * readable JSON with full property names and a "class" entry, and load does not accept that output
 * because it has no "C" tag.
 */
using Assets.DorvaLia.json;
using System;


namespace _protocol.pojo
{
    public class CatListVo
        : Assets.DorvaLia.socket.JsonProtocol
    {
        public CatListVo()
        {
        }
        /**猫的等级*/
        public CatLevel catLevel { get; set; }

        /**ID*/
        public int id { get; set; }

        /**是否领养：1-未领养，2-已领养*/
        public string catCode { get; set; }

        /**成交次数*/
        public int dealNums { get; set; }

        /**等级ID*/
        public int levelId { get; set; }

        /**领养人*/
        public int adoptMember { get; set; }

        /**买入人*/
        public int taransferorMember { get; set; }

        /**成交金额*/
        public long money { get; set; }

        /**领养时间*/
        public long adoptTime { get; set; }

        /**订阅时间*/
        public long subscribeTime { get; set; }

        /**猫状态：1-饥饿下线，2-饥饿出售，0-宠物正常*/
        public int catStatus { get; set; }

        /**是否可领养：0-不可领养，1-可领养*/
        public int isAdopt { get; set; }

        /**添加时间*/
        public long addTime { get; set; }

        /**今日成交金额*/
        public long moneyToDay { get; set; }

        /**金额更新时间*/
        public long moneyUpdateTime { get; set; }

        /// <summary>
        /// Builds the wire form with zero and null fields skipped. For example, an instance with
        /// only id 5 and catStatus 1 set yields just C "2e", L 5 and I 1. A receiver that finds a
        /// key missing keeps its own value for that field.
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject json = new DorvaLiaJObject();
            // This is the tag that load compares against, so the two literals must stay identical
            // or every round trip returns false.
            json.Add( "C", "2e" );
            if ( this.catLevel != null )
            {
                // The level is embedded as its own tagged object, and load hands that object to
                // CatLevel.load.
                json.Add( "f", catLevel.exportJSONObject() );
            }
            if ( this.id!=0 )
            {
                json.Add( "L", id );
            }
            if ( this.catCode!=null )
            {
                json.Add( "8", catCode );
            }
            // The short keys belong to this class only: levelId is "m" here but a different letter
            // in the market classes, so keys cannot be copied between classes.
            if ( this.dealNums!=0 )
            {
                json.Add( "u", dealNums );
            }
            if ( this.levelId!=0 )
            {
                json.Add( "m", levelId );
            }
            if ( this.adoptMember!=0 )
            {
                json.Add( "a", adoptMember );
            }
            if ( this.taransferorMember!=0 )
            {
                json.Add( "Q", taransferorMember );
            }
            if ( this.money!=0L )
            {
                json.Add( "o", money );
            }
            if ( this.adoptTime!=0L )
            {
                json.Add( "Z", adoptTime );
            }
            if ( this.subscribeTime!=0L )
            {
                json.Add( "i", subscribeTime );
            }
            // A catStatus of 0 is never written, so the normal state travels as an absent key and
            // the receiver keeps its default 0.
            if ( this.catStatus!=0 )
            {
                json.Add( "I", catStatus );
            }
            if ( this.isAdopt!=0 )
            {
                json.Add( "J", isAdopt );
            }
            if ( this.addTime!=0L )
            {
                json.Add( "2", addTime );
            }
            if ( this.moneyToDay!=0L )
            {
                json.Add( "A", moneyToDay );
            }
            if ( this.moneyUpdateTime!=0L )
            {
                json.Add( "K", moneyUpdateTime );
            }
            return json;
        }

        /// <summary>
        /// Fills this instance from a wire object and reports success. Missing keys leave the
        /// current property values untouched, so loading into a reused instance can keep values
        /// from an earlier load.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            // Without the tag the object cannot be identified, so it is rejected before any
            // property is touched.
            if ( !jSONObject.isHasKey( "C" ) )
            {
                return false;
            }
            try
            {
                if ( !jSONObject.get( "C" ).asString().Equals( "2e" ) )
                {
                    return false;
                }
                // The nested level is loaded before the scalar fields. If CatLevel.load returns
                // false, the whole load returns false and every later key is left unread.
                if ( jSONObject.isHasKey( "f" ) )
                {
                    DorvaLiaJObject k =jSONObject.get( "f" ).asDorvaLiaJObject();
                    CatLevel sv = new CatLevel();
                    if (sv.load( k ))
                    {
                        catLevel =  sv ;
                    }
                    else
                    {
                        return false;
                    }
                }
                // Properties assigned from here on keep their new values even if a later read
                // throws and the method ends with false.
                if ( jSONObject.isHasKey( "L" ) )
                {
                    id = jSONObject.get( "L" ).asInt();
                }
                if ( jSONObject.isHasKey( "8" ) )
                {
                    catCode = jSONObject.get( "8" ).asString();
                }
                if ( jSONObject.isHasKey( "u" ) )
                {
                    dealNums = jSONObject.get( "u" ).asInt();
                }
                if ( jSONObject.isHasKey( "m" ) )
                {
                    levelId = jSONObject.get( "m" ).asInt();
                }
                if ( jSONObject.isHasKey( "a" ) )
                {
                    adoptMember = jSONObject.get( "a" ).asInt();
                }
                if ( jSONObject.isHasKey( "Q" ) )
                {
                    taransferorMember = jSONObject.get( "Q" ).asInt();
                }
                if ( jSONObject.isHasKey( "o" ) )
                {
                    // Money and the time fields are read with asLong to match the long values that
                    // exportJSONObject writes.
                    money = jSONObject.get( "o" ).asLong();
                }
                if ( jSONObject.isHasKey( "Z" ) )
                {
                    adoptTime = jSONObject.get( "Z" ).asLong();
                }
                if ( jSONObject.isHasKey( "i" ) )
                {
                    subscribeTime = jSONObject.get( "i" ).asLong();
                }
                if ( jSONObject.isHasKey( "I" ) )
                {
                    catStatus = jSONObject.get( "I" ).asInt();
                }
                if ( jSONObject.isHasKey( "J" ) )
                {
                    isAdopt = jSONObject.get( "J" ).asInt();
                }
                if ( jSONObject.isHasKey( "2" ) )
                {
                    addTime = jSONObject.get( "2" ).asLong();
                }
                if ( jSONObject.isHasKey( "A" ) )
                {
                    moneyToDay = jSONObject.get( "A" ).asLong();
                }
                if ( jSONObject.isHasKey( "K" ) )
                {
                    moneyUpdateTime = jSONObject.get( "K" ).asLong();
                }
                return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Produces a readable JSON string for logging, with full property names and a class entry
        /// in place of the short keys; the same zero and null skipping applies.
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject json = new DorvaLiaJObject();
            json.Add( "class", "_protocol.pojo.CatListVo" );
            if ( this.catLevel!=null )
        {
            // Uses CatLevel.ToString rather than exportJSONObject, so the nested entry carries
            // readable names as well.
            json.Add( "catLevel", new DorvaLiaJObject( catLevel.ToString() ) );
        }
        if ( this.id!=0 )
        {
            json.Add( "id", id );
        }
        if ( this.catCode!=null )
        {
            json.Add( "catCode", catCode );
        }
        if ( this.dealNums!=0 )
        {
            json.Add( "dealNums", dealNums );
        }
        if ( this.levelId!=0 )
        {
            json.Add( "levelId", levelId );
        }
        if ( this.adoptMember!=0 )
        {
            json.Add( "adoptMember", adoptMember );
        }
        if ( this.taransferorMember!=0 )
        {
            json.Add( "taransferorMember", taransferorMember );
        }
        if ( this.money!=0L )
        {
            json.Add( "money", money );
        }
        if ( this.adoptTime!=0L )
        {
            json.Add( "adoptTime", adoptTime );
        }
        if ( this.subscribeTime!=0L )
        {
            json.Add( "subscribeTime", subscribeTime );
        }
        if ( this.catStatus!=0 )
        {
            json.Add( "catStatus", catStatus );
        }
        if ( this.isAdopt!=0 )
        {
            json.Add( "isAdopt", isAdopt );
        }
        if ( this.addTime!=0L )
        {
            json.Add( "addTime", addTime );
        }
        if ( this.moneyToDay!=0L )
        {
            json.Add( "moneyToDay", moneyToDay );
        }
        if ( this.moneyUpdateTime!=0L )
        {
            json.Add( "moneyUpdateTime", moneyUpdateTime );
        }
            return json.ToString();
        }
    }
}
