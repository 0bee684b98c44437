/*
 * Holds a single market setting, made of a timeout length and an on/off flag, serialized to a
 * compact JSON object tagged with key "C" set to "95". exportJSONObject writes the non-zero
 * properties, load checks the tag and reads back the keys that are present, and ToString gives a
 * readable logging form.
 */
using Assets.DorvaLia.json;
using System;

namespace _protocol.pojo
{
    public class MarkeSetting
        : Assets.DorvaLia.socket.JsonProtocol
    {
        public MarkeSetting()
        {
        }
        /**ID*/
        public int id { get; set; }

        /**超时长度*/
        public int markeLonget { get; set; }

        /**是否开启*/
        public int isOpen { get; set; }

        /// <summary>
        /// An isOpen of 0 is omitted, so the receiver keeps its own value for it. For example,
        /// markeLonget 30 with isOpen 1 exports as C "95", 9 30, h 1.
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject json = new DorvaLiaJObject();
            json.Add( "C", "95" );
            if ( this.id!=0 )
            {
                json.Add( "2", id );
            }
            if ( this.markeLonget!=0 )
            {
                json.Add( "9", markeLonget );
            }
            if ( this.isOpen!=0 )
            {
                json.Add( "h", isOpen );
            }
            return json;
        }

        /// <summary>
        /// Returns false on a missing or different tag, or when any read inside the block throws;
        /// otherwise it returns true.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if ( !jSONObject.isHasKey( "C" ) )
            {
                return false;
            }
            try
            {
                if ( !jSONObject.get( "C" ).asString().Equals( "95" ) )
                {
                    return false;
                }
                if ( jSONObject.isHasKey( "2" ) )
                {
                    id = jSONObject.get( "2" ).asInt();
                }
                if ( jSONObject.isHasKey( "9" ) )
                {
                    markeLonget = jSONObject.get( "9" ).asInt();
                }
                if ( jSONObject.isHasKey( "h" ) )
                {
                    isOpen = jSONObject.get( "h" ).asInt();
                }
                return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Logging form with full names and a class entry; it has no "C" tag and is not accepted by
        /// load.
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject json = new DorvaLiaJObject();
            json.Add( "class", "_protocol.pojo.MarkeSetting" );
            if ( this.id!=0 )
        {
            json.Add( "id", id );
        }
        if ( this.markeLonget!=0 )
        {
            json.Add( "markeLonget", markeLonget );
        }
        if ( this.isOpen!=0 )
        {
            json.Add( "isOpen", isOpen );
        }
            return json.ToString();
        }
    }
}
