/*
 * Socket data framing contracts: a packager wraps outgoing strings or bytes in protocol data and
 * creates one pickup object per request, which collects incoming bytes and yields decoded packages
 * tagged binary or string.
 */
namespace Cat.Lib.socket
{
    public enum DataPackageType
    {
        /// <summary>
        /// UnKnow is -1, outside the 0 and 1 used by the two payload kinds.
        /// </summary>
        UnKnow = -1,
        Binary = 0,
        String = 1
    }

    public interface IDataPackage
    {
        DataPackageType GetDataPackageType();
        byte[] GetDataByBytes();
        string GetDataByString();
    }

    ///数据包处理器
    public interface IPackager
    {
        ///创建数据拾取器,每一个请求有且仅有一个拾取器
        IPackagePickupEr CreatePackagePickupEr();

        ///封包数据,将给进来的字符串包装为指定的协议数据
        byte[] PacketString(string data);

        ///封包数据,将给进来的二进制数据包装为指定的协议数据
        byte[] PacketBytes(byte[] data);
    }

    ///数据挑拣器
    public interface IPackagePickupEr
    {
        ///追加数据
        byte[] AppendBytes(byte[] bs);

        ///获取已经解包的数据
        IDataPackage GetDataPackage();

        ///获取可以取走的拾取长度(抛取但未解包的数据,比如一个数据大小4M，远超选择器模式的接受区大小!这时就需要取走数据,解包工作由别人处理)
        long GetPickLen();

        ///清除
        void Clear();

        ///解码出一个完整的数据且没有剩余数据了
        bool IsComplete();
    }
}
