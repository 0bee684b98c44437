/*
 * Minimal test model with one Title string on a shared instance that Current creates on first
 * read. Its setter skips equal strings and otherwise only stores the value.
 */
using System;
using System.ComponentModel;

namespace Cat.UI.models.test
{
    class ModeTest: INotifyPropertyChanged
    {
        private static ModeTest _staticCurrent;

        #region 单例

        public static ModeTest Current
        {
            get
            {
                return _staticCurrent ?? (_staticCurrent = new ModeTest());
            }
        }
        #endregion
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

        public event PropertyChangedEventHandler PropertyChanged;
    }

}
