/*
 * Describes one domain entry that belongs to a domain group, with its type, server address and
 * port, state and timestamps, and serializes it to a compact JSON object tagged with key "C" set
 * to "7H". Constants list the codes for type and state. exportJSONObject writes the non-zero and
 * non-null properties under one-character keys, and load checks the tag and reads back whichever
 * keys are present. ToString produces a readable logging form.
 */
using Assets.DorvaLia.json;
using System;

namespace _protocol.pojo
{
    public class DomainName
        : Assets.DorvaLia.socket.JsonProtocol
    {
        public DomainName()
        {
        }
        /**ID*/
        public int id { get; set; }

        /**域名组ID*/
        public int domainGroupId { get; set; }

        /**域名类型：1-客户端,2-图片,3-推广*/
        public int type { get; set; }

        /**域名名称*/
        public string domainName { get; set; }

        /**服务端ip*/
        public string serverIp { get; set; }

        /**服务端端口*/
        public int serverPort { get; set; }

        /**备注*/
        public string remark { get; set; }

        /**状态：1-启用，2-停用*/
        public int state { get; set; }

        /**添加时间*/
        public long addTime { get; set; }

        /**启用时间*/
        public long enableTime { get; set; }

        /// <summary>
        /// Codes for type. State has its own pair below, so TYPE_APP and STATE_ENABLE share the
        /// value 1 but apply to different fields.
        /// </summary>
        public static readonly int TYPE_APP = 1/**类型-客户端*/;


        public static readonly int TYPE_IMAGE = 2/**类型-图片*/;


        public static readonly int TYPE_SPREAD = 3/**类型-推广*/;


        public static readonly int STATE_ENABLE = 1/**状态-启用*/;


        public static readonly int STATE_STOP = 2/**状态-停用*/;



        /// <summary>
        /// For example, id 4, domainGroupId 2 and serverPort 8080 export as C "7H", h 4, S 2, 4
        /// 8080. The other properties are left out while they are 0 or null.
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject json = new DorvaLiaJObject();
            json.Add( "C", "7H" );
            if ( this.id!=0 )
            {
                json.Add( "h", id );
            }
            // domainGroupId holds the id of the owning group, and a 0 is treated as unset and not
            // sent.
            if ( this.domainGroupId!=0 )
            {
                json.Add( "S", domainGroupId );
            }
            if ( this.type!=0 )
            {
                json.Add( "6", type );
            }
            if ( this.domainName!=null )
            {
                json.Add( "O", domainName );
            }
            if ( this.serverIp!=null )
            {
                json.Add( "X", serverIp );
            }
            // A port of 0 cannot be told apart from unset and is never sent.
            if ( this.serverPort!=0 )
            {
                json.Add( "4", serverPort );
            }
            if ( this.remark!=null )
            {
                json.Add( "o", remark );
            }
            if ( this.state!=0 )
            {
                json.Add( "t", state );
            }
            if ( this.addTime!=0L )
            {
                json.Add( "Q", addTime );
            }
            if ( this.enableTime!=0L )
            {
                json.Add( "e", enableTime );
            }
            return json;
        }

        /// <summary>
        /// Reads back the keys that exportJSONObject writes, so the letters must stay in step with
        /// it; absent keys leave the current values untouched.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if ( !jSONObject.isHasKey( "C" ) )
            {
                return false;
            }
            try
            {
                if ( !jSONObject.get( "C" ).asString().Equals( "7H" ) )
                {
                    return false;
                }
                if ( jSONObject.isHasKey( "h" ) )
                {
                    id = jSONObject.get( "h" ).asInt();
                }
                if ( jSONObject.isHasKey( "S" ) )
                {
                    domainGroupId = jSONObject.get( "S" ).asInt();
                }
                if ( jSONObject.isHasKey( "6" ) )
                {
                    type = jSONObject.get( "6" ).asInt();
                }
                if ( jSONObject.isHasKey( "O" ) )
                {
                    domainName = jSONObject.get( "O" ).asString();
                }
                if ( jSONObject.isHasKey( "X" ) )
                {
                    serverIp = jSONObject.get( "X" ).asString();
                }
                // The port is read with asInt, matching the int that exportJSONObject writes.
                if ( jSONObject.isHasKey( "4" ) )
                {
                    serverPort = jSONObject.get( "4" ).asInt();
                }
                if ( jSONObject.isHasKey( "o" ) )
                {
                    remark = jSONObject.get( "o" ).asString();
                }
                if ( jSONObject.isHasKey( "t" ) )
                {
                    state = jSONObject.get( "t" ).asInt();
                }
                if ( jSONObject.isHasKey( "Q" ) )
                {
                    addTime = jSONObject.get( "Q" ).asLong();
                }
                if ( jSONObject.isHasKey( "e" ) )
                {
                    enableTime = jSONObject.get( "e" ).asLong();
                }
                return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Logging form with full names and a class entry. It has no "C" tag, so load rejects it.
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject json = new DorvaLiaJObject();
            json.Add( "class", "_protocol.pojo.DomainName" );
            if ( this.id!=0 )
        {
            json.Add( "id", id );
        }
        if ( this.domainGroupId!=0 )
        {
            json.Add( "domainGroupId", domainGroupId );
        }
        if ( this.type!=0 )
        {
            json.Add( "type", type );
        }
        if ( this.domainName!=null )
        {
            json.Add( "domainName", domainName );
        }
        if ( this.serverIp!=null )
        {
            json.Add( "serverIp", serverIp );
        }
        if ( this.serverPort!=0 )
        {
            json.Add( "serverPort", serverPort );
        }
        if ( this.remark!=null )
        {
            json.Add( "remark", remark );
        }
        if ( this.state!=0 )
        {
            json.Add( "state", state );
        }
        if ( this.addTime!=0L )
        {
            json.Add( "addTime", addTime );
        }
        if ( this.enableTime!=0L )
        {
            json.Add( "enableTime", enableTime );
        }
            return json.ToString();
        }
    }
}
