using System;

namespace Cat.UI.Pages.me
{
    /// <summary>
    /// Display-only row of preformatted text. It raises no change notification, so set its values
    /// before the row is shown.
    /// </summary>
    public class TixianHistoryPageItem
    {
        /// <summary>
        /// 申请时间
        /// </summary>
        public string DateTime { get; set; }

        /// <summary>
        /// 状态颜色
        /// </summary>
        public string StatusColor { get; set; }

        /// <summary>
        /// 状态文本
        /// </summary>
        public string StatusString { get; set; }

        /// <summary>
        /// 转到哪个账户
        /// </summary>
        public string PayMethod { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public string Amount { get; set; }
    }
}
