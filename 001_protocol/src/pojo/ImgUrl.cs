/*
 * Holds an image record with its key, path, skey, web path and URL, and serializes it to a compact
 * JSON object tagged with key "C" set to "77". Static constants give image type codes and width
 * and size values, and exportJSONObject writes none of them. load checks the tag and copies back
 * the keys that are present, and ToString gives a readable logging form with full names.
 */
using Assets.DorvaLia.json;
using System;

namespace _protocol.pojo
{
    public class ImgUrl
        : Assets.DorvaLia.socket.JsonProtocol
    {
        public ImgUrl()
        {
        }
        /**ID*/
        public int id { get; set; }

        /**图片key*/
        public string key { get; set; }

        /**路径*/
        public string path { get; set; }

        /**七牛空间*/
        public string skey { get; set; }

        /**添加时间*/
        public long addTime { get; set; }

        /**web路径*/
        public string webPath { get; set; }

        /**保存URL*/
        public string url { get; set; }

        /// <summary>
        /// Type codes 1 to 5. This class holds no type property, so these codes are not part of its
        /// JSON.
        /// </summary>
        public static readonly int TYPE_ALIPAY = 1/**TYPE-支付宝收款码*/;


        public static readonly int TYPE_WORK_ORDER = 2/**TYPE-工单*/;


        public static readonly int TYPE_SMALL_ORDER = 3/**TYPE-小额打款*/;


        public static readonly int TYPE_ADOPT_ORDER = 4/**TYPE-领养申请*/;


        public static readonly int TYPE_MONEY_BUTTOM = 5/**TYPE-打款截图*/;


        /// <summary>
        /// WIDTH and SIZE are plain readonly values, and no member of this class applies them.
        /// </summary>
        public static readonly int WIDTH = 640/**图片宽度*/;


        public static readonly int SIZE = 200/**图片大小*/;



        /// <summary>
        /// Each string property is written only when it is non-null. For example, a record with
        /// only id 9 and url set exports as C "77", y 9 and N with the URL.
        /// </summary>
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject json = new DorvaLiaJObject();
            json.Add( "C", "77" );
            if ( this.id!=0 )
            {
                json.Add( "y", id );
            }
            if ( this.key!=null )
            {
                json.Add( "f", key );
            }
            if ( this.path!=null )
            {
                json.Add( "Q", path );
            }
            if ( this.skey!=null )
            {
                json.Add( "t", skey );
            }
            if ( this.addTime!=0L )
            {
                json.Add( "e", addTime );
            }
            if ( this.webPath!=null )
            {
                json.Add( "4", webPath );
            }
            if ( this.url!=null )
            {
                json.Add( "N", url );
            }
            return json;
        }

        /// <summary>
        /// Accepts only objects tagged "77" and returns true once the tag matches; absent keys keep
        /// their current values.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if ( !jSONObject.isHasKey( "C" ) )
            {
                return false;
            }
            try
            {
                if ( !jSONObject.get( "C" ).asString().Equals( "77" ) )
                {
                    return false;
                }
                if ( jSONObject.isHasKey( "y" ) )
                {
                    id = jSONObject.get( "y" ).asInt();
                }
                if ( jSONObject.isHasKey( "f" ) )
                {
                    key = jSONObject.get( "f" ).asString();
                }
                if ( jSONObject.isHasKey( "Q" ) )
                {
                    path = jSONObject.get( "Q" ).asString();
                }
                if ( jSONObject.isHasKey( "t" ) )
                {
                    skey = jSONObject.get( "t" ).asString();
                }
                if ( jSONObject.isHasKey( "e" ) )
                {
                    addTime = jSONObject.get( "e" ).asLong();
                }
                if ( jSONObject.isHasKey( "4" ) )
                {
                    webPath = jSONObject.get( "4" ).asString();
                }
                if ( jSONObject.isHasKey( "N" ) )
                {
                    url = jSONObject.get( "N" ).asString();
                }
                return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Readable logging form with full property names, which load rejects because it lacks the
        /// "C" tag.
        /// </summary>
        public override string ToString()
        {
            DorvaLiaJObject json = new DorvaLiaJObject();
            json.Add( "class", "_protocol.pojo.ImgUrl" );
            if ( this.id!=0 )
        {
            json.Add( "id", id );
        }
        if ( this.key!=null )
        {
            json.Add( "key", key );
        }
        if ( this.path!=null )
        {
            json.Add( "path", path );
        }
        if ( this.skey!=null )
        {
            json.Add( "skey", skey );
        }
        if ( this.addTime!=0L )
        {
            json.Add( "addTime", addTime );
        }
        if ( this.webPath!=null )
        {
            json.Add( "webPath", webPath );
        }
        if ( this.url!=null )
        {
            json.Add( "url", url );
        }
            return json.ToString();
        }
    }
}
