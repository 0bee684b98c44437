/*
 * Describes a group of domains with its access type, service area and enabled state, and
 * serializes it to a compact JSON object tagged with key "C" set to "7E". Public constants give
 * the allowed codes for accessType, serviceArea and state. exportJSONObject writes the non-zero
 * and non-null properties under one-character keys, and load checks the tag and reads back those
 * that are present. ToString produces a readable logging form with full property names.
 */
using Assets.DorvaLia.json;
using System;

namespace _protocol.pojo
{
    public class DomainGroup
        : Assets.DorvaLia.socket.JsonProtocol
    {
        public DomainGroup()
        {
        }
        /**ID*/
        public int id { get; set; }

        /**分组名称*/
        public string groupName { get; set; }

        /**访问类型：1-系统分配域名，2-指定域名*/
        public int accessType { get; set; }

        /**服务地域：1-国内，2-海外*/
        public int serviceArea { get; set; }

        /**域名组状态：1-启用，2-停用*/
        public int state { get; set; }

        /**添加时间*/
        public long addTime { get; set; }

        /// <summary>
        /// These codes are compared against accessType. serviceArea and state reuse the numbers 1
        /// and 2, so the constant names, not the values, tell which field a code belongs to.
        /// </summary>
        public static readonly int ACCESS_TYPE_SYSTEM = 1/**ACCESS_TYPE-系统分配域名*/;


        public static readonly int ACCESS_TYPE_APPOINT = 2/**ACCESS_TYPE-指定域名*/;


        public static readonly int SERVICE_AREA_IN = 1/**SERVICE_AREA-国内*/;


        public static readonly int SERVICE_AREA_OUT = 2/**SERVICE_AREA-海外*/;


        public static readonly int STATE_ENABLE = 1/**STATE-启用*/;


        public static readonly int STATE_STOP = 2/**STATE-停用*/;



        /// <summary>
        /// A default instance exports only the tag, because every property is then 0 or null.
        /// Setting state to STATE_ENABLE adds z 1.
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject json = new DorvaLiaJObject();
            json.Add( "C", "7E" );
            if ( this.id!=0 )
            {
                json.Add( "Z", id );
            }
            if ( this.groupName!=null )
            {
                json.Add( "F", groupName );
            }
            if ( this.accessType!=0 )
            {
                json.Add( "D", accessType );
            }
            if ( this.serviceArea!=0 )
            {
                json.Add( "w", serviceArea );
            }
            if ( this.state!=0 )
            {
                json.Add( "z", state );
            }
            if ( this.addTime!=0L )
            {
                json.Add( "3", addTime );
            }
            return json;
        }

        /// <summary>
        /// Accepts only an object whose C entry equals the tag that exportJSONObject writes, and
        /// missing property keys leave the current values in place.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if ( !jSONObject.isHasKey( "C" ) )
            {
                return false;
            }
            try
            {
                if ( !jSONObject.get( "C" ).asString().Equals( "7E" ) )
                {
                    return false;
                }
                if ( jSONObject.isHasKey( "Z" ) )
                {
                    id = jSONObject.get( "Z" ).asInt();
                }
                if ( jSONObject.isHasKey( "F" ) )
                {
                    groupName = jSONObject.get( "F" ).asString();
                }
                if ( jSONObject.isHasKey( "D" ) )
                {
                    accessType = jSONObject.get( "D" ).asInt();
                }
                if ( jSONObject.isHasKey( "w" ) )
                {
                    serviceArea = jSONObject.get( "w" ).asInt();
                }
                if ( jSONObject.isHasKey( "z" ) )
                {
                    // The state read here is compared with STATE_ENABLE or STATE_STOP by value,
                    // and a 0 means the key was absent on a fresh instance.
                    state = jSONObject.get( "z" ).asInt();
                }
                if ( jSONObject.isHasKey( "3" ) )
                {
                    addTime = jSONObject.get( "3" ).asLong();
                }
                return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Logging form with a class entry and full property names, which load rejects because it
        /// has no "C" tag.
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject json = new DorvaLiaJObject();
            json.Add( "class", "_protocol.pojo.DomainGroup" );
            if ( this.id!=0 )
        {
            json.Add( "id", id );
        }
        if ( this.groupName!=null )
        {
            json.Add( "groupName", groupName );
        }
        if ( this.accessType!=0 )
        {
            json.Add( "accessType", accessType );
        }
        if ( this.serviceArea!=0 )
        {
            json.Add( "serviceArea", serviceArea );
        }
        if ( this.state!=0 )
        {
            json.Add( "state", state );
        }
        if ( this.addTime!=0L )
        {
            json.Add( "addTime", addTime );
        }
            return json.ToString();
        }
    }
}
