// Stand-in for Android.Views' inflaters, menus and action modes: LayoutInflater builds views from the app's
// Resources/layout/<name>.xml (Android view names, support views by their Java names, app views by their .NET full names),
// MenuInflater builds menu items from Resources/menu/<name>.xml.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Views.InputMethods;
using Android.Widget;
using Java.Lang;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        static readonly Dictionary<string, Type> _viewTypes = typeof(View).Assembly.GetTypes()
            .Where(t => t.IsPublic && !t.IsAbstract && typeof(View).IsAssignableFrom(t))
            .ToDictionary(t => t.Name);

        internal LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            // Android inflates its own simple_list_item_1, which also sets a text appearance,
            // padding and a minimum height. Here only a TextView with the text1 id is built.
            View view = resource == Android.Resource.Layout.SimpleListItem1
                ? new TextView(Context) { Id = Android.Resource.Id.Text1, LayoutParameters = (root ?? new ViewGroup(Context)).GenerateLayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent) }
                : Create(ResourceTable.Xml("layout", "Layout", resource), root);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        View Create(XElement element, ViewGroup parent)
        {
            string name = element.Name.LocalName;
            Type type = name.Contains('.') ? ResourceTable.App.GetType(name) : null;
            if (type == null && !_viewTypes.TryGetValue(name.Split('.').Last(), out type))
            {
                // Android throws an InflateException for a class it cannot find.
                throw new InvalidOperationException($"Binary XML: Error inflating class {name}");
            }
            var attrs = new AttributeSet(element);
            var view = (View)(type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) }) != null
                ? Activator.CreateInstance(type, Context, attrs)
                : Activator.CreateInstance(type, Context));
            Apply(view, element);
            view.LayoutParameters = LayoutParams(element, parent ?? new ViewGroup(Context));
            foreach (XElement child in element.Elements())
            {
                ((ViewGroup)view).AddView(Create(child, (ViewGroup)view));
            }
            return view;
        }

        static void Apply(View view, XElement element)
        {
            int Padding(string side) => Math.Max(0, Dimension((string)element.Attribute(ResourceTable.AndroidNs + ("padding" + side)) ?? (string)element.Attribute(ResourceTable.AndroidNs + "padding") ?? "0px"));

            view.SetPadding(Padding("Left"), Padding("Top"), Padding("Right"), Padding("Bottom"));
            // Only the attributes this switch names are applied here. Android's views read every
            // attribute they define, such as textSize or gravity.
            foreach (XAttribute attribute in element.Attributes().Where(a => a.Name.Namespace == ResourceTable.AndroidNs))
            {
                string value = attribute.Value;
                switch (attribute.Name.LocalName)
                {
                    case "id":
                        view.Id = ResourceTable.Reference(value);
                        break;
                    case "text" when view is TextView text:
                        text.Text = ResourceTable.Text(value);
                        break;
                    case "hint" when view is TextView text:
                        text.Hint = ResourceTable.Text(value);
                        break;
                    case "visibility":
                        view.Visibility = value == "gone" ? ViewStates.Gone : value == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
                        break;
                    case "enabled":
                        view.Enabled = value != "false";
                        break;
                    case "orientation" when view is LinearLayout linear:
                        linear.Orientation = value == "vertical" ? Orientation.Vertical : Orientation.Horizontal;
                        break;
                    case "choiceMode" when view is AbsListView list:
                        list.ChoiceMode = value == "multipleChoiceModal" ? ChoiceMode.MultipleModal : value == "multipleChoice" ? ChoiceMode.Multiple
                            : value == "singleChoice" ? ChoiceMode.Single : ChoiceMode.None;
                        break;
                    case "imeOptions" when view is TextView text:
                        text.ImeOptions = value.Split('|').Select(o => Enum.TryParse(o.Replace("action", ""), out ImeAction action) ? action : ImeAction.Unspecified).Max();
                        break;
                    case "checked" when view is CompoundButton button:
                        button.Checked = value == "true";
                        break;
                    case "src" when view is ImageView image:
                        image.SetImageResource(ResourceTable.Reference(value));
                        break;
                }
            }
        }

        static ViewGroup.LayoutParams LayoutParams(XElement element, ViewGroup parent)
        {
            string Attribute(string name) => (string)element.Attribute(ResourceTable.AndroidNs + ("layout_" + name));
            int Margin(string side, string alternative) => Math.Max(0, Dimension(Attribute("margin" + side) ?? Attribute("margin" + alternative) ?? Attribute("margin") ?? "0px"));

            var layoutParams = parent.GenerateLayoutParams(Dimension(Attribute("width") ?? "wrap_content"), Dimension(Attribute("height") ?? "wrap_content"));
            (layoutParams as ViewGroup.MarginLayoutParams)?.SetMargins(Margin("Left", "Start"), Margin("Top", "Top"), Margin("Right", "End"), Margin("Bottom", "Bottom"));
            return layoutParams;
        }

        /// <summary>match_parent, wrap_content, or a number of dp, dip, sp or px.</summary>
        static int Dimension(string value)
        {
            switch (value)
            {
                case "match_parent":
                case "fill_parent":
                    return ViewGroup.LayoutParams.MatchParent;
                case "wrap_content":
                    return ViewGroup.LayoutParams.WrapContent;
            }
            string number = new string(value.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
            if (!float.TryParse(number, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float amount))
            {
                // A value that is not a number, such as a @dimen reference, gives wrap_content
                // here, whereas Android resolves the reference.
                return ViewGroup.LayoutParams.WrapContent;
            }
            string unit = value.Substring(number.Length);
            // Units other than px and sp are taken as dp here, including in, mm and pt, which
            // Android converts by their own factors.
            var type = unit == "px" ? ComplexUnitType.Px : unit == "sp" ? ComplexUnitType.Sp : ComplexUnitType.Dip;
            return (int)Math.Round(TypedValue.ApplyDimension(type, amount, Resources.Instance.DisplayMetrics));
        }

        sealed class AttributeSet : Java.Lang.Object, IAttributeSet
        {
            readonly XAttribute[] _attributes;

            public AttributeSet(XElement element)
            {
                _attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToArray();
            }

            public int AttributeCount => _attributes.Length;

            public string GetAttributeName(int index) => _attributes[index].Name.LocalName;

            public string GetAttributeValue(int index) => _attributes[index].Value;

            public string GetAttributeValue(string namespaceUri, string name) => (string)_attributes.FirstOrDefault(a => a.Name == XName.Get(name, namespaceUri ?? ""));
        }
    }

    public interface IMenuItem : Android.Runtime.IJavaObject
    {
        int ItemId { get; }

        ICharSequence TitleFormatted { get; }

        bool IsVisible { get; }

        bool IsEnabled { get; }

        IMenuItem SetTitle(string title);

        IMenuItem SetVisible(bool visible);

        IMenuItem SetEnabled(bool enabled);
    }

    public interface IMenu : Android.Runtime.IJavaObject
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);

        IMenuItem FindItem(int id);

        IMenuItem GetItem(int index);

        int Size();

        void Clear();
    }

    internal sealed class Menu : Java.Lang.Object, IMenu
    {
        readonly List<IMenuItem> _items = new List<IMenuItem>();

        /// <summary>
        /// groupId and order are ignored, so items stay in the order they were added. Android sorts
        /// a menu by each item's order.
        /// </summary>
        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new Item(itemId).SetTitle(title);
            _items.Add(item);
            return item;
        }

        public IMenuItem FindItem(int id) => _items.FirstOrDefault(i => i.ItemId == id);

        public IMenuItem GetItem(int index) => _items[index];

        public int Size() => _items.Count;

        public void Clear() => _items.Clear();

        sealed class Item : Java.Lang.Object, IMenuItem
        {
            public Item(int itemId)
            {
                ItemId = itemId;
            }

            public int ItemId { get; }

            public ICharSequence TitleFormatted { get; private set; }

            public bool IsVisible { get; private set; } = true;

            public bool IsEnabled { get; private set; } = true;

            public IMenuItem SetTitle(string title)
            {
                TitleFormatted = new Java.Lang.String(title);
                return this;
            }

            public IMenuItem SetVisible(bool visible)
            {
                IsVisible = visible;
                return this;
            }

            public IMenuItem SetEnabled(bool enabled)
            {
                IsEnabled = enabled;
                return this;
            }

            public override string ToString() => TitleFormatted?.ToString();
        }
    }

    public class MenuInflater : Java.Lang.Object
    {
        public MenuInflater(Context context)
        {
        }

        public void Inflate(int menuRes, IMenu menu)
        {
            foreach (XElement element in ResourceTable.Xml("menu", "Menu", menuRes).Descendants("item"))
            {
                string Attribute(string name) => (string)element.Attribute(ResourceTable.AndroidNs + name);

                // Items inside submenus and groups all land flat in this one menu, and attributes
                // such as icon, showAsAction and checkable are ignored. Android gives a submenu
                // its own menu and applies those attributes.
                menu.Add(0, ResourceTable.Reference(Attribute("id")), menu.Size(), ResourceTable.Text(Attribute("title")))
                    .SetVisible(Attribute("visible") != "false")
                    .SetEnabled(Attribute("enabled") != "false");
            }
        }
    }

    /// <summary>The contextual action bar of a list in multiple-choice-modal mode.</summary>
    public class ActionMode : Java.Lang.Object
    {
        readonly Action _finished;
        bool _done;

        internal ActionMode(Context context, ICallback callback, Action finished)
        {
            MenuInflater = new MenuInflater(context);
            Callback = callback;
            _finished = finished;
        }

        public string Title { get; set; }

        public IMenu Menu { get; } = new Menu();

        public MenuInflater MenuInflater { get; }

        internal ICallback Callback { get; }

        public void Finish()
        {
            if (!_done)
            {
                _done = true;
                Callback.OnDestroyActionMode(this);
                _finished();
            }
        }

        public interface ICallback : Android.Runtime.IJavaObject
        {
            bool OnActionItemClicked(ActionMode mode, IMenuItem item);

            bool OnCreateActionMode(ActionMode mode, IMenu menu);

            void OnDestroyActionMode(ActionMode mode);

            bool OnPrepareActionMode(ActionMode mode, IMenu menu);
        }
    }
}
