// Stand-in for Android.Widget's text views and buttons, and Android.Text: text with its watchers, input filters and selection,
// editor actions, links from HTML (a tap on a link view starts a VIEW intent), buttons, check and radio buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Java.Lang;

namespace Android.Widget
{
    public class TextView : View
    {
        string _text = string.Empty;
        ICharSequence _formatted;
        float _textSize;
        IMovementMethod _movementMethod;
        IOnEditorActionListener _editorListener;
        IInputFilter[] _filters = new IInputFilter[0];

        public TextView(Context context) : base(context)
        {
            _textSize = TypedValue.ApplyDimension(ComplexUnitType.Sp, 14f, Resources.Instance.DisplayMetrics);
        }

        public string Text
        {
            get => _text;
            set => SetTextCore(value, null);
        }

        public ICharSequence TextFormatted
        {
            get => _formatted ?? new Java.Lang.String(_text);
            set => SetTextCore(value?.ToString(), value);
        }

        public string Hint { get; set; }

        /// <summary>In pixels; set in scaled pixels.</summary>
        public float TextSize
        {
            get => _textSize;
            set => SetTextSize(ComplexUnitType.Sp, value);
        }

        public Color TextColor { get; private set; } = Color.Black;

        public bool AllCaps { get; private set; }

        public ImeAction ImeOptions { get; set; }

        public int SelectionStart { get; private set; }

        public int SelectionEnd { get; private set; }

        public bool HasSelection => SelectionStart != SelectionEnd;

        public IMovementMethod MovementMethod
        {
            get => _movementMethod;
            // Android also makes the view focusable and long-clickable when a movement method is
            // set, and clears all three for null; this stub only sets Clickable and never clears
            // it.
            set
            {
                _movementMethod = value;
                Clickable = value != null || Clickable;
            }
        }

        public event EventHandler<EditorActionEventArgs> EditorAction;

        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        /// <summary>
        /// The buffer type is ignored here, while Android uses it to decide whether the text
        /// becomes editable or spannable.
        /// </summary>
        public void SetText(string text, BufferType type)
        {
            SetTextCore(text, null);
        }

        void SetTextCore(string text, ICharSequence formatted)
        {
            text = text ?? string.Empty;
            foreach (IInputFilter filter in _filters)
            {
                text = filter.FilterFormatted(new Java.Lang.String(text), 0, text.Length, new SpannedString(string.Empty), 0, 0)?.ToString() ?? text;
            }
            Change(0, _text.Length, text);
            _formatted = formatted?.ToString() == text ? formatted : null;
        }

        /// <summary>Typing: replaces start..end with the text the filters let through, and moves the cursor after it.</summary>
        internal void Replace(int start, int end, string source)
        {
            foreach (IInputFilter filter in _filters)
            {
                source = filter.FilterFormatted(new Java.Lang.String(source), 0, source.Length, new SpannedString(_text), start, end)?.ToString() ?? source;
            }
            if (source.Length > 0 || start != end)
            {
                Change(start, end, source);
                _formatted = null;
            }
        }

        void Change(int start, int end, string source)
        {
            string old = _text;
            BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(old, start, end - start, source.Length));
            _text = old.Substring(0, start) + source + old.Substring(end);
            SelectionStart = SelectionEnd = start + source.Length;
            TextChanged?.Invoke(this, new TextChangedEventArgs(_text, start, end - start, source.Length));
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(new SpannedString(_text)));
        }

        /// <summary>
        /// Out-of-range positions are clamped here, unlike Android, where a selection beyond the
        /// text length throws IndexOutOfBoundsException.
        /// </summary>
        internal void Select(int start, int stop)
        {
            SelectionStart = Math.Max(0, Math.Min(start, _text.Length));
            SelectionEnd = Math.Max(0, Math.Min(stop, _text.Length));
        }

        public void SetFilters(IInputFilter[] filters) => _filters = filters ?? new IInputFilter[0];

        public void SetTextColor(Color color) => TextColor = color;

        public void SetTextSize(ComplexUnitType unit, float size) => _textSize = TypedValue.ApplyDimension(unit, size, Resources.Instance.DisplayMetrics);

        /// <summary>
        /// Empty: the typeface and style are dropped, while Android applies them to the drawn text.
        /// </summary>
        public void SetTypeface(Typeface tf, TypefaceStyle style)
        {
        }

        public void SetAllCaps(bool allCaps) => AllCaps = allCaps;

        public void SetOnEditorActionListener(IOnEditorActionListener listener) => _editorListener = listener;

        /// <summary>What the keyboard's action key does.</summary>
        public void OnEditorAction(ImeAction actionCode)
        {
            // When no listener handles the action, Android itself moves focus on Next and hides
            // the keyboard on Done; this stub does neither and only raises EditorAction.
            if (_editorListener != null && _editorListener.OnEditorAction(this, actionCode, null))
            {
                return;
            }
            EditorAction?.Invoke(this, new EditorActionEventArgs(true, actionCode, null));
        }

        internal override int ContentSize(bool horizontal)
        {
            string[] lines = _text.Split('\n');
            int size = horizontal ? (int)(lines.Max(l => l.Length) * _textSize * 0.5f) : (int)(lines.Length * _textSize * 1.2f);
            return base.ContentSize(horizontal) + size;
        }

        internal override bool OnTouchEvent(MotionEvent e)
        {
            bool handled = base.OnTouchEvent(e);
            // A tap ending anywhere on the view opens the first link, whereas Android's
            // LinkMovementMethod opens the link under the touch point.
            if (Enabled && e.Action == MotionEventActions.Up && _movementMethod is LinkMovementMethod && _formatted is SpannedString spanned && spanned.Urls.Count > 0)
            {
                Context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(spanned.Urls[0])));
            }
            return handled;
        }

        public sealed class BufferType : Java.Lang.Object
        {
            public static readonly BufferType Normal = new BufferType();
        }

        public interface IOnEditorActionListener : Android.Runtime.IJavaObject
        {
            bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e);
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e)
            {
                Handled = handled;
                ActionId = actionId;
                Event = e;
            }

            public bool Handled { get; set; }

            public ImeAction ActionId { get; }

            public KeyEvent Event { get; }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
            Clickable = true;
            Focusable = true;
            FocusableInTouchMode = true;
        }

        public void SelectAll() => Select(0, Text.Length);

        public void SetSelection(int index) => Select(index, index);

        public void SetSelection(int start, int stop) => Select(start, stop);
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
            Clickable = true;
        }
    }

    public abstract class CompoundButton : Button
    {
        bool _checked;

        protected CompoundButton(Context context) : base(context)
        {
        }

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked != value)
                {
                    _checked = value;
                    CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                    (Parent as RadioGroup)?.ChildChecked(this);
                }
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public virtual void Toggle() => Checked = !Checked;

        public override bool PerformClick()
        {
            Toggle();
            return base.PerformClick();
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context)
        {
        }

        public override void Toggle()
        {
            if (!Checked)
            {
                Checked = true;
            }
        }
    }
}

namespace Android.Text
{
    using Java.Lang;

    public interface ISpanned : ICharSequence
    {
    }

    public interface IEditable : ICharSequence
    {
    }

    /// <summary>Text with the targets of its links.</summary>
    public sealed class SpannedString : Java.Lang.Object, ISpanned, IEditable
    {
        readonly string _text;

        internal SpannedString(string text, IReadOnlyList<string> urls = null)
        {
            _text = text;
            Urls = urls ?? new string[0];
        }

        internal IReadOnlyList<string> Urls { get; }

        public override string ToString() => _text;

        /// <summary>Plain text of simple HTML: tags dropped, entities decoded, &lt;br&gt; as a new line, the href of each link kept.</summary>
        internal static SpannedString FromHtml(string html)
        {
            // Only line breaks and link targets survive here; Android's Html.fromHtml also turns
            // paragraphs and block tags into line breaks and keeps styling spans.
            List<string> urls = Regex.Matches(html, "<a\\s[^>]*href=\"([^\"]*)\"", RegexOptions.IgnoreCase).Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToList();
            string text = Regex.Replace(Regex.Replace(html, "<br\\s*/?>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", string.Empty);
            return new SpannedString(WebUtility.HtmlDecode(text), urls);
        }
    }

    public interface IInputFilter : Android.Runtime.IJavaObject
    {
        ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int beforeCount, int afterCount)
        {
            Text = text;
            Start = start;
            BeforeCount = beforeCount;
            AfterCount = afterCount;
        }

        public IEnumerable<char> Text { get; }

        public int Start { get; }

        public int BeforeCount { get; }

        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable)
        {
            Editable = editable;
        }

        public IEditable Editable { get; }
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod : Android.Runtime.IJavaObject
    {
    }

    public sealed class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public static IMovementMethod Instance { get; } = new LinkMovementMethod();
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        ImeNull = 0,
        Unspecified = 0,
        None = 1,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6,
    }

    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2,
    }

    /// <summary>The keyboard: it accepts text while an edit text of the current activity has focus.</summary>
    public sealed class InputMethodManager : Java.Lang.Object
    {
        public bool IsAcceptingText => Android.App.Host.CurrentActivity?.Window.DecorView.FocusedInWindow is Android.Widget.EditText;

        /// <summary>
        /// Nothing is hidden here, and IsAcceptingText keeps following focus; the result only tells
        /// whether a token was passed, while Android hides the keyboard.
        /// </summary>
        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags) => windowToken != null;
    }
}
