namespace Cat.Lib.socket
{
    /**
     * 二进制协议接口
     * */
    public interface IBinaryProtocol
    {
        /// <summary>
        /// 加载数据
        /// </summary>
        bool Load(byte[] bs);

        /// <summary>
        /// 导出数据
        /// </summary>
        byte[] ExportBinary();
    }
}
