/*
 * View model for a countdown demo. A command disables the first button and calls
 * CatSystem.CountDownSecond with 20 and a callback that writes each positive value into the button
 * text. Once the value is no longer positive, the callback restores the text and re-enables the
 * button. The first button's flag and text have private setters, so only this model changes them,
 * while the second button's properties are public and untouched here.
 */
using Cat.Lib;
using System;
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace Cat.UI.models.test
{
    public class CountDownModel : INotifyPropertyChanged
    {
        string _Title;
        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                if (string.Equals(_Title, value))
                {
                    return;
                }

                _Title = value;
            }
        }


        /// <summary>
        /// The command is built without a canExecute delegate, so it is always executable; blocking
        /// repeated taps depends on whatever binds Bt1Enabled.
        /// </summary>
        public ICommand OnClickBt1 { get; }

        bool _Bt1Enabled;
        public bool Bt1Enabled
        {
            get
            {
                return _Bt1Enabled;
            }
            private set
            {
                if (_Bt1Enabled == value)
                {
                    return;
                }

                _Bt1Enabled = value;
            }
        }

        string _Bt1Text;
        public string Bt1Text
        {
            get
            {
                return _Bt1Text;
            }
            private set
            {
                if (string.Equals(_Bt1Text, value))
                {
                    return;
                }

                _Bt1Text = value;
            }
        }

        /// <summary>
        /// Neither Bt2 property is set in the constructor, so Bt2Enabled starts false and Bt2Text
        /// starts null.
        /// </summary>
        bool _Bt2Enabled;
        public bool Bt2Enabled
        {
            get
            {
                return _Bt2Enabled;
            }
            set
            {
                if (_Bt2Enabled == value)
                {
                    return;
                }

                _Bt2Enabled = value;
            }
        }

        string _Bt2Text;
        public string Bt2Text
        {
            get
            {
                return _Bt2Text;
            }
            set
            {
                if (string.Equals(_Bt2Text, value))
                {
                    return;
                }

                _Bt2Text = value;
            }
        }



        public CountDownModel()
        {
            Title = "倒计时,数据模型绑定,延时操作";

            Bt1Text = "开始倒计时";
            Bt1Enabled = true;

            OnClickBt1 = new Command(() =>
            {
                // The button is disabled first; the else branch below is the only place that turns
                // it back on.
                Bt1Enabled = false;
                CatSystem.CountDownSecond(20, (l) =>
                {
                    // A positive l is appended to the label, so 15 gives 倒计时15. Zero or a negative
                    // value restores the start text and enables the button again.
                    if (l > 0)
                    {
                        Bt1Text = "倒计时" + l;
                    }
                    else
                    {
                        Bt1Text = "开始倒计时";
                        Bt1Enabled = true;
                    }
                });
            });



        }

        public event PropertyChangedEventHandler PropertyChanged;
    }


}
