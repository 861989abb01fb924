// Stand-in for Android.Support.V7.App (the AppCompat activity, and the alert dialog with items) and
// Android.Support.Design (the snackbar, recorded and printed by the host; its action can be pressed).
using System;
using Android.App;
using Android.Content;
using Android.Views;

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Android.Support.V4.App.FragmentActivity
    {
    }

    public class AlertDialog : Dialog
    {
        internal AlertDialog(Context context, AlertParams alert) : base(context)
        {
            alert.Build(this);
        }

        public class Builder : Java.Lang.Object
        {
            readonly Context _context;
            readonly AlertParams _alert = new AlertParams();

            public Builder(Context context)
            {
                _context = context;
            }

            public Builder SetTitle(string title)
            {
                _alert.Title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                _alert.Message = message;
                return this;
            }

            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
            {
                _alert.Items = items;
                _alert.ItemsHandler = handler;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _alert.SetButton(DialogButtonType.Positive, text, handler);
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _alert.SetButton(DialogButtonType.Negative, text, handler);
                return this;
            }

            public AlertDialog Create() => new AlertDialog(_context, _alert);

            public AlertDialog Show()
            {
                AlertDialog dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }
}

namespace Android.Support.Design.Widget
{
    public sealed class Snackbar : Java.Lang.Object
    {
        public const int LengthLong = 0;

        readonly View _view;
        Action<View> _action;

        Snackbar(View view, string text, int duration)
        {
            _view = view;
            Text = text;
            Duration = duration;
        }

        public string Text { get; }

        public int Duration { get; }

        public string ActionText { get; private set; }

        public static Snackbar Make(View view, string text, int duration) => new Snackbar(view, text, duration);

        /// <summary>
        /// Text and action are stored as given, even when the action is null. The design library
        /// instead hides the action button when the text is empty or the listener is null.
        /// </summary>
        public Snackbar SetAction(string text, Action<View> action)
        {
            ActionText = text;
            _action = action;
            return this;
        }

        public void Show() => Host.Shown(this);

        /// <summary>Presses the snackbar's action button, on the UI thread.</summary>
        public void ClickAction() => Host.Run(() => _action?.Invoke(_view));

        public override string ToString() => Text + (ActionText == null ? "" : $" [{ActionText}]");
    }
}
