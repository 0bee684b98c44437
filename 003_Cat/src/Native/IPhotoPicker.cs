/*
 * Platform photo picker delivering the chosen image through a callback.
 */
using System;

namespace Cat.Native
{
   public interface IPhotoPicker
    {
        /// <summary>
        /// 弄出图片
        /// </summary>
        void PickPhoto(Action<IImage> callBack);
    }
}
