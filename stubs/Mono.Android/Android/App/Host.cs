// Stand-in for the device side of Android: the app's one UI thread (a SynchronizationContext that runs posted work, awaited
// continuations and a layout pass when its queue is empty), the launch of an activity, the touches of the phone, and the
// record of toasts, snackbars, dialogs, started intents and downloads, each printed to Host.Output as it happens.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Android.Content;
using Android.Content.Res;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

namespace Android.App
{
    public static class Host
    {
        static readonly UiThread _ui = new UiThread();
        static readonly object _lock = new object();
        static readonly List<string> _toasts = new List<string>();
        static readonly List<Snackbar> _snackbars = new List<Snackbar>();
        static readonly List<Dialog> _open = new List<Dialog>();
        static readonly List<Intent> _intents = new List<Intent>();
        static readonly List<string> _downloads = new List<string>();
        static readonly List<Exception> _crashes = new List<Exception>();
        static int _downloading;

        /// <summary>Where toasts, snackbars, dialogs, intents and downloads are printed.</summary>
        public static TextWriter Output { get; set; } = Console.Out;

        /// <summary>How long WaitIdle waits at most.</summary>
        public static TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(60);

        /// <summary>How long the UI thread must stay idle before WaitIdle returns, for background work that posts back.</summary>
        public static TimeSpan SettleTime { get; set; } = TimeSpan.FromMilliseconds(100);

        /// <summary>The device's external storage; downloads go to its Download folder.</summary>
        public static string ExternalStorageDirectory { get; set; } = Path.Combine(
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData, System.Environment.SpecialFolderOption.Create), "LormeNix.BuilderProducts", "storage");

        /// <summary>The e-mail addresses of the phone's contacts, which the contacts app offers to pick.</summary>
        public static string[] Contacts { get; set; } = new string[0];

        internal static Application Application { get; } = new Application();

        public static Activity CurrentActivity { get; private set; }

        /// <summary>The dialog on top, if one is showing.</summary>
        public static Dialog CurrentDialog
        {
            get
            {
                lock (_lock)
                {
                    return _open.LastOrDefault();
                }
            }
        }

        /// <summary>The contextual action mode of a list, while it is on.</summary>
        public static ActionMode CurrentActionMode { get; internal set; }

        /// <summary>The current activity's options menu.</summary>
        public static IMenu OptionsMenu => CurrentActivity?.OptionsMenu;

        public static bool IsUiThread => _ui.IsCurrent;

        public static IReadOnlyList<string> Toasts => Copy(_toasts);

        public static IReadOnlyList<Snackbar> Snackbars => Copy(_snackbars);

        public static IReadOnlyList<Intent> Intents => Copy(_intents);

        /// <summary>The paths of the finished downloads.</summary>
        public static IReadOnlyList<string> Downloads => Copy(_downloads);

        /// <summary>Exceptions thrown by posted work on the UI thread (an app on a phone would stop there).</summary>
        public static IReadOnlyList<Exception> Crashes => Copy(_crashes);

        static T[] Copy<T>(List<T> list)
        {
            lock (_lock)
            {
                return list.ToArray();
            }
        }

        /// <summary>Starts the app's launcher activity: the one with [Activity(MainLauncher = true)].</summary>
        public static Activity Start(Assembly app, string intentData = null)
        {
            return Start(app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true), intentData);
        }

        /// <summary>Starts an activity, with a VIEW intent when there is data (a link), else a MAIN intent; waits until idle.</summary>
        public static Activity Start(Type activityType, string intentData = null)
        {
            lock (_lock)
            {
                _toasts.Clear();
                _snackbars.Clear();
                _open.Clear();
                _intents.Clear();
                _downloads.Clear();
                _crashes.Clear();
            }
            CurrentActionMode = null;
            if (CurrentActivity != null)
            {
                CurrentActivity.Window.Attached = false;
            }
            ResourceTable.Load(activityType.Assembly);
            Run(() =>
            {
                var activity = (Activity)Activator.CreateInstance(activityType);
                activity.Intent = intentData == null ? new Intent(Intent.ActionMain) : new Intent(Intent.ActionView, Android.Net.Uri.Parse(intentData));
                activity.Title = activityType.GetCustomAttribute<ActivityAttribute>()?.Label;
                CurrentActivity = activity;
                activity.Create();
            });
            return CurrentActivity;
        }

        /// <summary>Runs the action on the UI thread, waits until the UI thread is idle, and rethrows what the action threw.</summary>
        public static void Run(Action action) => Run<object>(() =>
        {
            action();
            return null;
        });

        public static T Run<T>(Func<T> func)
        {
            T result = Invoke(func, out ExceptionDispatchInfo error);
            WaitIdle();
            error?.Throw();
            return result;
        }

        static T Invoke<T>(Func<T> func, out ExceptionDispatchInfo error)
        {
            error = null;
            if (IsUiThread)
            {
                return func();
            }
            T result = default;
            ExceptionDispatchInfo thrown = null;
            using (var done = new ManualResetEventSlim())
            {
                _ui.Post(_ =>
                {
                    try
                    {
                        result = func();
                    }
                    catch (Exception e)
                    {
                        thrown = ExceptionDispatchInfo.Capture(e);
                    }
                    finally
                    {
                        done.Set();
                    }
                }, null);
                done.Wait();
            }
            error = thrown;
            return result;
        }

        /// <summary>
        /// Waits until the UI thread has nothing queued, no awaited view-model work is pending, no download is running, and that
        /// has lasted SettleTime. False on timeout, or when called on the UI thread.
        /// </summary>
        public static bool WaitIdle(TimeSpan? timeout = null)
        {
            Stopwatch clock = Stopwatch.StartNew();
            TimeSpan? quietSince = null;
            while (!IsUiThread && clock.Elapsed < (timeout ?? Timeout))
            {
                if (_ui.IsIdle && Volatile.Read(ref _downloading) == 0)
                {
                    quietSince = quietSince ?? clock.Elapsed;
                    if (clock.Elapsed - quietSince >= SettleTime)
                    {
                        return true;
                    }
                }
                else
                {
                    quietSince = null;
                }
                Thread.Sleep(5);
            }
            return false;
        }

        /// <summary>Waits until the condition, checked on the UI thread whenever it is idle, holds.</summary>
        public static bool WaitFor(Func<bool> condition, TimeSpan? timeout = null)
        {
            Stopwatch clock = Stopwatch.StartNew();
            TimeSpan limit = timeout ?? Timeout;
            do
            {
                WaitIdle(limit - clock.Elapsed);
                bool holds = Invoke(condition, out ExceptionDispatchInfo error);
                error?.Throw();
                if (holds)
                {
                    return true;
                }
                Thread.Sleep(20);
            }
            while (clock.Elapsed < limit);
            return false;
        }

        internal static void Post(Action action) => _ui.Post(_ => action(), null);

        /// <summary>Views are touched on the UI thread only (once it runs).</summary>
        internal static void CheckThread()
        {
            if (_ui.IsStarted && !IsUiThread)
            {
                throw new InvalidOperationException("Only the original thread that created a view hierarchy can touch its views.");
            }
        }

        // The phone's touches. Each runs on the UI thread and waits until it is idle.

        /// <summary>
        /// A tap: touch down and up on the view, which takes it when it has a touch handler that consumes it or is clickable
        /// (a click; a first tap on an edit text focuses it); else its parent gets it, and a list gets a tap on a row as an item click.
        /// </summary>
        public static void Tap(View view) => Run(() =>
        {
            for (View target = view; target != null; target = target.Parent as View)
            {
                if (target.HandleTouch(Touch(target, MotionEventActions.Down)))
                {
                    if (target.IsAttachedToWindow)
                    {
                        target.HandleTouch(Touch(target, MotionEventActions.Up));
                    }
                    return;
                }
                if (target.Parent is AdapterView list && list.PositionOf(target) >= 0)
                {
                    int position = list.PositionOf(target);
                    list.PerformItemClick(target, position, list.RawAdapter.GetItemId(position));
                    return;
                }
            }
        });

        static MotionEvent Touch(View view, MotionEventActions action) => MotionEvent.Obtain(0, 0, action, view.Width / 2f, view.Height / 2f, 0);

        /// <summary>
        /// Focuses the text view and types the text over what it holds, a character at a time, through its input filters
        /// (an empty text clears it). A disabled view takes nothing.
        /// </summary>
        public static void Type(TextView view, string text) => Run(() =>
        {
            if (!view.Enabled)
            {
                return;
            }
            if (!view.IsFocused)
            {
                view.RequestFocus();
            }
            view.Replace(0, view.Text.Length, text.Length > 0 ? text.Substring(0, 1) : string.Empty);
            foreach (char c in text.Skip(1))
            {
                view.Replace(view.SelectionStart, view.SelectionEnd, c.ToString());
            }
        });

        /// <summary>The keyboard's action key: the view's imeOptions action, or Done.</summary>
        public static void Ime(TextView view) => Run(() => view.OnEditorAction(view.ImeOptions == ImeAction.Unspecified ? ImeAction.Done : view.ImeOptions));

        /// <summary>Scrolls the list just far enough for the item to be on screen.</summary>
        public static void Scroll(AbsListView view, int position) => Run(() => view.SmoothScrollToPosition(position));

        /// <summary>A tap on an item of a list or dialog list, scrolled to first.</summary>
        public static void ClickItem(AdapterView view, int position)
        {
            if (view is AbsListView list)
            {
                Scroll(list, position);
            }
            Run(() =>
            {
                View row = (view as AbsListView)?.GetChildAt(position - ((AbsListView)view).FirstVisiblePosition);
                view.PerformItemClick(row, position, view.RawAdapter.GetItemId(position));
            });
        }

        /// <summary>A long press on an item, scrolled to first: in a multiple-choice-modal list it starts the action mode with the item checked.</summary>
        public static void LongClickItem(AbsListView view, int position)
        {
            Scroll(view, position);
            Run(() => view.PerformLongPress(position));
        }

        /// <summary>Checks or unchecks an item of a multiple-choice list, scrolled to first (starting the action mode when needed).</summary>
        public static void CheckItem(AbsListView view, int position)
        {
            Scroll(view, position);
            Run(() => view.SetItemChecked(position, !view.IsItemChecked(position)));
        }

        /// <summary>Selects the spinner's item.</summary>
        public static void Select(Spinner view, int position) => Run(() => view.SetSelection(position));

        /// <summary>Moves the view pager to the page.</summary>
        public static void Page(ViewPager view, int position) => Run(() => view.CurrentItem = position);

        /// <summary>Presses an item of the action mode's menu, else of the options menu. False when neither has it.</summary>
        public static bool SelectMenuItem(int itemId) => Run(() =>
        {
            ActionMode mode = CurrentActionMode;
            IMenuItem item = mode?.Menu.FindItem(itemId);
            if (item != null)
            {
                mode.Callback.OnActionItemClicked(mode, item);
                return true;
            }
            item = OptionsMenu?.FindItem(itemId);
            if (item == null || !item.IsVisible || !item.IsEnabled)
            {
                return false;
            }
            CurrentActivity.OnOptionsItemSelected(item);
            return true;
        });

        /// <summary>The back key: cancels the dialog on top, else ends the action mode, else goes to the activity.</summary>
        public static void Back() => Run(() =>
        {
            if (CurrentDialog != null)
            {
                CurrentDialog.Cancel();
            }
            else if (CurrentActionMode != null)
            {
                CurrentActionMode.Finish();
            }
            else
            {
                CurrentActivity?.OnBackPressed();
            }
        });

        // Reading the screen

        /// <summary>The id the app's Resource.Id (or android:id, e.g. "Button1", "Text1") gives that name, if any.</summary>
        public static int? IdOf(string name) => ResourceTable.Lookup("Id", name) ?? ResourceTable.Lookup("android:Id", name);

        /// <summary>The name of a view id, if it has one.</summary>
        public static string IdName(int id) => ResourceTable.NameOf("Id", id) ?? ResourceTable.NameOf("android:Id", id);

        /// <summary>The children a group shows: a flipper's displayed child, a pager's current page, else the visible children.</summary>
        public static IEnumerable<View> ShownChildren(ViewGroup group)
        {
            switch (group)
            {
                case ViewFlipper flipper:
                    return new[] { flipper.GetChildAt(flipper.DisplayedChild) }.Where(c => c != null);
                case ViewPager pager:
                    return new[] { pager.CurrentPageView }.Where(c => c != null);
                default:
                    return group.Children.Where(c => c.Visibility == ViewStates.Visible);
            }
        }

        // Records

        internal static void Print(string line)
        {
            lock (_lock)
            {
                Output.WriteLine(line);
            }
        }

        internal static void Shown(Toast toast)
        {
            lock (_lock)
            {
                _toasts.Add(toast.ToString());
            }
            Print("[toast] " + toast);
        }

        internal static void Shown(Snackbar snackbar)
        {
            lock (_lock)
            {
                _snackbars.Add(snackbar);
            }
            Print("[snackbar] " + snackbar);
        }

        internal static void Shown(Dialog dialog)
        {
            lock (_lock)
            {
                _open.Add(dialog);
            }
            Print("[dialog] " + dialog);
        }

        internal static void Dismissed(Dialog dialog)
        {
            lock (_lock)
            {
                _open.Remove(dialog);
            }
        }

        internal static void Started(Intent intent, int? requestCode)
        {
            lock (_lock)
            {
                _intents.Add(intent);
            }
            Print("[intent] " + intent + (requestCode == null ? "" : $" (for result {requestCode})"));
        }

        internal static void DownloadStarted() => Interlocked.Increment(ref _downloading);

        internal static void DownloadFinished(string uri, string path, Exception error)
        {
            if (error == null)
            {
                lock (_lock)
                {
                    _downloads.Add(path);
                }
            }
            Print(error == null ? $"[download] {uri} -> {path}" : $"[download failed] {uri}: {error.Message}");
            Interlocked.Decrement(ref _downloading);
        }

        static void Crashed(Exception e)
        {
            lock (_lock)
            {
                _crashes.Add(e);
            }
            Console.Error.WriteLine("[crash] " + e);
        }

        /// <summary>The layout pass: every view of the current activity and the showing dialogs that is not gone.</summary>
        static void Layout()
        {
            var roots = new List<View>();
            if (CurrentActivity != null && !CurrentActivity.IsFinishing)
            {
                roots.Add(CurrentActivity.Window.DecorView);
            }
            lock (_lock)
            {
                roots.AddRange(_open.Select(d => d.Window.DecorView));
            }
            roots.ForEach(Layout);
        }

        static void Layout(View view)
        {
            if (view.Visibility != ViewStates.Gone)
            {
                view.OnLayoutPass();
                foreach (View child in (view as ViewGroup)?.Children ?? new View[0])
                {
                    Layout(child);
                }
            }
        }

        /// <summary>The UI thread: runs posted work in order, and the layout pass whenever its queue runs empty after work.</summary>
        sealed class UiThread : SynchronizationContext
        {
            readonly Queue<(SendOrPostCallback Callback, object State)> _queue = new Queue<(SendOrPostCallback, object)>();
            Thread _thread;
            bool _idle = true;
            bool _layoutDue;
            int _operations;

            public bool IsCurrent => Thread.CurrentThread == _thread;

            public bool IsStarted => _thread != null;

            public bool IsIdle
            {
                get
                {
                    lock (_queue)
                    {
                        return _idle && _queue.Count == 0 && !_layoutDue && Volatile.Read(ref _operations) == 0;
                    }
                }
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                lock (_queue)
                {
                    if (_thread == null)
                    {
                        _thread = new Thread(Loop) { IsBackground = true, Name = "UI" };
                        _thread.Start();
                    }
                    _queue.Enqueue((d, state));
                    Monitor.Pulse(_queue);
                }
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                Invoke<object>(() =>
                {
                    d(state);
                    return null;
                }, out ExceptionDispatchInfo error);
                error?.Throw();
            }

            public override void OperationStarted() => Interlocked.Increment(ref _operations);

            public override void OperationCompleted() => Interlocked.Decrement(ref _operations);

            public override SynchronizationContext CreateCopy() => this;

            void Loop()
            {
                SetSynchronizationContext(this);
                while (true)
                {
                    (SendOrPostCallback Callback, object State) work = default;
                    lock (_queue)
                    {
                        while (_queue.Count == 0 && !_layoutDue)
                        {
                            _idle = true;
                            Monitor.Wait(_queue);
                        }
                        _idle = false;
                        if (_queue.Count > 0)
                        {
                            work = _queue.Dequeue();
                        }
                        else
                        {
                            _layoutDue = false;
                        }
                    }
                    try
                    {
                        if (work.Callback != null)
                        {
                            work.Callback(work.State);
                        }
                        else
                        {
                            Layout();
                        }
                    }
                    catch (Exception e)
                    {
                        Crashed(e);
                    }
                    finally
                    {
                        if (work.Callback != null)
                        {
                            lock (_queue)
                            {
                                _layoutDue = true;
                            }
                        }
                    }
                }
            }
        }
    }
}
