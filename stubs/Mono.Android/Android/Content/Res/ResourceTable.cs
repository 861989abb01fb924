// Stand-in for the resource table of an Android package: the app's Resource class (found by reflection) and its resource files,
// which the app assembly embeds as Resources/<kind>/<name>.xml|.png and Assets/<name>.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Content.Res
{
    /// <summary>
    /// Maps resource kinds and names to the int values of the app's Resource class, found by
    /// reflection, plus the framework ids, and opens the resource files the app assembly embeds.
    /// Unlike aapt, which fixes every id when it builds the package, an id missing from that class
    /// gets its number only when it is first asked for, counting up from 0x7f0ff000, so its value
    /// follows the order of lookups.
    /// </summary>
    internal static class ResourceTable
    {
        internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        static readonly object _lock = new object();
        static readonly Dictionary<string, Dictionary<string, int>> _byName = new Dictionary<string, Dictionary<string, int>>();
        static readonly Dictionary<string, Dictionary<int, string>> _byValue = new Dictionary<string, Dictionary<int, string>>();
        static Dictionary<string, string> _values;
        static int _nextId = 0x7f0ff000;

        internal static Assembly App { get; private set; }

        internal static void Load(Assembly app)
        {
            lock (_lock)
            {
                App = app;
                _byName.Clear();
                _byValue.Clear();
                _values = null;
                Type resource = app.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
                if (resource != null)
                {
                    foreach (Type kind in resource.GetNestedTypes())
                    {
                        AddFields(kind.Name, kind);
                    }
                }
                AddFields("android:Id", typeof(Android.Resource.Id));
            }
        }

        static void AddFields(string kind, Type type)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
            {
                Add(kind, field.Name, (int)field.GetValue(null));
            }
        }

        static void Add(string kind, string name, int value)
        {
            if (!_byName.TryGetValue(kind, out var names))
            {
                _byName[kind] = names = new Dictionary<string, int>();
                _byValue[kind] = new Dictionary<int, string>();
            }
            names[name] = value;
            _byValue[kind].TryAdd(value, name);
        }

        /// <summary>The value of Resource.{kind}.{name}; an id the Resource class lacks gets a new value, as aapt would give it.</summary>
        internal static int Find(string kind, string name)
        {
            lock (_lock)
            {
                if (Lookup(kind, name) is int value)
                {
                    return value;
                }
                if (kind != "Id")
                {
                    throw new InvalidOperationException($"No resource {kind}.{name} in the app's Resource class");
                }
                Add(kind, name, _nextId);
                return _nextId++;
            }
        }

        internal static int? Lookup(string kind, string name)
        {
            lock (_lock)
            {
                return _byName.TryGetValue(kind, out var names) && names.TryGetValue(name, out int value) ? value : (int?)null;
            }
        }

        internal static string NameOf(string kind, int value)
        {
            lock (_lock)
            {
                return _byValue.TryGetValue(kind, out var names) && names.TryGetValue(value, out string name) ? name : null;
            }
        }

        internal static Stream Open(string logicalName)
        {
            return App?.GetManifestResourceStream(logicalName) ?? throw new FileNotFoundException("No resource " + logicalName + " in the app", logicalName);
        }

        internal static XElement Xml(string folder, string kind, int id)
        {
            string name = NameOf(kind, id) ?? throw new InvalidOperationException($"Resource ID #0x{id:x} is not a {kind}");
            using (Stream stream = Open($"Resources/{folder}/{name}.xml"))
            {
                return XDocument.Load(stream).Root;
            }
        }

        /// <summary>A value of values/strings.xml or values/colors.xml, by name.</summary>
        internal static string Value(string name)
        {
            lock (_lock)
            {
                if (_values == null)
                {
                    _values = new Dictionary<string, string>();
                    foreach (string file in new[] { "strings", "colors" })
                    {
                        if (App?.GetManifestResourceInfo($"Resources/values/{file}.xml") == null)
                        {
                            continue;
                        }
                        using (Stream stream = Open($"Resources/values/{file}.xml"))
                        {
                            foreach (XElement element in XDocument.Load(stream).Root.Elements())
                            {
                                // Text is stored as the element holds it, with no handling of
                                // escapes such as \' or \n, which Android applies to string
                                // resources.
                                _values[element.Name.LocalName + "/" + (string)element.Attribute("name")] = element.Value;
                            }
                        }
                    }
                }
                return _values.TryGetValue(name, out string value) ? value : throw new InvalidOperationException("No resource value " + name);
            }
        }

        /// <summary>A literal, or the value of "@string/x".</summary>
        internal static string Text(string value)
        {
            return value != null && value.StartsWith("@string/") ? Value(value.Substring(1)) : value;
        }

        /// <summary>The id of "@+id/x", "@id/x", "@android:id/x" or "@drawable/x".</summary>
        internal static int Reference(string value)
        {
            string[] parts = value.TrimStart('@', '+').Split('/');
            return parts[0] == "android:id"
                ? Find("android:Id", char.ToUpperInvariant(parts[1][0]) + parts[1].Substring(1))
                : Find(char.ToUpperInvariant(parts[0][0]) + parts[0].Substring(1), parts[1]);
        }
    }
}
