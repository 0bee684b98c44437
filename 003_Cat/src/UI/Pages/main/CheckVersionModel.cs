/*
 * Bindable data for the version-update page, starting from placeholder title, version, content and
 * URL values. Each setter compares ordinally and calls OnPropertyChanged only when the value
 * differs, so re-assigning an identical string raises no notification.
 */
namespace Cat.UI.Pages.main
{
    using Cat.UI.models;

    public class CheckVersionModel : BaseModel
    {
        private string title = "版本更新";
        /// <summary>
        /// Version is held as text, so comparisons here are string equality, not numeric version
        /// ordering.
        /// </summary>
        private string version = "0.0.0.1";
        private string content = "更新内容更新内容更新内容更新内容更新内容更新内容更新内容更新内容更新内容";
        private string downloadUrl = "http//";

        public string Title
        {
            get => this.title;

            set
            {
                // Ordinal comparison is case-sensitive, so changing only letter case counts as a
                // change; two nulls compare equal and are skipped.
                if (string.Equals(this.title, value,
                    System.StringComparison.Ordinal))
                {
                    return;
                }

                this.title = value;
                this.OnPropertyChanged(nameof(Title));
            }
        }

        public string Version
        {
            get => this.version;

            set
            {
                if (string.Equals(this.version, value,
                    System.StringComparison.Ordinal))
                {
                    return;
                }

                this.version = value;
                this.OnPropertyChanged(nameof(Version));
            }
        }

        public string Content
        {
            get => this.content;

            set
            {
                if (string.Equals(this.content, value,
                    System.StringComparison.Ordinal))
                {
                    return;
                }

                this.content = value;
                this.OnPropertyChanged(nameof(Content));
            }
        }

        /// <summary>
        /// Read by CheckVersion's tap handler and passed to DownloadApp.OpenURL as the web view's
        /// source.
        /// </summary>
        public string DownloadUrl
        {
            get => this.downloadUrl;

            set
            {
                if (string.Equals(this.downloadUrl, value,
                    System.StringComparison.Ordinal))
                {
                    return;
                }

                this.downloadUrl = value;
                this.OnPropertyChanged(nameof(DownloadUrl));
            }
        }
    }
}
