/*
 * Runs a live chat page whose message list is shared with LiveChatManager.CurrentManager. Sending
 * trims and filters the entry text, converts emoticon tags, builds a RecordPage, hands it to the
 * manager, appends it to the list and scrolls to it. The send button is disabled while a message
 * is prepared and re-enabled on every exit path that follows.
 */
using System;
using System.Linq;
using Cat.Lib;
using Cat.UI.models;
using _protocol.liveChat;
using Cat.UI.models.manager;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.service
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImPage
    {

        /// <summary>
        /// Holds the shared page; each constructor call overwrites it, so the most recently built
        /// page wins.
        /// </summary>
        private static ImPage _staticCurrent;

        public static ImPage CurrentPage {
            get { return _staticCurrent ?? (_staticCurrent = new ImPage()); }
        }

        private ImPageModel _model;
        /// <summary>
        /// The cast result is cached on first read, so a later BindingContext change is not picked
        /// up.
        /// </summary>
        public ImPageModel Model => _model ?? (_model = (ImPageModel)BindingContext);

        public ImPage()
        {

            _staticCurrent = this;

            InitializeComponent();

            Model.DataRecordList = LiveChatManager.CurrentManager.DataRecordList;
            // The list reference is copied first, then the property on the model and on the
            // manager is linked through CatSystem.BindingTwoWay.
            CatSystem.BindingTwoWay(Model, nameof(Model.DataRecordList), LiveChatManager.CurrentManager, nameof(LiveChatManager.CurrentManager.DataRecordList));

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            
            // Jumps to the newest record without animation each time the page shows.
            ListViewMsgList.ScrollTo(Model.DataRecordList.LastOrDefault(), ScrollToPosition.End, false);
        }

        /*
         *  发送消息
         */
        void BtnSendMsg(object sender, EventArgs e)
        {
            var button = sender as Button;
            if (button == null) { return; }
            button.IsEnabled = false;

            string msg = EntryContent.Text;

            if (msg == null || msg.Trim().Length == 0)
            {
                button.IsEnabled = true;
                return;
            }

            msg = PublicTool.SpecialCode(msg);

            // SpecialCode can reduce the text to nothing, so the empty check is repeated.
            if (msg == null || msg.Trim().Length == 0)
            {
                button.IsEnabled = true;
                return;
            }

            //转换表情
            msg = PublicTool.ParseTags(msg);


            // A time header is shown only after more than 300000 ms since the last send; a gap of
            // 400000 ms gives true, 200000 ms gives false.
            var showTime = CatSystem.CurrentTimeMillis() - LiveChatManager.CurrentManager.SendCurrentTime > 5 * 60 * 1000;
            LiveChatManager.CurrentManager.SendCurrentTime = CatSystem.CurrentTimeMillis();
            
            //设置记录行
            var newi = new RecordPage()
            {
                Id = 1,
                Msg = msg,
                IsSelf = true,
                IsSystem = false,
                Time = CatSystem.CurrentTimeMillis(),
                IsTime = showTime
            };

            var liveChatMsgForApp = new LiveChatMsgForApp()
            {
                msg = newi.Msg,
                time = newi.Time
            };

            LiveChatManager.CurrentManager.LiveChatMsgForApp(liveChatMsgForApp);

            Model.DataRecordList.Add(newi);
            //滚动到最底部
            ListViewMsgList.ScrollTo(newi, ScrollToPosition.End, false);

            //清空编辑控件
            EntryContent.Text = null;
            button.IsEnabled = true;

        }


        /*
         * 点击事件处理
         */
        void OnSelectedItemEvent(object sender, ItemTappedEventArgs e)
        {
            // Clearing the selection drops the row highlight after a tap.
            if (e.Item == null) { return; }

            //指定选定的项为null
            ((ListView)sender).SelectedItem = null;
        }

        /// <summary>
        /// 文本框内容改变时触发
        /// </summary>
        private void EntryContent_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (EntryContent.Text != null && EntryContent.Text.Trim().Length > 0)
            {
                // Assigning Text raises this handler again with the filtered text.
                EntryContent.Text = PublicTool.SpecialCode(EntryContent.Text);
            }
        }
    }
}
