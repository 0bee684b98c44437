/*
 * Request that attaches an uploaded payment image, given by its image ID, and a member remark to
 * the order with the given id, along with a request ID, tagged "90" under key "C". Export skips a
 * zero id and null strings. load requires the same tag and reads each of the four short keys when
 * it is present. ToString renders the same values under property names.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;


namespace _protocol.app.order.adopOrder
{
    public class UploadPayImg : JsonProtocol
    {
        
        
        /// <summary>
        /// 编号
        /// </summary>
        public int id
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 用户上传的ＩＤ，从webUpload.js.webUploadResult中取出
        /// </summary>
        public string imgId
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 会员备注
        /// </summary>
        public string memberRemark
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// 请求编号
        /// </summary>
        public string requestId
        {
            set;
            get;
        }
        
        
        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject retJSONObject = new DorvaLiaJObject();
            
            retJSONObject.Add("C", "90");
            // An id of 0 sends no "0" key; the key named "0" holds the id, not a zero value.
            if (id != 0)
            {
                retJSONObject.Add("0", id);
            }
            // Null strings are left out but empty strings are sent, so an empty string reads back
            // as empty while null stays null only on a fresh instance.
            if (imgId != null)
            {
                retJSONObject.Add("N", imgId);
            }
            if (memberRemark != null)
            {
                retJSONObject.Add("l", memberRemark);
            }
            if (requestId != null)
            {
                retJSONObject.Add("3", requestId);
            }
            return retJSONObject;
        }
        
        
        /// <summary>
        /// Returns false on a missing or different tag or on a conversion exception; properties
        /// read before the exception stay set.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject)
        {
            if ((jSONObject.isHasKey("C") == false))
            {
                return false;
            }
            try
            {
                if ((jSONObject.get("C").asString().Equals("90") == false))
                {
                    return false;
                }
                if (jSONObject.isHasKey("0"))
                {
                    this.id = jSONObject.get("0").asInt();
                }
                if (jSONObject.isHasKey("N"))
                {
                    this.imgId = jSONObject.get("N").asString();
                }
                if (jSONObject.isHasKey("l"))
                {
                    this.memberRemark = jSONObject.get("l").asString();
                }
                if (jSONObject.isHasKey("3"))
                {
                    // requestId is read last, so a failure on an earlier key leaves it unchanged.
                    this.requestId = jSONObject.get("3").asString();
                }
                return true;
            }
            catch (System.Exception )
            {
            }
            return false;
        }
        
        
        public override string ToString()
        {
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class", "_protocol.app.order.adopOrder.UploadPayImg");
            
            
            if (id != 0)
            {
                jSONObject.Add("id", id);
            }
            
            if (imgId != null)
            {
                jSONObject.Add("imgId", imgId);
            }
            
            if (memberRemark != null)
            {
                jSONObject.Add("memberRemark", memberRemark);
            }
            
            if (requestId != null)
            {
                jSONObject.Add("requestId", requestId);
            }
            
            return jSONObject.ToString();
        }
    }
}
