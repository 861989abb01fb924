// Stand-in for Android.Widget's layouts and plain widgets: linear, frame, relative, table and radio-group layouts, scroll
// views, the view flipper (its animations end at once), image views and buttons, progress bars and toasts (printed).
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public Orientation Orientation { get; set; }

        internal override ViewGroup.LayoutParams GenerateLayoutParams(int width, int height) => new LayoutParams(width, height);

        internal override ViewGroup.LayoutParams GenerateDefaultLayoutParams()
        {
            return GenerateLayoutParams(Orientation == Orientation.Vertical ? ViewGroup.LayoutParams.MatchParent : ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public GravityFlags Gravity { get; set; }

            public float Weight { get; set; }
        }
    }

    public class RadioGroup : LinearLayout
    {
        bool _protect;

        public RadioGroup(Context context) : base(context)
        {
        }

        public int CheckedRadioButtonId { get; private set; } = -1;

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public void Check(int id)
        {
            if (id != -1 && id == CheckedRadioButtonId)
            {
                return;
            }
            SetChecked(CheckedRadioButtonId, false);
            SetChecked(id, true);
            SetCheckedId(id);
        }

        internal void ChildChecked(CompoundButton button)
        {
            if (!_protect && button is RadioButton && button.Checked)
            {
                SetChecked(CheckedRadioButtonId, false);
                SetCheckedId(button.Id);
            }
        }

        internal override void Added(View child)
        {
            if (child is RadioButton button && button.Checked)
            {
                SetChecked(CheckedRadioButtonId, false);
                SetCheckedId(button.Id);
            }
        }

        void SetChecked(int id, bool value)
        {
            if (id != -1 && FindViewById(id) is RadioButton button)
            {
                _protect = true;
                button.Checked = value;
                _protect = false;
            }
        }

        void SetCheckedId(int id)
        {
            CheckedRadioButtonId = id;
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(id));
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId)
            {
                CheckedId = checkedId;
            }

            public int CheckedId { get; }
        }
    }

    public class TableLayout : LinearLayout
    {
        public TableLayout(Context context) : base(context)
        {
            Orientation = Orientation.Vertical;
        }
    }

    public class TableRow : LinearLayout
    {
        public TableRow(Context context) : base(context)
        {
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        internal override LayoutParams GenerateDefaultLayoutParams() => GenerateLayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context)
        {
        }

        /// <summary>
        /// The attribute set is ignored here. ScrollView reads layout attributes from it.
        /// </summary>
        public ScrollView(Context context, IAttributeSet attrs) : base(context)
        {
        }

        /// <summary>
        /// Jumps straight to the position, while ScrollView animates the scroll over time.
        /// </summary>
        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
    }

    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context)
        {
        }

        public void SmoothScrollTo(int x, int y)
        {
            Android.App.Host.CheckThread();
            ScrollTo(x, y);
        }
    }

    /// <summary>Shows one child at a time.</summary>
    public class ViewFlipper : FrameLayout
    {
        int _displayed;

        public ViewFlipper(Context context) : base(context)
        {
        }

        public int DisplayedChild
        {
            get => _displayed;
            set => _displayed = ChildCount == 0 ? 0 : value >= ChildCount ? 0 : value < 0 ? ChildCount - 1 : value;
        }

        public void SetInAnimation(Context context, int resourceID)
        {
        }

        public void SetOutAnimation(Context context, int resourceID)
        {
        }
    }

    public class ImageView : View
    {
        Matrix _matrix = new Matrix();

        public ImageView(Context context) : base(context)
        {
        }

        public Drawable Drawable { get; private set; }

        public Matrix ImageMatrix
        {
            get => _matrix;
            set
            {
                _matrix = new Matrix();
                _matrix.Set(value);
            }
        }

        public void SetImageBitmap(Bitmap bm) => Drawable = bm == null ? null : new BitmapDrawable(bm);

        public void SetImageResource(int resId) => Drawable = Context.GetDrawable(resId);

        /// <summary>
        /// The scale type is dropped in this stub. ImageView keeps it and uses it to fit the
        /// drawable into the view's bounds.
        /// </summary>
        public void SetScaleType(ScaleType scaleType)
        {
        }

        internal override int ContentSize(bool horizontal)
        {
            Bitmap bitmap = (Drawable as BitmapDrawable)?.Bitmap;
            return base.ContentSize(horizontal) + (bitmap == null ? 0 : horizontal ? bitmap.Width : bitmap.Height);
        }

        public sealed class ScaleType : Java.Lang.Object
        {
            public static readonly ScaleType CenterInside = new ScaleType();
            public static readonly ScaleType Matrix = new ScaleType();
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
            Clickable = true;
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context)
        {
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class Toast : Java.Lang.Object
    {
        readonly string _text;

        Toast(string text)
        {
            _text = text;
        }

        /// <summary>
        /// The context and duration are ignored. Toast uses the duration to decide how long the
        /// message stays on screen.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show() => Android.App.Host.Shown(this);

        public override string ToString() => _text;
    }
}
