/*
 * Implements a service-centre page with two panels toggled by a pair of image tabs: one for
 * submitting a ticket with an attached photo, one listing tickets. The list is filled once at
 * construction with twenty generated entries, and choosing one pushes a detail page onto the app's
 * navigation page. Picking a photo scales it, writes it to a fixed file and passes the path to the
 * bound model. A static field keeps the most recently constructed instance for reuse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.service {

	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ServiceTicket : ContentPage {

		static ServiceTicket _staticCurrent;
		ServiceTicketModel _model;

		/// <summary>
		/// Lazily builds a page only when none has been constructed yet; otherwise returns the
		/// newest instance, because the constructor overwrites the field.
		/// </summary>
		public static ServiceTicket CurrentPage { get { return _staticCurrent ?? (_staticCurrent = new ServiceTicket()); } }
		/// <summary>
		/// Caches the BindingContext on first non-null read, so a later BindingContext change is
		/// not seen; a BindingContext of another type makes the cast throw.
		/// </summary>
		public ServiceTicketModel Model { get { return _model ?? (_model = (ServiceTicketModel) BindingContext); } }

		public ServiceTicket () {
			_staticCurrent = this;
			InitializeComponent ();

            #region 顶部切换按钮
            // Each tab tap swaps both tab images, so exactly one shows its pressed version, shows
            // its own panel, hides the other and sets the title.
            TapGestureRecognizer SubmitTicketTap = new TapGestureRecognizer();
            SubmitTicketTap.Tapped += (s, e) => {
                imageSubmitTicket.Source = "btn_submitTicketClick.png";
                imageTicketList.Source = "btn_ticketList.png";
                SubmitTicket.IsVisible = true;
                TicketList.IsVisible = false;
                Title = "服务中心--提交工单";
            };
            imageSubmitTicket.GestureRecognizers.Add(SubmitTicketTap);

            TapGestureRecognizer TicketListTap = new TapGestureRecognizer();
            TicketListTap.Tapped += (s, e) => {
                imageSubmitTicket.Source = "btn_submitTicket.png";
                imageTicketList.Source = "btn_ticketListClick.png";
                SubmitTicket.IsVisible = false;
                TicketList.IsVisible = true;
                Title = "服务中心--我的工单";
            };
            imageTicketList.GestureRecognizers.Add(TicketListTap);
            #endregion

            #region 提交工单
            TapGestureRecognizer PhotoTap = new TapGestureRecognizer();
            PhotoTap.Tapped += ChooseButton_Clicked;
            Photo.GestureRecognizers.Add(PhotoTap);
            #endregion

            #region 我的工单
            // Filled once here and never refreshed while this instance lives.
            AllTickets.ItemsSource = GetAllPageItem();
            AllTickets.ItemSelected += async (sender, e) => {
                var item = (TicketPageItem) e.SelectedItem;
                if (item == null) return;
                ServiceTicketInfo serviceTicketInfo = new ServiceTicketInfo(item);
                await App.CurrentApp.NavPage.PushAsync(serviceTicketInfo);
                // Clearing the selection lets the same row be picked again; it raises ItemSelected
                // with null, which the check above ignores.
                AllTickets.SelectedItem = null;
            };

            #endregion

        }

        /// <summary>
        /// 获取所有工单
        /// </summary>
        private List<TicketPageItem> GetAllPageItem() {
            List<TicketPageItem> allPage = new List<TicketPageItem>();
            var random = new System.Random();
            for(int i = 0; i < 20; i++) {
                TicketPageItem ticket = new TicketPageItem();
                ticket.Title = "我的工单"+i;
                ticket.DateTime = "2019-12-01";
                // Next(2) returns 0 or 1, so each ticket has an even chance of either status.
                if (random.Next(2) == 1) {
                    ticket.StatusString = "已回复";
                    ticket.StatusColor = "Green";
                } else {
                    ticket.StatusString = "未回复";
                    ticket.StatusColor = "#333333";
                }
                ticket.Contents = "我的工单内容"+ i + "我的工单内容" + i + "我的工单内容" + i + "我的工单内容" + i;
                ticket.ServiceReply = "客服工单答复" + i + "客服工单答复" + i + "客服工单答复" + i + "客服工单答复" + i + "客服工单答复" + i + "客服工单答复" + i;
                allPage.Add(ticket);
            }
            return allPage;
        }

        /// <summary>
        /// 选择图片
        /// </summary>
        private void ChooseButton_Clicked(object sender, EventArgs e) {
            //选取一张图片
            Lib.Debug.Log("开始选取***");
            Lib.CatSystem.PickPhoto(image => {
                if (image != null) {

                    Lib.Debug.Log("原图尺寸:" + image.GetWidth() + "," + image.GetHeight());

                    // The scaled image is passed to a callback that reads its bytes through a
                    // further callback, so the file write and model update happen inside these
                    // nested callbacks.
                    image.ScaleByMaxWidth( 200,  image1 => {
                        image1.CallBytes(bytes => {
                            // A fixed name means every pick overwrites the file from the previous
                            // pick.
                            var path = Lib.CatSystem.GetAbsolutePath("ServiceTicketModelImg1");
                            System.IO.File.WriteAllBytes(path,bytes);
                            // Photo.Source binds one-way to UpdateImgUri, so setting the path
                            // displays the scaled picture. Clearing it first makes a repeat of
                            // the same path still raise a change.
                            Model.UpdateImgUri = null;
                            Model.UpdateImgUri = path;
                        });
                    });

                    // Runs right after ScaleByMaxWidth returns, not inside its callback.
                    Photo.IsVisible = true;
                }
                else {
                    Lib.Debug.Log("没有选择任何图片");
                    Lib.CatSystem.Alert("没有选择任何图片!");
                }
            });
        }

        protected override void OnDisappearing() {
            base.OnDisappearing();
            // Clears the bound path whenever the page leaves the screen, so a reused instance
            // opens without the last photo.
            Model.UpdateImgUri = null;
        }
    }
}
