// Stand-in for Android.App's dialogs: a dialog's window holds the views an alert dialog is made of (title, message, item
// list, custom view, and the buttons android:id/button1..3), so the device presses them like any view; shown dialogs are
// recorded and printed by the host.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Dialog : Java.Lang.Object
    {
        public Dialog(Context context)
        {
            Context = context;
            Window = new Window(context);
        }

        public Context Context { get; }

        public Window Window { get; }

        public bool IsShowing { get; private set; }

        /// <summary>The button of an alert dialog: DialogButtonType Positive, Negative or Neutral.</summary>
        public Button GetButton(int whichButton)
        {
            int id = whichButton == (int)DialogButtonType.Positive ? Android.Resource.Id.Button1
                : whichButton == (int)DialogButtonType.Negative ? Android.Resource.Id.Button2 : Android.Resource.Id.Button3;
            return Window.DecorView.FindViewById(id) as Button;
        }

        /// <summary>The list of an alert dialog's items, if any.</summary>
        public ListView ListView => Window.DecorView.FindViewById(Android.Resource.Id.List) as ListView;

        public void Show()
        {
            if (!IsShowing)
            {
                IsShowing = true;
                Window.Attached = true;
                Host.Shown(this);
            }
        }

        public void Dismiss()
        {
            if (IsShowing)
            {
                IsShowing = false;
                Window.Attached = false;
                Host.Dismissed(this);
            }
        }

        /// <summary>What the dialog's owner does when it is cancelled (the back key).</summary>
        internal Action Canceled { get; set; }

        public void Cancel()
        {
            Dismiss();
            Canceled?.Invoke();
        }

        /// <summary>The texts the dialog shows.</summary>
        public override string ToString() => string.Join(" | ", Texts(Window.DecorView));

        static IEnumerable<string> Texts(View view)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                return Enumerable.Empty<string>();
            }
            if (view is TextView text)
            {
                string line = string.Join(" ", text.Text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
                return line.Length == 0 ? Enumerable.Empty<string>() : new[] { line.Length > 120 ? line.Substring(0, 120) + "…" : line };
            }
            return view is ViewGroup group ? group.Children.SelectMany(Texts) : Enumerable.Empty<string>();
        }
    }

    /// <summary>What an alert dialog builder collects, and the views made of it.</summary>
    internal sealed class AlertParams
    {
        readonly Dictionary<DialogButtonType, (string Text, EventHandler<DialogClickEventArgs> Handler)> _buttons = new Dictionary<DialogButtonType, (string, EventHandler<DialogClickEventArgs>)>();

        public string Title { get; set; }

        public string Message { get; set; }

        public View View { get; set; }

        public string[] Items { get; set; }

        public EventHandler<DialogClickEventArgs> ItemsHandler { get; set; }

        public void SetButton(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler) => _buttons[which] = (text, handler);

        public void Build(Dialog dialog)
        {
            Context context = dialog.Context;
            var content = new LinearLayout(context) { Orientation = Orientation.Vertical };
            content.AddView(new TextView(context) { Id = Android.Resource.Id.Title, Text = Title, Visibility = Title == null ? ViewStates.Gone : ViewStates.Visible });
            content.AddView(new TextView(context) { Id = Android.Resource.Id.Message, Text = Message, Visibility = Message == null ? ViewStates.Gone : ViewStates.Visible });
            if (Items != null)
            {
                var list = new ListView(context) { Id = Android.Resource.Id.List };
                list.Adapter = new ArrayAdapter<string>(context, Android.Resource.Layout.SimpleListItem1, Items);
                list.ItemClick += (sender, e) =>
                {
                    ItemsHandler?.Invoke(dialog, new DialogClickEventArgs(e.Position));
                    dialog.Dismiss();
                };
                content.AddView(list);
            }
            if (View != null)
            {
                var custom = new FrameLayout(context) { Id = Android.Resource.Id.Custom };
                custom.AddView(View);
                content.AddView(custom);
            }
            var buttons = new LinearLayout(context) { Orientation = Orientation.Horizontal };
            foreach (DialogButtonType which in new[] { DialogButtonType.Neutral, DialogButtonType.Negative, DialogButtonType.Positive })
            {
                var button = new Button(context) { Id = Android.Resource.Id.Button1 - 1 - (int)which, LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent) };
                if (_buttons.TryGetValue(which, out var definition))
                {
                    button.Text = definition.Text;
                    button.Click += (sender, e) =>
                    {
                        definition.Handler?.Invoke(dialog, new DialogClickEventArgs((int)which));
                        dialog.Dismiss();
                    };
                }
                else
                {
                    button.Visibility = ViewStates.Gone;
                }
                buttons.AddView(button);
            }
            content.AddView(buttons);
            ((ViewGroup)dialog.Window.DecorView).AddView(content);
        }
    }

    public class AlertDialog : Dialog
    {
        internal AlertDialog(Context context, AlertParams alert) : base(context)
        {
            // The views are built as soon as the dialog is constructed, so GetButton and ListView
            // find them before Show. In Android, an alert dialog's buttons and list are null until
            // the dialog has been created.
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

            public Builder SetView(View view)
            {
                _alert.View = view;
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
