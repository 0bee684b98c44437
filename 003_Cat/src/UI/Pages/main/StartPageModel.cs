/*
 * Holds the start page's bindable state: display text, remaining seconds and two flags. Each
 * setter returns early on an equal value and raises PropertyChanged otherwise, so the countdown's
 * repeated writes notify the UI only on a real change.
 */
using System;

namespace Cat.UI.Pages.main
{
    public class StartPageModel : models.BaseModel
    {
        /// <summary>
        ///  当前页面展示的内容
        /// </summary>
        public string ShowContent
        {
            get => _showContent;
            set
            {
                // Ordinal comparison, so a difference in case or culture still counts as a change,
                // while two nulls count as equal.
                if (string.Equals(_showContent, value, StringComparison.Ordinal)) 
                    return;
                _showContent = value;
                OnPropertyChanged(nameof(ShowContent));
            }
        }
        /// <summary>
        /// 当前页面停留剩余时间
        /// </summary>
        public long RemainingTime
        {
            get => _time;
            set
            {
                if (_time == value)
                    return;
                _time = value;
                OnPropertyChanged(nameof(RemainingTime));
            }
        }
        /// <summary>
        /// 当前页面是否更改
        /// </summary>
        public bool IsChange
        {
            get => _isChange;
            set
            {
                if (_isChange == value)
                    return;
                _isChange = value;
                OnPropertyChanged(nameof(IsChange));
            }
        }
        /// <summary>
        /// 当前页面token
        /// </summary>
        public bool Successful
        {
            get => _successful;
            set
            {
                if (_successful == value)
                    return;
                _successful = value;
                OnPropertyChanged(nameof(Successful));
            }
        }
        private string _showContent = "跳过 ";
        /// <summary>
        /// Five seconds is the default starting point for the page countdown.
        /// </summary>
        private long _time = 5;
        /// <summary>
        /// Starts true so the countdown updates the label from the first tick.
        /// </summary>
        private bool _isChange = true;
        private bool _successful;
    }
}
