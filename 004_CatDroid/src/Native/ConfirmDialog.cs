/*
 * Shows a two-button Android dialog and reports the choice through a callback, with true for
 * confirm and false for cancel. Confirm takes a pooled instance built for the current
 * Forms.Context, or builds a new one, then fills in the texts and shows it. Each button's listener
 * calls OnSelect, which dismisses the dialog, queues it back in the pool and then runs the
 * callback. The text properties store their values and only push them to the views once OnCreate
 * has found those views on the first Show.
 */
using System;
using System.Collections.Concurrent;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using Button = Android.Widget.Button;
using View = Android.Views.View;

namespace Cat.Droid.Native
{
    internal class ConfirmDialog : Dialog
    {
        private string _title;
        private string _msg;
        private string _confirmBtText;
        private string _cancelBtText;
        private Action<bool> _selectCallBack;
        private readonly Context _ownerContext;

        private TextView _titleTextView;
        private TextView _contentTextView;
        private Button _confirmButton;
        private Button _cancelButton;

        /// <summary>
        /// Pool of hidden dialogs. A dialog is queued again only from OnSelect. Dialogs made for an
        /// earlier context are dropped when dequeued.
        /// </summary>
        private static readonly ConcurrentQueue<ConfirmDialog> FreeConfirmDialogList =
            new ConcurrentQueue<ConfirmDialog>();

        // 主动显示
        [System.Obsolete]
        public static void Confirm(string title, string msg, string confirmBtText, string cancelBtText,
            Action<bool> callBack)
        {
            // Dequeues until a dialog owned by the current context turns up. An empty queue yields
            // a new dialog for Forms.Context, which always passes the loop test, so the loop ends.
            ConfirmDialog dialog;
            do
            {
                if (!FreeConfirmDialogList.TryDequeue(out dialog))
                {
                    dialog = new ConfirmDialog(Forms.Context);
                    // Back presses and outside touches cannot close it, so the buttons, through
                    // OnSelect, are the only way back into the pool.
                    dialog.SetCancelable(false);
                }
            } while (!Equals(dialog._ownerContext, Forms.Context));

            dialog.Title = title;
            dialog.Msg = msg;
            dialog.ConfirmBtText = confirmBtText;
            dialog.CancelBtText = cancelBtText;
            // Replaces any callback left over from the last use of this pooled instance.
            dialog._selectCallBack = callBack;
            dialog.Show();
        }

        #region 属性

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                // Before the first Show the view is null, so the value waits for OnCreate. Once
                // the views exist, a null value is handed to the view rather than skipped.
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

        public string ConfirmBtText
        {
            get => _confirmBtText;
            set
            {
                _confirmBtText = value;
                if (_confirmButton != null)
                {
                    _confirmButton.Text = _confirmBtText;
                }
            }
        }

        public string CancelBtText
        {
            get => _cancelBtText;
            set
            {
                _cancelBtText = value;
                if (_cancelButton != null)
                {
                    _cancelButton.Text = _cancelBtText;
                }
            }
        }

        #endregion

        private ConfirmDialog(Context context) : base(context)
        {
            _ownerContext = context;
            // Must come before SetContentView in OnCreate, because Android needs window features
            // to be requested before content is set.
            RequestWindowFeature((int) WindowFeatures.NoTitle);
        }

        /// <summary>
        /// Called on the first Show only. Dismiss keeps the views, so reuse skips this. A null text
        /// leaves the layout default.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            SetContentView(Resource.Layout.ConfirmDialog);
            // Drops the window's default background so that only the layout's own drawing shows.
            Window.SetBackgroundDrawableResource(Android.Resource.Color.Transparent);

            _titleTextView = Window.FindViewById<TextView>(Resource.Id.confirm_title);
            if (Title != null) _titleTextView.Text = Title;

            _contentTextView = Window.FindViewById<TextView>(Resource.Id.confirm_content);
            if (Msg != null) _contentTextView.Text = Msg;

            _confirmButton = Window.FindViewById<Button>(Resource.Id.tvBtnConfirm);
            if (ConfirmBtText != null) _confirmButton.Text = ConfirmBtText;

            _cancelButton = Window.FindViewById<Button>(Resource.Id.tvBtnCancel);
            if (CancelBtText != null) _cancelButton.Text = CancelBtText;

            // Each listener holds this dialog and calls OnSelect, with true for confirm and false
            // for cancel.
            _confirmButton.SetOnClickListener(new ActionConfirm {Dialog = this});
            _cancelButton.SetOnClickListener(new ActionCancel {Dialog = this});

            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Dismiss releases the window and keeps the views alive. The dialog is queued before the
        /// callback, so a Confirm made from the callback can reuse this same instance.
        /// </summary>
        public void OnSelect(bool select)
        {
            Dismiss();
            FreeConfirmDialogList.Enqueue(this);
            _selectCallBack?.Invoke(select);
        }

        /// <summary>
        /// Activity serves as the Java object base that a Java listener interface needs.
        /// </summary>
        private class ActionConfirm : Activity, View.IOnClickListener
        {
            public ConfirmDialog Dialog { get; set; }

            public void OnClick(View v)
            {
                Dialog.OnSelect(true);
            }
        }

        private class ActionCancel : Activity, View.IOnClickListener
        {
            public ConfirmDialog Dialog { get; set; }

            public void OnClick(View v)
            {
                Dialog.OnSelect(false);
            }
        }
    }
}
