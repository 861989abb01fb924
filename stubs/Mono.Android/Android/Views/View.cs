// Stand-in for Android.Views.View and ViewGroup: views keep their state (id, tag, visibility, enabled, focus, padding, scroll,
// background, layout params, parent and children) and raise their events. Sizes are plain: a set size, the parent's size for
// match_parent (the screen at the root), the content's size for wrap_content (text lines, bitmaps, children).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Widget;

namespace Android.Views
{
    public interface IViewParent : Android.Runtime.IJavaObject
    {
    }

    public class View : Java.Lang.Object
    {
        EventHandler _click;
        IOnTouchListener _touchListener;
        View _focusedInWindow;
        bool _layoutChanged;

        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public int Id { get; set; } = -1;

        public Java.Lang.Object Tag { get; set; }

        ViewStates _visibility;

        /// <summary>A view that stops being visible takes the focus away from the focused view inside it, as on a phone.</summary>
        public ViewStates Visibility
        {
            get => _visibility;
            set
            {
                _visibility = value;
                for (View view = value == ViewStates.Visible ? null : RootView._focusedInWindow; view != null; view = view.Parent as View)
                {
                    if (view == this)
                    {
                        RootView._focusedInWindow.ClearFocus();
                        break;
                    }
                }
            }
        }

        public bool Enabled { get; set; } = true;

        public bool Clickable { get; set; }

        public bool LongClickable { get; set; }

        public bool Focusable { get; set; }

        public bool FocusableInTouchMode { get; set; }

        public bool IsFocused { get; private set; }

        public float ScaleX { get; set; } = 1f;

        public float ScaleY { get; set; } = 1f;

        public TextAlignment TextAlignment { get; set; }

        public Drawable Background { get; set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public IViewParent Parent { get; internal set; }

        public int PaddingLeft { get; private set; }

        public int PaddingTop { get; private set; }

        public int PaddingRight { get; private set; }

        public int PaddingBottom { get; private set; }

        public int ScrollX { get; private set; }

        public int ScrollY { get; private set; }

        /// <summary>The window whose root this view is (an activity's or a dialog's decor view).</summary>
        internal Window RootWindow { get; set; }

        public View RootView
        {
            get
            {
                View view = this;
                while (view.Parent is View parent)
                {
                    view = parent;
                }
                return view;
            }
        }

        public bool IsAttachedToWindow => RootView.RootWindow?.Attached == true;

        public IBinder WindowToken => IsAttachedToWindow ? RootView.RootWindow : null;

        /// <summary>Visible, with every ancestor visible, in a window on screen.</summary>
        public bool IsShown
        {
            get
            {
                for (View view = this; view != null; view = view.Parent as View)
                {
                    if (view.Visibility != ViewStates.Visible)
                    {
                        return false;
                    }
                }
                return IsAttachedToWindow;
            }
        }

        /// <summary>The focused view of this view's window, if any.</summary>
        internal View FocusedInWindow => RootView._focusedInWindow;

        public event EventHandler Click
        {
            add
            {
                _click += value;
                Clickable = true;
            }
            remove
            {
                _click -= value;
            }
        }

        public event EventHandler<TouchEventArgs> Touch;

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public event EventHandler<LayoutChangeEventArgs> LayoutChange;

        public event EventHandler<ScrollChangeEventArgs> ScrollChange;

        public virtual bool PerformClick()
        {
            if (_click == null)
            {
                return false;
            }
            _click(this, EventArgs.Empty);
            return true;
        }

        public void SetOnTouchListener(IOnTouchListener listener) => _touchListener = listener;

        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public View FindViewById(int id) => Find(id);

        public T FindViewById<T>(int id) where T : View => (T)Find(id);

        internal virtual View Find(int id) => Id == id ? this : null;

        public bool Post(Action action)
        {
            Host.Post(action);
            return true;
        }

        public bool Post(Java.Lang.IRunnable action) => Post(action.Run);

        public bool RequestFocus()
        {
            if (!Focusable || !Enabled || Visibility != ViewStates.Visible)
            {
                return false;
            }
            if (!IsFocused)
            {
                View root = RootView;
                root._focusedInWindow?.LoseFocus();
                root._focusedInWindow = this;
                IsFocused = true;
                FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
            }
            return true;
        }

        public void ClearFocus()
        {
            if (IsFocused)
            {
                LoseFocus();
            }
        }

        void LoseFocus()
        {
            IsFocused = false;
            View root = RootView;
            if (root._focusedInWindow == this)
            {
                root._focusedInWindow = null;
            }
            FocusChange?.Invoke(this, new FocusChangeEventArgs(false));
        }

        public void ScrollTo(int x, int y)
        {
            int oldX = ScrollX;
            int oldY = ScrollY;
            if (oldX != x || oldY != y)
            {
                ScrollX = x;
                ScrollY = y;
                RaiseScrollChange(x, y, oldX, oldY);
            }
        }

        internal void RaiseScrollChange(int x, int y, int oldX, int oldY) => ScrollChange?.Invoke(this, new ScrollChangeEventArgs(this, x, y, oldX, oldY));

        public bool CanScrollVertically(int direction) => direction < 0 ? ScrollY > 0 : ScrollY + Height < ContentSize(false);

        // Geometry

        static Android.Util.DisplayMetrics Metrics => Resources.Instance.DisplayMetrics;

        /// <summary>
        /// The width is worked out on each read from the layout params, parents and content, so it
        /// has a value before any layout. On Android the width stays 0 until a layout pass has
        /// placed the view.
        /// </summary>
        public int Width => Size(true);

        public int Height => Size(false);

        public int MeasuredWidth { get; private set; }

        public int MeasuredHeight { get; private set; }

        /// <summary>
        /// Both measure specs are ignored here, whereas Android's measure honours their mode and
        /// size limits.
        /// </summary>
        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            MeasuredWidth = Measured(true);
            MeasuredHeight = Measured(false);
        }

        public int Left
        {
            get
            {
                if (!(Parent is ViewGroup parent))
                {
                    return 0;
                }
                int left = parent.PaddingLeft + Margin(this, true, false);
                // Only a horizontal LinearLayout places children side by side here. Gravity,
                // weights and the rules of other layouts are not applied the way Android's layout
                // pass applies them.
                if (parent is LinearLayout linear && linear.Orientation == Orientation.Horizontal)
                {
                    foreach (View sibling in parent.Children.TakeWhile(c => c != this).Where(c => c.Visibility != ViewStates.Gone))
                    {
                        left += Margin(sibling, true, false) + sibling.Width + Margin(sibling, true, true);
                    }
                }
                return left;
            }
        }

        public int Right => Left + Width;

        int Spec(bool horizontal)
        {
            return LayoutParameters == null ? ViewGroup.LayoutParams.MatchParent : horizontal ? LayoutParameters.Width : LayoutParameters.Height;
        }

        int Size(bool horizontal)
        {
            int spec = Spec(horizontal);
            if (spec >= 0)
            {
                return spec;
            }
            if (spec == ViewGroup.LayoutParams.WrapContent)
            {
                return ContentSize(horizontal);
            }
            if (!(Parent is View parent))
            {
                return horizontal ? Metrics.WidthPixels : Metrics.HeightPixels;
            }
            int padding = horizontal ? parent.PaddingLeft + parent.PaddingRight : parent.PaddingTop + parent.PaddingBottom;
            return Math.Max(0, parent.Size(horizontal) - padding - Margin(this, horizontal, false) - Margin(this, horizontal, true));
        }

        /// <summary>The size a parent that wraps its content counts for this view.</summary>
        internal int Measured(bool horizontal)
        {
            int spec = Spec(horizontal);
            return spec >= 0 ? spec : ContentSize(horizontal);
        }

        internal static int Margin(View view, bool horizontal, bool end)
        {
            if (!(view.LayoutParameters is ViewGroup.MarginLayoutParams margins))
            {
                return 0;
            }
            return horizontal ? (end ? margins.RightMargin : margins.LeftMargin) : (end ? margins.BottomMargin : margins.TopMargin);
        }

        internal virtual int ContentSize(bool horizontal) => horizontal ? PaddingLeft + PaddingRight : PaddingTop + PaddingBottom;

        // Touches, as the device gives them

        internal bool HandleTouch(MotionEvent e)
        {
            if (Enabled && _touchListener != null && _touchListener.OnTouch(this, e))
            {
                return true;
            }
            if (Enabled && Touch != null)
            {
                var args = new TouchEventArgs(true, e);
                Touch(this, args);
                if (args.Handled)
                {
                    return true;
                }
            }
            return OnTouchEvent(e);
        }

        internal virtual bool OnTouchEvent(MotionEvent e)
        {
            bool clickable = Clickable || LongClickable;
            // An Up alone is enough to click here. On Android a click needs a Down on the view
            // first, with the finger staying inside it, and a long press gives a long click
            // instead.
            if (Enabled && clickable && e.Action == MotionEventActions.Up)
            {
                if (FocusableInTouchMode && !IsFocused)
                {
                    RequestFocus();
                }
                else
                {
                    PerformClick();
                }
            }
            return clickable;
        }

        // Layout pass: run by the UI thread when its queue is empty, for every view that is not gone

        internal void RequestLayoutChange() => _layoutChanged = true;

        internal virtual void OnLayoutPass()
        {
            if (_layoutChanged)
            {
                // This is raised only after RequestLayoutChange, which AddView and RemoveView call
                // on the group. Android raises it whenever a layout pass changes the view's
                // bounds.
                _layoutChanged = false;
                LayoutChange?.Invoke(this, new LayoutChangeEventArgs());
            }
        }

        public interface IOnTouchListener : Android.Runtime.IJavaObject
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }

            public MotionEvent Event { get; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus)
            {
                HasFocus = hasFocus;
            }

            public bool HasFocus { get; }
        }

        /// <summary>
        /// These arguments carry no coordinates here. Android's give the new and old left, top,
        /// right and bottom.
        /// </summary>
        public class LayoutChangeEventArgs : EventArgs
        {
        }

        public class ScrollChangeEventArgs : EventArgs
        {
            public ScrollChangeEventArgs(View v, int scrollX, int scrollY, int oldScrollX, int oldScrollY)
            {
                V = v;
                ScrollX = scrollX;
                ScrollY = scrollY;
                OldScrollX = oldScrollX;
                OldScrollY = oldScrollY;
            }

            public View V { get; }

            public int ScrollX { get; }

            public int ScrollY { get; }

            public int OldScrollX { get; }

            public int OldScrollY { get; }
        }
    }

    public class ViewGroup : View, IViewParent
    {
        readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public int ChildCount => _children.Count;

        internal View[] Children => _children.ToArray();

        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        public int IndexOfChild(View child) => _children.IndexOf(child);

        public void AddView(View child) => AddView(child, -1);

        public void AddView(View child, int index)
        {
            if (child.Parent != null)
            {
                // Android throws Java.Lang.IllegalStateException with this message.
                throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            }
            child.LayoutParameters = child.LayoutParameters ?? GenerateDefaultLayoutParams();
            _children.Insert(index < 0 ? _children.Count : index, child);
            child.Parent = this;
            RequestLayoutChange();
            Added(child);
        }

        internal virtual void Added(View child)
        {
        }

        public void RemoveView(View view)
        {
            if (_children.Remove(view))
            {
                view.ClearFocus();
                view.Parent = null;
                RequestLayoutChange();
            }
        }

        public void RemoveAllViews()
        {
            foreach (View child in Children)
            {
                RemoveView(child);
            }
        }

        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

        /// <summary>The layout params this group gives a child inflated into it.</summary>
        internal virtual LayoutParams GenerateLayoutParams(int width, int height) => new MarginLayoutParams(width, height);

        /// <summary>The layout params this group gives a child added without any.</summary>
        internal virtual LayoutParams GenerateDefaultLayoutParams() => GenerateLayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        internal override View Find(int id)
        {
            return base.Find(id) ?? _children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
        }

        internal override int ContentSize(bool horizontal)
        {
            bool along = this is LinearLayout linear && linear.Orientation == (horizontal ? Orientation.Horizontal : Orientation.Vertical);
            IEnumerable<int> sizes = _children.Where(c => c.Visibility != ViewStates.Gone)
                .Select(c => Margin(c, horizontal, false) + c.Measured(horizontal) + Margin(c, horizontal, true));
            return base.ContentSize(horizontal) + (along ? sizes.Sum() : sizes.DefaultIfEmpty().Max());
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public int LeftMargin { get; set; }

            public int TopMargin { get; set; }

            public int RightMargin { get; set; }

            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    [Flags]
    public enum GravityFlags
    {
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Center = 17,
        Top = 48,
        Bottom = 80,
    }

    public enum TextAlignment
    {
        Inherit = 0,
        Gravity = 1,
        TextStart = 2,
        TextEnd = 3,
        Center = 4,
    }

    public enum FocusSearchDirection
    {
        Backward = 1,
        Forward = 2,
        Left = 17,
        Up = 33,
        Right = 66,
        Down = 130,
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        PointerDown = 5,
        PointerUp = 6,
        Mask = 255,
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        readonly float[] _x;
        readonly float[] _y;

        MotionEvent(MotionEventActions action, float[] x, float[] y)
        {
            Action = action;
            _x = x;
            _y = y;
        }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
        {
            // Down time, event time and meta state are dropped here. Android keeps them for the
            // event's DownTime, EventTime and MetaState.
            return new MotionEvent(action, new[] { x }, new[] { y });
        }

        public MotionEventActions Action { get; }

        /// <summary>
        /// This is the same value as GetX here. On Android the raw coordinate is on the screen,
        /// while GetX is relative to the view receiving the event.
        /// </summary>
        public float RawX => _x[0];

        public float RawY => _y[0];

        public float GetX() => _x[0];

        public float GetY() => _y[0];

        /// <summary>
        /// Android throws an IllegalArgumentException for a bad index. Here a negative index gives
        /// an IndexOutOfRangeException from the array instead.
        /// </summary>
        public float GetX(int pointerIndex) => pointerIndex < _x.Length ? _x[pointerIndex] : throw new ArgumentOutOfRangeException(nameof(pointerIndex), "pointerIndex out of range");

        public float GetY(int pointerIndex) => pointerIndex < _y.Length ? _y[pointerIndex] : throw new ArgumentOutOfRangeException(nameof(pointerIndex), "pointerIndex out of range");
    }

    public sealed class KeyEvent : Java.Lang.Object
    {
    }

    public enum SoftInput
    {
        StateUnspecified = 0,
        StateHidden = 2,
        StateVisible = 4,
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent)
        {
        }

        public GravityFlags Gravity { get; set; }
    }

    /// <summary>An activity's or a dialog's window; its decor view is the root of the window's views.</summary>
    public sealed class Window : Java.Lang.Object, IBinder
    {
        internal Window(Context context)
        {
            // Here the decor view itself carries the content id. On Android, android.R.id.content
            // names a frame inside the decor view that holds the activity's layout.
            DecorView = new FrameLayout(context) { Id = Android.Resource.Id.Content, RootWindow = this };
        }

        public View DecorView { get; }

        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();

        public SoftInput SoftInputMode { get; private set; }

        internal bool Attached { get; set; }

        public void SetBackgroundDrawable(Drawable drawable) => DecorView.Background = drawable;

        public void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;
    }
}
