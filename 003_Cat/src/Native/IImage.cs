using Xamarin.Forms;

namespace Cat.Native
{
    using System;
    using System.IO;

    /// <summary>
    /// 图片
    /// </summary>
    public interface IImage
    {
        /// <summary>
        /// 弄出流对象
        /// </summary>
        void CallSteam(Action<Stream> action);

        /// <summary>
        /// 弄出字节数组
        /// </summary>
        void CallBytes(Action<byte[]> action);

        /// <summary>
        /// 获取宽度
        /// </summary>
        float GetWidth();

        /// <summary>
        /// 获取高度
        /// </summary>
        float GetHeight();

        /// <summary>
        /// 弄出xamarin.Forms能支持的图片源对象
        /// </summary>
        void CallImageSource(Action<ImageSource> action);

        /// <summary>
        /// 压缩成为相应的宽度（并且保持高宽比）
        /// </summary>
        void ScaleByMaxWidth(int width,Action<IImage> action);
    }
}
