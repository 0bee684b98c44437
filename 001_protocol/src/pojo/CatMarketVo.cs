/*
 * Extends the market entry data with a status and an embedded CatLevel, serialized to a compact
 * JSON object tagged with key "C" set to "4i". exportJSONObject writes the non-zero and non-null
 * properties under one-character keys and nests the level through CatLevel.exportJSONObject. load
 * verifies the tag, reads status, loads the nested level and then the remaining scalars; the whole
 * load fails if the level fails. ToString gives a readable form with full names for logging.
 */
using Assets.DorvaLia.json;
using System;

namespace _protocol.pojo
{
    public class CatMarketVo
        : Assets.DorvaLia.socket.JsonProtocol
    {
        public CatMarketVo()
        {
        }
        /**状态*/
        public int status { get; set; }

        /**猫的等级*/
        public CatLevel catLevel { get; set; }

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
        /// For example, status 3 with id 7 and nothing else set exports as C "4i", 9 3, I 7.
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject json = new DorvaLiaJObject();
            json.Add( "C", "4i" );
            if ( this.status!=0 )
            {
                json.Add( "9", status );
            }
            // A null level is skipped, so the receiver keeps whatever level it already had.
            if ( this.catLevel != null )
            {
                json.Add( "3", catLevel.exportJSONObject() );
            }
            if ( this.id!=0 )
            {
                json.Add( "I", id );
            }
            if ( this.catId!=0 )
            {
                json.Add( "z", catId );
            }
            if ( this.levelId!=0 )
            {
                json.Add( "d", levelId );
            }
            if ( this.isBuy!=0 )
            {
                json.Add( "E", isBuy );
            }
            if ( this.saleTime!=0L )
            {
                json.Add( "q", saleTime );
            }
            if ( this.addTime!=0L )
            {
                json.Add( "2", addTime );
            }
            return json;
        }

        /// <summary>
        /// Mirrors exportJSONObject key for key, so the two must change together; a key written
        /// under one letter and read under another is dropped without error.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if ( !jSONObject.isHasKey( "C" ) )
            {
                return false;
            }
            try
            {
                if ( !jSONObject.get( "C" ).asString().Equals( "4i" ) )
                {
                    return false;
                }
                if ( jSONObject.isHasKey( "9" ) )
                {
                    status = jSONObject.get( "9" ).asInt();
                }
                // If CatLevel.load rejects the level object, the whole load ends with false after
                // status may already have been assigned.
                if ( jSONObject.isHasKey( "3" ) )
                {
                    DorvaLiaJObject k =jSONObject.get( "3" ).asDorvaLiaJObject();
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
                // Here "I" is the id, while in CatListVo the same letter carries catStatus,
                // because the key letters are chosen per class.
                if ( jSONObject.isHasKey( "I" ) )
                {
                    id = jSONObject.get( "I" ).asInt();
                }
                if ( jSONObject.isHasKey( "z" ) )
                {
                    catId = jSONObject.get( "z" ).asInt();
                }
                if ( jSONObject.isHasKey( "d" ) )
                {
                    levelId = jSONObject.get( "d" ).asInt();
                }
                if ( jSONObject.isHasKey( "E" ) )
                {
                    isBuy = jSONObject.get( "E" ).asInt();
                }
                if ( jSONObject.isHasKey( "q" ) )
                {
                    saleTime = jSONObject.get( "q" ).asLong();
                }
                if ( jSONObject.isHasKey( "2" ) )
                {
                    addTime = jSONObject.get( "2" ).asLong();
                }
                return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Readable logging form, in which catLevel is rendered through its own ToString.
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject json = new DorvaLiaJObject();
            json.Add( "class", "_protocol.pojo.CatMarketVo" );
            if ( this.status!=0 )
        {
            json.Add( "status", status );
        }
        if ( this.catLevel!=null )
        {
            json.Add( "catLevel", new DorvaLiaJObject( catLevel.ToString() ) );
        }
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
