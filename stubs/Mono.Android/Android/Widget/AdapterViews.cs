// Stand-in for Android.Widget's adapters and adapter views: a list view shows the rows of one screen (five rows, or as many as
// fit a height set in pixels) and asks its adapter for them when the adapter is set, on NotifyDataSetChanged and on scrolling;
// multiple-choice-modal lists run the contextual action mode; a spinner shows its selected item and reports a new selection
// when laid out, as Android does.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Views;

namespace Android.Widget
{
    public interface IAdapter : Android.Runtime.IJavaObject
    {
        int Count { get; }

        Java.Lang.Object GetItem(int position);

        long GetItemId(int position);

        View GetView(int position, View convertView, ViewGroup parent);

        void RegisterDataSetObserver(DataSetObserver observer);

        void UnregisterDataSetObserver(DataSetObserver observer);
    }

    public interface IListAdapter : IAdapter
    {
    }

    public interface ISpinnerAdapter : IAdapter
    {
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        readonly List<DataSetObserver> _observers = new List<DataSetObserver>();

        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        /// <summary>
        /// Unlike Android, whose observable throws on a null or already registered observer and on
        /// unregistering one that is not registered, this stub adds duplicates and silently ignores
        /// a missing observer.
        /// </summary>
        public void RegisterDataSetObserver(DataSetObserver observer) => _observers.Add(observer);

        public void UnregisterDataSetObserver(DataSetObserver observer) => _observers.Remove(observer);

        public void NotifyDataSetChanged()
        {
            foreach (DataSetObserver observer in _observers.ToArray())
            {
                observer.OnChanged();
            }
        }
    }

    public class ArrayAdapter<T> : BaseAdapter
    {
        readonly Context _context;
        readonly int _resource;
        readonly IList<T> _objects;

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
        {
            _context = context;
            _resource = textViewResourceId;
            _objects = objects;
        }

        public override int Count => _objects.Count;

        public override Java.Lang.Object GetItem(int position) => _objects[position] as Java.Lang.Object ?? new Java.Lang.String(_objects[position]?.ToString());

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Always inflates a fresh view and ignores convertView, unlike Android's ArrayAdapter,
            // which reuses a non-null convertView.
            var view = LayoutInflater.From(_context).Inflate(_resource, parent, false) as TextView
                ?? throw new InvalidOperationException("ArrayAdapter requires the resource ID to be a TextView");
            view.Text = _objects[position]?.ToString();
            return view;
        }
    }

    public abstract class AdapterView : ViewGroup
    {
        readonly Observer _observer;
        IAdapter _adapter;

        protected AdapterView(Context context) : base(context)
        {
            _observer = new Observer(this);
        }

        internal IAdapter RawAdapter
        {
            get => _adapter;
            set
            {
                _adapter?.UnregisterDataSetObserver(_observer);
                _adapter = value;
                _adapter?.RegisterDataSetObserver(_observer);
                OnAdapterSet();
            }
        }

        internal int ItemCount => _adapter?.Count ?? 0;

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public abstract void SetSelection(int position);

        public virtual bool PerformItemClick(View view, int position, long id)
        {
            if (ItemClick == null)
            {
                return false;
            }
            ItemClick(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        internal void RaiseItemSelected(View view, int position) => ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, view, position, _adapter.GetItemId(position)));

        internal abstract void OnAdapterSet();

        internal abstract void OnDataChanged();

        /// <summary>The adapter position of a child that is an item's view, else -1.</summary>
        internal virtual int PositionOf(View child) => -1;

        sealed class Observer : DataSetObserver
        {
            readonly AdapterView _view;

            public Observer(AdapterView view)
            {
                _view = view;
            }

            public override void OnChanged()
            {
                Host.CheckThread();
                _view.OnDataChanged();
            }
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }

            public View View { get; }

            public int Position { get; }

            public long Id { get; }
        }

        public class ItemSelectedEventArgs : ItemClickEventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id)
            {
            }
        }
    }

    public enum ChoiceMode
    {
        None = 0,
        Single = 1,
        Multiple = 2,
        MultipleModal = 3,
    }

    public abstract class AbsListView : AdapterView
    {
        const int RowsOnScreen = 5;

        readonly HashSet<int> _checked = new HashSet<int>();
        IMultiChoiceModeListener _listener;
        ActionMode _mode;
        int _first;
        int _rows;
        int _laidOutHeight;
        bool _scrolled;

        protected AbsListView(Context context) : base(context)
        {
        }

        internal List<View> Footers { get; } = new List<View>();

        public ChoiceMode ChoiceMode { get; set; }

        public int DividerHeight { get; set; } = 2;

        public int FirstVisiblePosition => _first;

        public int LastVisiblePosition => _first + ChildCount - 1;

        public int CheckedItemCount => _checked.Count;

        public bool IsItemChecked(int position) => _checked.Contains(position);

        public void SetMultiChoiceModeListener(IMultiChoiceModeListener listener) => _listener = listener;

        /// <summary>Scrolls just far enough for the item to be on screen.</summary>
        public void SmoothScrollToPosition(int position)
        {
            // The scroll happens at once, without the animation Android runs.
            if (position < _first || position >= _first + _rows)
            {
                _first = position < _first ? position : position - Math.Max(_rows, 1) + 1;
                LayoutRows();
            }
        }

        /// <summary>Scrolls the item to the top.</summary>
        public override void SetSelection(int position)
        {
            _first = position;
            LayoutRows();
        }

        internal override void OnAdapterSet()
        {
            _first = 0;
            _checked.Clear();
            LayoutRows();
        }

        internal override void OnDataChanged() => LayoutRows();

        internal override int PositionOf(View child)
        {
            int index = IndexOfChild(child);
            return index >= 0 && index < _rows ? _first + index : -1;
        }

        void LayoutRows()
        {
            RemoveAllViews();
            int count = ItemCount;
            int height = _laidOutHeight = LayoutParameters?.Height ?? -1;
            int used = 0;
            _first = Math.Max(0, Math.Min(_first, count - (height > 0 ? 1 : RowsOnScreen)));
            for (_rows = 0; _first + _rows < count && (height > 0 || _rows < RowsOnScreen); _rows++)
            {
                // Every row is requested with a null convertView, so rows are never recycled,
                // unlike Android's ListView, which passes back scrapped views.
                View row = RawAdapter.GetView(_first + _rows, null, this);
                if (height > 0)
                {
                    row.Measure(0, 0);
                    if (_rows > 0 && used + row.MeasuredHeight > height)
                    {
                        break;
                    }
                    used += row.MeasuredHeight + DividerHeight;
                }
                AddView(row);
            }
            if (_first + _rows >= count)
            {
                Footers.ForEach(AddView);
            }
            _scrolled = true;
        }

        internal override void OnLayoutPass()
        {
            base.OnLayoutPass();
            if ((LayoutParameters?.Height ?? -1) != _laidOutHeight)
            {
                LayoutRows();
            }
            if (_scrolled)
            {
                _scrolled = false;
                RaiseScrollChange(0, 0, 0, 0);
            }
        }

        /// <summary>While the action mode is on, a tap on an item checks or unchecks it.</summary>
        public override bool PerformItemClick(View view, int position, long id)
        {
            if (ChoiceMode == ChoiceMode.MultipleModal && _mode != null)
            {
                SetItemChecked(position, !IsItemChecked(position));
                return true;
            }
            return base.PerformItemClick(view, position, id);
        }

        /// <summary>A long press starts the action mode with the item checked.</summary>
        internal bool PerformLongPress(int position)
        {
            if (ChoiceMode != ChoiceMode.MultipleModal || _mode != null)
            {
                return false;
            }
            SetItemChecked(position, true);
            return true;
        }

        public void SetItemChecked(int position, bool value)
        {
            if (ChoiceMode == ChoiceMode.None)
            {
                return;
            }
            if (ChoiceMode == ChoiceMode.MultipleModal && value && _mode == null)
            {
                var mode = new ActionMode(Context, _listener, () => EndActionMode());
                if (_listener == null || !_listener.OnCreateActionMode(mode, mode.Menu))
                {
                    return;
                }
                _listener.OnPrepareActionMode(mode, mode.Menu);
                _mode = Host.CurrentActionMode = mode;
            }
            if (value)
            {
                _checked.Add(position);
            }
            else
            {
                _checked.Remove(position);
            }
            if (_mode != null)
            {
                _listener.OnItemCheckedStateChanged(_mode, position, RawAdapter.GetItemId(position), value);
                if (_checked.Count == 0)
                {
                    _mode.Finish();
                }
            }
        }

        void EndActionMode()
        {
            if (Host.CurrentActionMode == _mode)
            {
                Host.CurrentActionMode = null;
            }
            _mode = null;
            ClearChoices();
        }

        public void ClearChoices() => _checked.Clear();

        public interface IMultiChoiceModeListener : ActionMode.ICallback
        {
            void OnItemCheckedStateChanged(ActionMode mode, int position, long id, bool @checked);
        }
    }

    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context)
        {
        }

        public IListAdapter Adapter
        {
            get => RawAdapter as IListAdapter;
            set => RawAdapter = value;
        }

        public void AddFooterView(View v)
        {
            Footers.Add(v);
            OnDataChanged();
        }

        /// <summary>
        /// Does nothing in this stub, unlike Android, where this setting controls whether dividers
        /// are drawn before footer views.
        /// </summary>
        public void SetFooterDividersEnabled(bool footerDividersEnabled)
        {
        }
    }

    public class Spinner : AdapterView
    {
        int _reported = -1;

        public Spinner(Context context) : base(context)
        {
        }

        public ISpinnerAdapter Adapter
        {
            get => RawAdapter as ISpinnerAdapter;
            set => RawAdapter = value;
        }

        public int SelectedItemPosition { get; private set; } = -1;

        public View SelectedView => GetChildAt(0);

        public override void SetSelection(int position)
        {
            if (position >= 0 && position < ItemCount)
            {
                SelectedItemPosition = position;
                ShowSelected();
            }
        }

        internal override void OnAdapterSet()
        {
            SelectedItemPosition = ItemCount > 0 ? 0 : -1;
            _reported = -1;
            ShowSelected();
        }

        internal override void OnDataChanged()
        {
            SelectedItemPosition = Math.Min(Math.Max(SelectedItemPosition, 0), ItemCount - 1);
            ShowSelected();
        }

        void ShowSelected()
        {
            RemoveAllViews();
            if (SelectedItemPosition >= 0)
            {
                AddView(RawAdapter.GetView(SelectedItemPosition, null, this));
            }
        }

        internal override void OnLayoutPass()
        {
            base.OnLayoutPass();
            if (SelectedItemPosition != _reported)
            {
                _reported = SelectedItemPosition;
                if (_reported >= 0)
                {
                    RaiseItemSelected(SelectedView, _reported);
                }
            }
        }
    }
}
