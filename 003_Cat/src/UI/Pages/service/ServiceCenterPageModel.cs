/*
 * Defines the view model for the service center page and the PageItem entries it lists. PageItem
 * keeps Image and TitleTextColor in step with IsShow: expanded entries get IMAGE_SHOW and "Black",
 * collapsed ones IMAGE_HIDE and "Gray".
 */
using System;
using System.Collections.ObjectModel;
using Cat.UI.models;

namespace Cat.UI.Pages.service
{
    public class ServiceCenterPageModel : BaseModel
    {
        public String Title
        {
            get => _title;
            set
            {
                if(!String.Equals(_title , value , StringComparison.Ordinal))
                {
                    _title = value;
                    OnPropertyChanged(nameof(Title));
                }
            }
        }
        private String _title = "服务中心";

       public ObservableCollection<PageItem> DataRecordList
        {
            get => _dataRecordList;
            set
            {
                if (!Object.Equals(_dataRecordList, value))
                {
                    _dataRecordList = value;
                    OnPropertyChanged(nameof(DataRecordList));
                }
            }
        }
        /// <summary>
        /// Stays null until the first successful refresh assigns a list.
        /// </summary>
        private ObservableCollection<PageItem> _dataRecordList;
    }


    /// <summary>
    /// A plain class without change notification, so bound rows see new values only when the entry
    /// itself is replaced in the collection.
    /// </summary>
    public class PageItem
    {
        public string Title { get; set; }
        public string Content { get; set; }
        public bool IsShow { get; set; }
        public string Image { get; set; }
        public object TitleTextColor { get; set; } = "Gray";

        /// <summary>
        /// Leaves Image null and IsShow false.
        /// </summary>
        public PageItem()
        {

        }

        /// <summary>
        /// Builds a collapsed entry: IsShow stays false and the default "Gray" colour matches
        /// IMAGE_HIDE.
        /// </summary>
        public PageItem(string title, string content)
        {
            Title = title;
            Content = content;
            Image = ServiceCenterPage.IMAGE_HIDE;
        }

        public PageItem(string title, string content, bool isShow)
        {
            Title = title;
            Content = content;
            IsShow = isShow;
            Image = isShow ? ServiceCenterPage.IMAGE_SHOW : ServiceCenterPage.IMAGE_HIDE;
            TitleTextColor = isShow ? "Black" : "Gray";
        }

        /// <summary>
        /// Changes the entry in place with the same mapping as the three-argument constructor, but
        /// raises no notification for bound views.
        /// </summary>
        public void ShowDetail(bool isShow)
        {
            IsShow = isShow;
            Image = isShow ? ServiceCenterPage.IMAGE_SHOW : ServiceCenterPage.IMAGE_HIDE;
            TitleTextColor = isShow ? "Black" : "Gray";
        }
    }
}
