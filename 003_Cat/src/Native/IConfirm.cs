/*
 * Platform dialog hook: two buttons, with the choice reported through a Boolean callback.
 */
using System;

namespace Cat.Native
{
    public interface IConfirm
    {
        void Confirm(string title,string msg,string confirmBtText,string cancelBtText, Action<Boolean> callBack);
    }
}
