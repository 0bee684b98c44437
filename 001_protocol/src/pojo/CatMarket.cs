/*
 * Holds a market entry for a cat and round-trips it through a compact JSON object tagged with key
 * "C" set to "4a". exportJSONObject writes each non-zero property under its own one-character key.
 * load accepts only objects that carry that tag and copies back whichever keys are present; it
 * returns false on a missing or different tag or on any exception. ToString emits a separate
 * readable form with full names for logging.
 */
using Assets.DorvaLia.json;
using System;

namespace _protocol.pojo
{
    public class CatMarket
        : Assets.DorvaLia.socket.JsonProtocol
    {
        public CatMarket()
        {
        }
        /**ID*/
        public int id { get; set; }

        /**领养宠物*/
        public int catId { get; set; }

        /**等级ID*/
        public int levelId { get; set; }

        /**是否购买：1-未购买，2-已购买成交*/
        public int isBuy { get; set; }

        /**成交时间*/
        public long saleTime { get; set; }

        /**添加时间*/
        public long addTime { get; set; }

        /// <summary>
        /// The keys here are specific to this class: levelId goes under "D", while CatMarketVo uses
        /// "d", so a key cannot be reused across the two classes.
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject json = new DorvaLiaJObject();
            json.Add( "C", "4a" );
            if ( this.id!=0 )
            {
                json.Add( "k", id );
            }
            if ( this.catId!=0 )
            {
                json.Add( "h", catId );
            }
            if ( this.levelId!=0 )
            {
                json.Add( "D", levelId );
            }
            // An isBuy of 0 is omitted, while the documented values 1 and 2 are non-zero and are
            // therefore written.
            if ( this.isBuy!=0 )
            {
                json.Add( "G", isBuy );
            }
            if ( this.saleTime!=0L )
            {
                json.Add( "e", saleTime );
            }
            if ( this.addTime!=0L )
            {
                json.Add( "t", addTime );
            }
            return json;
        }

        /// <summary>
        /// Returns true once the tag matches, even if no other key is present, and absent keys
        /// leave properties as they were.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if ( !jSONObject.isHasKey( "C" ) )
            {
                return false;
            }
            try
            {
                if ( !jSONObject.get( "C" ).asString().Equals( "4a" ) )
                {
                    return false;
                }
                if ( jSONObject.isHasKey( "k" ) )
                {
                    id = jSONObject.get( "k" ).asInt();
                }
                if ( jSONObject.isHasKey( "h" ) )
                {
                    catId = jSONObject.get( "h" ).asInt();
                }
                if ( jSONObject.isHasKey( "D" ) )
                {
                    levelId = jSONObject.get( "D" ).asInt();
                }
                if ( jSONObject.isHasKey( "G" ) )
                {
                    isBuy = jSONObject.get( "G" ).asInt();
                }
                if ( jSONObject.isHasKey( "e" ) )
                {
                    saleTime = jSONObject.get( "e" ).asLong();
                }
                if ( jSONObject.isHasKey( "t" ) )
                {
                    addTime = jSONObject.get( "t" ).asLong();
                }
                return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Readable logging form that load rejects, because it carries a class entry but no "C"
        /// tag.
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject json = new DorvaLiaJObject();
            json.Add( "class", "_protocol.pojo.CatMarket" );
            if ( this.id!=0 )
        {
            json.Add( "id", id );
        }
        if ( this.catId!=0 )
        {
            json.Add( "catId", catId );
        }
        if ( this.levelId!=0 )
        {
            json.Add( "levelId", levelId );
        }
        if ( this.isBuy!=0 )
        {
            json.Add( "isBuy", isBuy );
        }
        if ( this.saleTime!=0L )
        {
            json.Add( "saleTime", saleTime );
        }
        if ( this.addTime!=0L )
        {
            json.Add( "addTime", addTime );
        }
            return json.ToString();
        }
    }
}
