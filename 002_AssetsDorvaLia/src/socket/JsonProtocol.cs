using Assets.DorvaLia.json;

namespace Assets.DorvaLia.socket
{
    public interface JsonProtocol {
        /**
		 * 加载Json到对象当中
		 * @param json
		 * @return
		 */
        bool load(DorvaLiaJObject json);
	
	    /**
	     * 导出为JSON对象
	     * @return
	     */
        DorvaLiaJObject exportJSONObject();
    }
}
