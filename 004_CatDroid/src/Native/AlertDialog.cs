using System;
using System.Collections.Concurrent;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Xamarin.Forms;
using String = System.String;
using Button = Android.Widget.Button;
using View = Android.Views.View;

namespace Cat.Droid.Native
{
    /// <summary>
    /// 告警弹框
    ///     2019年10月2日16:15:44 改为对象池
    /// </summary>
    internal class AlertDialog : Dialog
    {
        private string _title;
        private string _msg;
        private string _closeBtText;
        private Action _closeCallBack;
        private readonly Context _ownerContext;

        private TextView _titleTextView;
        private TextView _contentTextView;
        private Button _confirmButton;

        /// <summary>
        /// Pool of hidden dialogs waiting for reuse. A dialog goes back in only after its button is
        /// pressed, and the pool never shrinks.
        /// </summary>
        private static readonly ConcurrentQueue<AlertDialog> FreeAlertDialogList =
            new ConcurrentQueue<AlertDialog>();

        // 主动显示
        [System.Obsolete]
        public static void Alert(string title, string msg, string closeBtText, Action closeCallBack)
        {
            // Reuse a pooled dialog of the current activity if one is free. A new one cannot be
            // cancelled, so the button is the only way to close it and return it to the pool.
            AlertDialog dialog;
            while (FreeAlertDialogList.TryDequeue(out dialog) && !Equals(dialog._ownerContext, Forms.Context))
            {
            }

            if (dialog == null)
            {
                dialog = new AlertDialog(Forms.Context);
                dialog.SetCancelable(false);
            }

            // On a new dialog the views don't exist until OnCreate runs, so these setters only
            // store the text. On a reused dialog they update the views directly.
            dialog.Title = title;
            dialog.Msg = msg;
            dialog.CloseBtText = closeBtText;
            dialog._closeCallBack = closeCallBack;
            dialog.Show();
        }

        #region 属性

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                if (_titleTextView != null)
                {
                    _titleTextView.Text = _title;
                }
            }
        }

        public string Msg
        {
            get => _msg;
            set
            {
                _msg = value;
                if (_contentTextView != null)
                {
                    _contentTextView.Text = _msg;
                }
            }
        }

        public string CloseBtText
        {
            get => _closeBtText;
            set
            {
                _closeBtText = value;
                if (_confirmButton != null)
                {
                    _confirmButton.Text = _closeBtText;
                }
            }
        }

        #endregion

        private AlertDialog(Context context) : base(context)
        {
            _ownerContext = context;
            // Must come before SetContentView. The layout draws its own title.
            RequestWindowFeature((int) WindowFeatures.NoTitle);
        }

        /// <summary>
        /// Dismiss releases the window and keeps the views for reuse. The dialog is queued before the
        /// callback runs, so an Alert made inside the callback can take this same dialog.
        /// </summary>
        public void OnConfirm(View v)
        {
            Dismiss();
            FreeAlertDialogList.Enqueue(this);
            _closeCallBack?.Invoke();
        }

        /// <summary>
        /// Runs on the first Show only. Dismissed dialogs keep their views. A null property keeps the
        /// layout's default text.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            SetContentView(Resource.Layout.AlertDialog);
            Window.SetBackgroundDrawableResource(Android.Resource.Color.Transparent);

            _titleTextView = Window.FindViewById<TextView>(Resource.Id.alert_title);
            if (Title != null) _titleTextView.Text = Title;

            _contentTextView = Window.FindViewById<TextView>(Resource.Id.alert_content);
            if (Msg != null) _contentTextView.Text = Msg;

            _confirmButton = Window.FindViewById<Button>(Resource.Id.tvBtnConfirm);
            if (CloseBtText != null) _confirmButton.Text = CloseBtText;
            // Forwards the button click back to this dialog.
            ActionClose close = new ActionClose {Dialog = this};
            _confirmButton.SetOnClickListener(close);

            base.OnCreate(savedInstanceState);
        }

        private class ActionClose : Activity, View.IOnClickListener
        {
            public AlertDialog Dialog { get; set; }

            public void OnClick(View v)
            {
                Dialog.OnConfirm(v);
            }
        }
    }
}
