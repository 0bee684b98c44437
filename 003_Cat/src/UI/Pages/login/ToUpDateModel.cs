/*
 * Holds the bindable state of the prompt: heading and body text, colours kept as strings, a link,
 * a logo image address and a close flag. Each setter raises a change notification only when the
 * value really changes, so bound views refresh once per real change.
 */
using System;
using Cat.Lib;
using Cat.UI.models.manager;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ContentPage = Xamarin.Forms.ContentPage;

namespace Cat.UI.Pages.login
{
    /// <summary>
    /// 软件更新提示
    /// </summary>
    public class ToUpDateModel : models.BaseModel
    {

        /// <summary>
        /// The comparison is ordinal, so it is case-sensitive: "a" to "A" notifies. Because the
        /// fields start as null, setting "" for the first time also notifies, since null and "" are
        /// not equal.
        /// </summary>
        public string Title { get => _title; set { if (!string.Equals(_title, value, StringComparison.Ordinal)) { _title = value; OnPropertyChanged (); } } }
        public string TitleColor { get => _titleColor; set { if (!string.Equals(_titleColor, value, StringComparison.Ordinal)) { _titleColor = value; OnPropertyChanged (); } } }
        public string ContentOne { get => _contentOne; set { if (!string.Equals(_contentOne, value, StringComparison.Ordinal)) { _contentOne = value; OnPropertyChanged (); } } }
        public string ContentTwo { get => _contentTwo; set { if (!string.Equals(_contentTwo, value, StringComparison.Ordinal)) { _contentTwo = value; OnPropertyChanged (); } } }

        public string ButtomColor { get => _buttomColor; set { if (!string.Equals(_buttomColor, value, StringComparison.Ordinal)) { _buttomColor = value; OnPropertyChanged (); } } }
        public string Url { get => _url; set { if (!string.Equals (_url, value, StringComparison.Ordinal)) { _url = value; OnPropertyChanged (); } } }
        public string LogImgUrl { get => _logImgUrl; set { if (!string.Equals (_logImgUrl, value, StringComparison.Ordinal)) { _logImgUrl = value; OnPropertyChanged (); } } }

        /// <summary>
        /// The bool setter returns early on an equal value, which gives the same
        /// notify-only-on-change rule as the string setters.
        /// </summary>
        public bool IsClose { get => _isClose; set { if (_isClose == value) { return; } _isClose = value; OnPropertyChanged (); } }

        /// <summary>
        /// None of these fields is initialised, so every string property reads null and IsClose
        /// reads false until it is assigned.
        /// </summary>
        private string _title;
        private string _titleColor;
        private string _contentOne;
        private string _contentTwo;
        private string _buttomColor;
        private string _url;
        private string _logImgUrl;
        private bool _isClose;



    }
}
