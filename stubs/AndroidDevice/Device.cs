// Stand-in for the phone: starts the app's launcher activity on the Android stand-in (with a link when --intent-data URI is
// given, and the e-mail addresses of the phone's contacts, one --contact ADDRESS each), then reads one command a line from
// standard input, does it as a touch or key of the phone and prints the screen: the visible views of the activity and of the
// dialog on top, the options menu and the action mode. The stand-in itself prints toasts, snackbars, dialogs, started intents
// and downloads as they happen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;

namespace AndroidDevice
{
    public static class Device
    {
        const string Commands = "screen | tap V | type V TEXT | ime V | item V N | longitem V N | check V N | action ID | select V N | page V N | dialog positive|negative|neutral|ITEM | back | quit";

        public static void Main(string[] args)
        {
            int link = Array.IndexOf(args, "--intent-data");
            Directory.SetCurrentDirectory(Xamarin.Essentials.FileSystem.AppDataDirectory);
            Host.Contacts = args.Where((arg, i) => i > 0 && args[i - 1] == "--contact").ToArray();
            Host.Start(typeof(LormeNix.BuilderProducts.Mobile.Droid.Resource).Assembly, link >= 0 && link + 1 < args.Length ? args[link + 1] : null);
            Console.Write(Host.Run(Screen));
            string line;
            while (!Host.CurrentActivity.IsFinishing && (line = Console.ReadLine()?.Trim()) != null && line != "quit")
            {
                if (line.Length == 0)
                {
                    continue;
                }
                Console.WriteLine("> " + line);
                try
                {
                    string error = Host.Run(() => Do(line));
                    Console.Write(error == null ? Host.Run(Screen) : error + Environment.NewLine);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("[crash] " + e);
                }
            }
        }

        /// <summary>Does one command on the UI thread; what went wrong, or null.</summary>
        static string Do(string line)
        {
            string command = line.Split(' ')[0];
            string rest = line.Substring(command.Length).Trim();
            string[] nameAndText = rest.Split(' ', 2);
            switch (command)
            {
                case "screen":
                    return null;
                case "tap":
                    Snackbar snackbar = Host.Snackbars.LastOrDefault(s => s.ActionText == rest);
                    if (Find(rest) == null && snackbar != null)
                    {
                        snackbar.ClickAction();
                        return null;
                    }
                    return With<View>(rest, Host.Tap);
                case "type":
                    return With<TextView>(nameAndText[0], v => Host.Type(v, nameAndText.Length > 1 ? nameAndText[1] : string.Empty));
                case "ime":
                    return With<TextView>(rest, Host.Ime);
                case "item":
                    return WithItem<AdapterView>(rest, Host.ClickItem);
                case "longitem":
                    return WithItem<AbsListView>(rest, Host.LongClickItem);
                case "check":
                    return WithItem<AbsListView>(rest, Host.CheckItem);
                case "select":
                    return WithItem<Spinner>(rest, Host.Select);
                case "page":
                    return WithItem<ViewPager>(rest, Host.Page);
                case "action":
                    int? id = Host.IdOf(rest) ?? MenuItems().FirstOrDefault(i => i.TitleFormatted?.ToString() == rest)?.ItemId;
                    return id != null && Host.SelectMenuItem(id.Value) ? null : $"no action {rest} on the screen";
                case "dialog":
                    return PressDialog(rest);
                case "back":
                    Host.Back();
                    return null;
                default:
                    return $"unknown command {command} (commands: {Commands})";
            }
        }

        static string With<T>(string name, Action<T> touch) where T : View
        {
            View view = Find(name);
            if (view == null)
            {
                return $"no view {name} on the screen";
            }
            if (!(view is T target))
            {
                return $"{name} is a {view.GetType().Name}, not a {typeof(T).Name}";
            }
            touch(target);
            return null;
        }

        static string WithItem<T>(string nameAndNumber, Action<T, int> touch) where T : View
        {
            int space = nameAndNumber.LastIndexOf(' ');
            if (space < 0 || !int.TryParse(nameAndNumber.Substring(space + 1), out int n))
            {
                return $"expected a view and a number: {nameAndNumber}";
            }
            string name = nameAndNumber.Substring(0, space);
            string error = null;
            return With<T>(name, v =>
            {
                if (n >= 0 && n < Count(v))
                {
                    touch(v, n);
                }
                else
                {
                    error = $"no item {n} in {name} ({Count(v)} items)";
                }
            }) ?? error;
        }

        static string PressDialog(string which)
        {
            Dialog dialog = Host.CurrentDialog;
            if (dialog == null)
            {
                return "no dialog on the screen";
            }
            int button = Array.IndexOf(new[] { "positive", "negative", "neutral" }, which);
            Button view = button >= 0 ? dialog.GetButton(-1 - button) : Shown(dialog.Window.DecorView).OfType<Button>().FirstOrDefault(b => Clean(b.Text) == which);
            if (view?.IsShown == true)
            {
                Host.Tap(view);
                return null;
            }
            ListView list = dialog.ListView;
            int item = list == null ? -1 : Enumerable.Range(0, Count(list)).FirstOrDefault(i => list.Adapter.GetItem(i)?.ToString() == which, -1);
            if (item < 0)
            {
                return $"no {which} in the dialog";
            }
            Host.ClickItem(list, item);
            return null;
        }

        /// <summary>
        /// The view of that id name, else of that text, on the dialog on top, else on the activity. NAME[N] looks in row N of the
        /// lists that show NAME in their rows, scrolled to it.
        /// </summary>
        static View Find(string name)
        {
            Match row = Regex.Match(name, @"^(.+)\[(\d+)\]$");
            name = row.Success ? row.Groups[1].Value : name;
            View root = Host.CurrentDialog?.Window.DecorView ?? Host.CurrentActivity.Window.DecorView;
            IEnumerable<View> views = Shown(root);
            if (row.Success)
            {
                int n = int.Parse(row.Groups[2].Value);
                views = views.OfType<AbsListView>().Where(l => n < Count(l) && Shown(l).Skip(1).Any(v => Is(v, name))).SelectMany(l =>
                {
                    l.SmoothScrollToPosition(n);
                    return Shown(l.GetChildAt(n - l.FirstVisiblePosition));
                });
            }
            return views.FirstOrDefault(v => Is(v, name));
        }

        static bool Is(View view, string name)
        {
            return (view.Id != -1 && Host.IdName(view.Id) == name) || (view is TextView text && Clean(text.Text) == name) || (view.Id == -1 && view.GetType().Name == name);
        }

        static IEnumerable<View> Shown(View view)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
            {
                return Enumerable.Empty<View>();
            }
            return new[] { view }.Concat(view is ViewGroup group && !(view is Spinner) ? Host.ShownChildren(group).SelectMany(Shown) : Enumerable.Empty<View>());
        }

        static int Count(View view)
        {
            return (view as ListView)?.Adapter?.Count ?? (view as Spinner)?.Adapter?.Count ?? (view as ViewPager)?.Adapter?.Count ?? 0;
        }

        static IEnumerable<IMenuItem> MenuItems(IMenu menu)
        {
            return Enumerable.Range(0, menu?.Size() ?? 0).Select(i => menu.GetItem(i)).Where(i => i.IsVisible);
        }

        static IEnumerable<IMenuItem> MenuItems() => MenuItems(Host.CurrentActionMode?.Menu).Concat(MenuItems(Host.OptionsMenu));

        // The screen

        static string Screen()
        {
            if (Host.CurrentActivity.IsFinishing)
            {
                return string.Empty;
            }
            var lines = new List<string>();
            lines.AddRange(Host.ShownChildren((ViewGroup)Host.CurrentActivity.Window.DecorView).SelectMany(v => Lines(v, "")));
            string menu = string.Join(", ", MenuItems(Host.OptionsMenu).Select(Title));
            if (menu.Length > 0)
            {
                lines.Add("menu: " + menu);
            }
            ActionMode mode = Host.CurrentActionMode;
            if (mode != null)
            {
                lines.Add($"action mode \"{mode.Title}\": " + string.Join(", ", MenuItems(mode.Menu).Select(Title)));
            }
            Dialog dialog = Host.CurrentDialog;
            if (dialog != null)
            {
                lines.Add("dialog:");
                lines.AddRange(Host.ShownChildren((ViewGroup)dialog.Window.DecorView).SelectMany(v => Lines(v, "  ")));
            }
            return string.Join(Environment.NewLine, lines) + Environment.NewLine;
        }

        static string Title(IMenuItem item) => $"{Host.IdName(item.ItemId)} \"{item.TitleFormatted}\"" + (item.IsEnabled ? "" : " disabled");

        /// <summary>The view and what it shows, indented; nothing for a hidden view or an empty layout.</summary>
        static List<string> Lines(View view, string indent, string row = "")
        {
            var children = new List<string>();
            if (view.Visibility != ViewStates.Visible)
            {
                return children;
            }
            if (view is AbsListView list)
            {
                for (int i = 0; i < list.ChildCount; i++)
                {
                    int position = list.FirstVisiblePosition + i;
                    string mark = position >= Count(list) ? "" : list.IsItemChecked(position) ? $"[{position}] checked " : $"[{position}] ";
                    children.AddRange(Lines(list.GetChildAt(i), indent + "  ", mark));
                }
            }
            else if (view is ViewGroup group && !(view is Spinner))
            {
                children.AddRange(Host.ShownChildren(group).SelectMany(v => Lines(v, indent + "  ")));
            }
            if (children.Count == 0 && view is ViewGroup && !(view is AdapterView))
            {
                return children;
            }
            children.Insert(0, indent + row + Label(view));
            return children;
        }

        static string Label(View view)
        {
            string name = view.Id == -1 ? null : Host.IdName(view.Id);
            var parts = new List<string> { name, view.GetType().Name };
            switch (view)
            {
                case EditText edit when edit.Text.Length == 0:
                    parts.Add(edit.Hint == null ? "empty" : $"hint \"{Clean(edit.Hint)}\"");
                    break;
                case TextView text:
                    parts.Add($"\"{Clean(text.Text)}\"");
                    break;
                case ImageView image when image.Drawable != null:
                    parts.Add("[image]");
                    break;
                case Spinner spinner:
                    string selected = string.Join(" | ", Shown(spinner.SelectedView).OfType<TextView>().Select(t => Clean(t.Text)));
                    parts.Add($"\"{selected}\" ({spinner.SelectedItemPosition} of {Count(spinner)})");
                    break;
                case AbsListView list:
                    parts.Add($"{Count(list)} items");
                    break;
                case ViewPager pager:
                    parts.Add($"page {pager.CurrentItem} of {Count(pager)}");
                    break;
            }
            parts.Add(view is CompoundButton button ? (button.Checked ? "checked" : "unchecked") : null);
            parts.Add(view.Enabled ? null : "disabled");
            return string.Join(" ", parts.Where(p => p != null));
        }

        static string Clean(string text)
        {
            string line = string.Join(" ", (text ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
            return line.Length > 120 ? line.Substring(0, 120) + "…" : line;
        }
    }
}
