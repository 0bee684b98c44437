/*
 * Holds a version record with its code, content text, download address and timestamps, and
 * serializes it to a compact JSON object tagged with key "C" set to "6Z". exportJSONObject writes
 * the non-null strings and non-zero numbers under one-character keys. load checks the tag and
 * copies back the keys that are present. ToString gives a readable logging form with full names.
 */
using Assets.DorvaLia.json;
using System;

namespace _protocol.pojo
{
    public class Edition
        : Assets.DorvaLia.socket.JsonProtocol
    {
        public Edition()
        {
        }
        /**ID*/
        public int id { get; set; }

        /**版本号*/
        public string editionCode { get; set; }

        /**内容*/
        public string content { get; set; }

        /**下载地址*/
        public string downloadUrl { get; set; }

        /**更新时间*/
        public long updateTime { get; set; }

        /**添加时间*/
        public long addTime { get; set; }

        /// <summary>
        /// An instance with only editionCode and downloadUrl set exports as C "6Z", d with the code
        /// and 4 with the address.
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject json = new DorvaLiaJObject();
            json.Add( "C", "6Z" );
            if ( this.id!=0 )
            {
                json.Add( "N", id );
            }
            // editionCode is a string, so it is written whenever it is non-null and is carried as
            // text rather than as a number.
            if ( this.editionCode!=null )
            {
                json.Add( "d", editionCode );
            }
            if ( this.content!=null )
            {
                json.Add( "h", content );
            }
            if ( this.downloadUrl!=null )
            {
                json.Add( "4", downloadUrl );
            }
            // updateTime and addTime are written as long values and read back with asLong, so both
            // sides use the same 64-bit type.
            if ( this.updateTime!=0L )
            {
                json.Add( "q", updateTime );
            }
            if ( this.addTime!=0L )
            {
                json.Add( "A", addTime );
            }
            return json;
        }

        /// <summary>
        /// Returns false for a missing or different tag; otherwise it fills the keys that are
        /// present and returns true.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if ( !jSONObject.isHasKey( "C" ) )
            {
                return false;
            }
            try
            {
                if ( !jSONObject.get( "C" ).asString().Equals( "6Z" ) )
                {
                    return false;
                }
                if ( jSONObject.isHasKey( "N" ) )
                {
                    id = jSONObject.get( "N" ).asInt();
                }
                if ( jSONObject.isHasKey( "d" ) )
                {
                    editionCode = jSONObject.get( "d" ).asString();
                }
                if ( jSONObject.isHasKey( "h" ) )
                {
                    content = jSONObject.get( "h" ).asString();
                }
                if ( jSONObject.isHasKey( "4" ) )
                {
                    downloadUrl = jSONObject.get( "4" ).asString();
                }
                if ( jSONObject.isHasKey( "q" ) )
                {
                    updateTime = jSONObject.get( "q" ).asLong();
                }
                if ( jSONObject.isHasKey( "A" ) )
                {
                    addTime = jSONObject.get( "A" ).asLong();
                }
                return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Readable logging form, which load does not accept as input because it lacks the "C" tag.
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject json = new DorvaLiaJObject();
            json.Add( "class", "_protocol.pojo.Edition" );
            if ( this.id!=0 )
        {
            json.Add( "id", id );
        }
        if ( this.editionCode!=null )
        {
            json.Add( "editionCode", editionCode );
        }
        if ( this.content!=null )
        {
            json.Add( "content", content );
        }
        if ( this.downloadUrl!=null )
        {
            json.Add( "downloadUrl", downloadUrl );
        }
        if ( this.updateTime!=0L )
        {
            json.Add( "updateTime", updateTime );
        }
        if ( this.addTime!=0L )
        {
            json.Add( "addTime", addTime );
        }
            return json.ToString();
        }
    }
}
