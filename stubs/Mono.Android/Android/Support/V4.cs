// Stand-in for Android.Support.V4 (App, Content, Text, View): fragments and their manager (a committed transaction runs the
// fragments' OnCreate/OnCreateView/OnDestroyView/OnHiddenChanged; the back stack reverses transactions), permission checks
// (always granted here), HTML text, and the view pager with its page adapter.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Text;

namespace Android.Support.V4.App
{
    using View = global::Android.Views.View;
    using ViewGroup = global::Android.Views.ViewGroup;
    using ViewStates = global::Android.Views.ViewStates;
    using LayoutInflater = global::Android.Views.LayoutInflater;

    public class FragmentActivity : Activity
    {
        public FragmentActivity()
        {
            SupportFragmentManager = new FragmentManager(this);
        }

        public FragmentManager SupportFragmentManager { get; }

        /// <summary>Pops the back stack, else finishes.</summary>
        public override void OnBackPressed()
        {
            if (!SupportFragmentManager.PopBackStackImmediate())
            {
                base.OnBackPressed();
            }
        }
    }

    public class Fragment : Java.Lang.Object
    {
        internal bool Created;

        public FragmentActivity Activity { get; internal set; }

        public Context Context => Activity;

        public Resources Resources => Resources.Instance;

        public View View { get; internal set; }

        public FragmentManager FragmentManager { get; internal set; }

        /// <summary>The id of the container the fragment was added to.</summary>
        public int Id { get; internal set; }

        public string Tag { get; internal set; }

        public bool IsAdded { get; internal set; }

        public bool IsHidden { get; internal set; }

        public bool IsVisible => IsAdded && !IsHidden && View != null && View.IsAttachedToWindow && View.Visibility == ViewStates.Visible;

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnHiddenChanged(bool hidden)
        {
        }

        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
        }

        public void StartActivity(Intent intent) => Activity.StartActivity(intent);

        /// <summary>Starts the activity; the contacts app's pick answers through OnActivityResult.</summary>
        public void StartActivityForResult(Intent intent, int requestCode)
        {
            Activity.StartActivityForResult(intent, requestCode);
            Android.Provider.ContactsApp.Pick(Activity, intent, (result, data) => OnActivityResult(requestCode, (int)result, data));
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly FragmentActivity _activity;
        readonly List<Fragment> _added = new List<Fragment>();
        readonly List<FragmentTransaction> _pending = new List<FragmentTransaction>();
        readonly List<FragmentTransaction> _backStack = new List<FragmentTransaction>();

        internal FragmentManager(FragmentActivity activity)
        {
            _activity = activity;
        }

        public IList<Fragment> Fragments => _added.ToList();

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        /// <summary>Runs the committed transactions now.</summary>
        public bool ExecutePendingTransactions()
        {
            bool any = _pending.Count > 0;
            while (_pending.Count > 0)
            {
                FragmentTransaction transaction = _pending[0];
                _pending.RemoveAt(0);
                transaction.Run(false);
            }
            return any;
        }

        /// <summary>Reverses the last transaction added to the back stack. False when the stack is empty.</summary>
        public bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            if (_backStack.Count == 0)
            {
                return false;
            }
            FragmentTransaction transaction = _backStack[_backStack.Count - 1];
            _backStack.RemoveAt(_backStack.Count - 1);
            transaction.Run(true);
            return true;
        }

        /// <summary>
        /// Returns the back stack size whether or not AddToBackStack was called, and takes the same
        /// transaction again if it is committed twice. The support library returns a negative
        /// number for a transaction that is not on the back stack, and it throws on a second
        /// commit.
        /// </summary>
        internal int Commit(FragmentTransaction transaction)
        {
            _pending.Add(transaction);
            Host.Post(() => ExecutePendingTransactions());
            return _backStack.Count;
        }

        internal void AddToBackStack(FragmentTransaction transaction) => _backStack.Add(transaction);

        internal IEnumerable<Fragment> In(int containerViewId) => _added.Where(f => f.Id == containerViewId).ToList();

        internal void Add(Fragment fragment, int containerViewId, string tag)
        {
            if (fragment.IsAdded)
            {
                throw new InvalidOperationException("Fragment already added: " + fragment);
            }
            var container = _activity.FindViewById(containerViewId) as ViewGroup
                ?? throw new ArgumentException($"No view found for id 0x{containerViewId:x} for fragment {fragment}");
            fragment.Activity = _activity;
            fragment.FragmentManager = this;
            fragment.Id = containerViewId;
            fragment.Tag = tag ?? fragment.Tag;
            fragment.IsAdded = true;
            _added.Add(fragment);
            if (!fragment.Created)
            {
                fragment.Created = true;
                // OnCreate always gets a null bundle, and so does OnCreateView below, so saved
                // state is never restored in this stub. The support library hands back the saved
                // bundle when a fragment is recreated.
                fragment.OnCreate(null);
            }
            fragment.View = fragment.OnCreateView(_activity.LayoutInflater, container, null);
            if (fragment.View != null)
            {
                fragment.View.Visibility = fragment.IsHidden ? ViewStates.Gone : fragment.View.Visibility;
                container.AddView(fragment.View);
            }
        }

        internal void Remove(Fragment fragment)
        {
            if (fragment.IsAdded)
            {
                _added.Remove(fragment);
                fragment.IsAdded = false;
                (fragment.View?.Parent as ViewGroup)?.RemoveView(fragment.View);
                // Only OnDestroyView runs here, and Created stays set, so re-adding the fragment
                // skips OnCreate. In the support library, a fragment removed without the back
                // stack is also destroyed and detached, and it is created again if re-added.
                fragment.OnDestroyView();
                fragment.View = null;
            }
        }

        internal void SetHidden(Fragment fragment, bool hidden)
        {
            if (fragment.IsHidden != hidden)
            {
                fragment.IsHidden = hidden;
                if (fragment.View != null)
                {
                    fragment.View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
                }
                fragment.OnHiddenChanged(hidden);
            }
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager _manager;
        readonly List<Op> _ops = new List<Op>();
        bool _addToBackStack;

        internal FragmentTransaction(FragmentManager manager)
        {
            _manager = manager;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Add(containerViewId, fragment, null);

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => With(new Op(Kind.Add, fragment, containerViewId, tag));

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => With(new Op(Kind.Replace, fragment, containerViewId, tag));

        public FragmentTransaction Remove(Fragment fragment) => With(new Op(Kind.Remove, fragment, 0, null));

        public FragmentTransaction Show(Fragment fragment) => With(new Op(Kind.Show, fragment, 0, null));

        public FragmentTransaction Hide(Fragment fragment) => With(new Op(Kind.Hide, fragment, 0, null));

        public FragmentTransaction AddToBackStack(string name)
        {
            _addToBackStack = true;
            return this;
        }

        /// <summary>Runs on the UI thread after the current work, or at ExecutePendingTransactions.</summary>
        public int Commit() => _manager.Commit(this);

        /// <summary>
        /// Runs at once and still pushes the transaction onto the back stack when AddToBackStack
        /// was called. The support library's CommitNow throws in that case, because such
        /// transactions may not go on the back stack.
        /// </summary>
        public void CommitNow() => Run(false);

        FragmentTransaction With(Op op)
        {
            _ops.Add(op);
            return this;
        }

        internal void Run(bool reverse)
        {
            foreach (Op op in reverse ? Enumerable.Reverse(_ops) : _ops)
            {
                switch (op.Kind)
                {
                    case Kind.Add when !reverse:
                    case Kind.Remove when reverse:
                        _manager.Add(op.Fragment, op.Container, op.Tag);
                        break;
                    case Kind.Add:
                    case Kind.Remove:
                        op.Container = op.Fragment.Id;
                        op.Tag = op.Fragment.Tag;
                        _manager.Remove(op.Fragment);
                        break;
                    case Kind.Show:
                    case Kind.Hide:
                        _manager.SetHidden(op.Fragment, op.Kind == Kind.Hide ^ reverse);
                        break;
                    case Kind.Replace when !reverse:
                        op.Replaced = _manager.In(op.Container).Where(f => f != op.Fragment).ToList();
                        op.Replaced.ForEach(_manager.Remove);
                        _manager.Add(op.Fragment, op.Container, op.Tag);
                        break;
                    case Kind.Replace:
                        _manager.Remove(op.Fragment);
                        op.Replaced.ForEach(f => _manager.Add(f, op.Container, f.Tag));
                        break;
                }
            }
            if (_addToBackStack && !reverse)
            {
                _manager.AddToBackStack(this);
            }
        }

        enum Kind
        {
            Add,
            Remove,
            Replace,
            Show,
            Hide,
        }

        sealed class Op
        {
            public Op(Kind kind, Fragment fragment, int container, string tag)
            {
                Kind = kind;
                Fragment = fragment;
                Container = container;
                Tag = tag;
            }

            public Kind Kind { get; }

            public Fragment Fragment { get; }

            public int Container { get; set; }

            public string Tag { get; set; }

            public List<Fragment> Replaced { get; set; }
        }
    }

    public class ActivityCompat : Android.Support.V4.Content.ContextCompat
    {
        /// <summary>Every permission is granted here: prints the request and answers it at once.</summary>
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            Host.Print("[permission] " + string.Join(", ", permissions) + " granted");
            activity.OnRequestPermissionsResult(requestCode, permissions, permissions.Select(p => Permission.Granted).ToArray());
        }
    }
}

namespace Android.Support.V4.Content
{
    using Android.Graphics.Drawables;

    public class ContextCompat : Java.Lang.Object
    {
        public static Drawable GetDrawable(Context context, int id) => context.GetDrawable(id);

        public static Permission CheckSelfPermission(Context context, string permission) => Permission.Granted;
    }
}

namespace Android.Support.V4.Text
{
    public static class HtmlCompat
    {
        public const int FromHtmlModeLegacy = 0;

        /// <summary>
        /// The flags argument is ignored in this stub. HtmlCompat uses it, where the platform
        /// supports it, to choose how block elements are separated.
        /// </summary>
        public static ISpanned FromHtml(string source, int flags) => SpannedString.FromHtml(source);
    }
}

namespace Android.Support.V4.View
{
    using View = global::Android.Views.View;
    using ViewGroup = global::Android.Views.ViewGroup;

    public abstract class PagerAdapter : Java.Lang.Object
    {
        internal event Action Changed;

        public abstract int Count { get; }

        public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => throw new NotSupportedException("Required method instantiateItem was not overridden");

        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => throw new NotSupportedException("Required method destroyItem was not overridden");

        public void NotifyDataSetChanged() => Changed?.Invoke();
    }

    /// <summary>Keeps the current page and one page on each side instantiated; a page change happens at once.</summary>
    public class ViewPager : ViewGroup
    {
        readonly Dictionary<int, Java.Lang.Object> _items = new Dictionary<int, Java.Lang.Object>();
        PagerAdapter _adapter;
        int _current;
        bool _firstLayout;

        public ViewPager(Context context) : base(context)
        {
        }

        public event EventHandler<PageScrolledEventArgs> PageScrolled;

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public PagerAdapter Adapter
        {
            get => _adapter;
            set
            {
                if (_adapter != null)
                {
                    _adapter.Changed -= Populate;
                    foreach (KeyValuePair<int, Java.Lang.Object> item in _items.ToList())
                    {
                        _items.Remove(item.Key);
                        _adapter.DestroyItem(this, item.Key, item.Value);
                    }
                }
                _adapter = value;
                _current = 0;
                if (value != null)
                {
                    value.Changed += Populate;
                    Populate();
                    _firstLayout = true;
                }
            }
        }

        public int CurrentItem
        {
            get => _current;
            set
            {
                int item = Math.Max(0, Math.Min(value, (_adapter?.Count ?? 0) - 1));
                if (item != _current)
                {
                    _current = item;
                    Populate();
                    PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
                    PageScrolled?.Invoke(this, new PageScrolledEventArgs(item, 0f, 0));
                }
            }
        }

        internal View CurrentPageView => _items.TryGetValue(_current, out Java.Lang.Object item) ? Children.FirstOrDefault(c => _adapter.IsViewFromObject(c, item)) : null;

        /// <summary>FocusSearchDirection Backward or Left for the page before, else the page after. False at either end.</summary>
        public bool ArrowScroll(int direction)
        {
            // This stub only changes the page: focus is not moved, and any direction other than 1
            // or 17, up or down included, counts as the page after. ViewPager first moves focus to
            // the next focusable view within the page, and it turns the page only for
            // left/backward or right/forward.
            int target = direction == 1 || direction == 17 ? _current - 1 : _current + 1;
            if (target < 0 || target >= (_adapter?.Count ?? 0))
            {
                return false;
            }
            CurrentItem = target;
            return true;
        }

        void Populate()
        {
            foreach (KeyValuePair<int, Java.Lang.Object> item in _items.Where(i => Math.Abs(i.Key - _current) > 1 || i.Key >= _adapter.Count).ToList())
            {
                _items.Remove(item.Key);
                _adapter.DestroyItem(this, item.Key, item.Value);
            }
            for (int position = Math.Max(0, _current - 1); position <= Math.Min(_adapter.Count - 1, _current + 1); position++)
            {
                if (!_items.ContainsKey(position))
                {
                    _items[position] = _adapter.InstantiateItem(this, position);
                }
            }
        }

        internal override void OnLayoutPass()
        {
            base.OnLayoutPass();
            if (_firstLayout)
            {
                _firstLayout = false;
                PageScrolled?.Invoke(this, new PageScrolledEventArgs(_current, 0f, 0));
            }
        }

        public class PageScrolledEventArgs : EventArgs
        {
            public PageScrolledEventArgs(int position, float positionOffset, int positionOffsetPixels)
            {
                Position = position;
                PositionOffset = positionOffset;
                PositionOffsetPixels = positionOffsetPixels;
            }

            public int Position { get; }

            public float PositionOffset { get; }

            public int PositionOffsetPixels { get; }
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }
    }
}
