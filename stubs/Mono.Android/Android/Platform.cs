// Stand-in for the small Android platform types: the framework's own resource ids, the manifest permissions, Android.OS,
// Android.Net.Uri, Android.Provider, Android.Database and Android.Util.
using System;
using System.Linq;
using System.Net;

namespace Android
{
    /// <summary>
    /// Framework types imitated with fixed data: the framework's resource ids and a permission name
    /// as constants, a Uri kept as its raw text, and a screen whose metrics are preset.
    /// </summary>
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Content = 0x01020002;
            public const int List = 0x0102000a;
            public const int Message = 0x0102000b;
            public const int Text1 = 0x01020014;
            public const int Title = 0x01020016;
            public const int Button1 = 0x01020019;
            public const int Button2 = 0x0102001a;
            public const int Button3 = 0x0102001b;
            public const int Custom = 0x0102002b;
        }

        public sealed class Layout
        {
            public const int SimpleListItem1 = 0x01090003;
        }
    }

    public sealed class Manifest
    {
        public sealed class Permission
        {
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
    }

    public interface IBinder : Android.Runtime.IJavaObject
    {
    }

    public static class Environment
    {
        public static readonly string DirectoryDownloads = "Download";
    }
}

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        readonly string _text;

        Uri(string text)
        {
            _text = text;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public static Uri FromParts(string scheme, string ssp, string fragment)
        {
            return new Uri(scheme + ":" + System.Uri.EscapeDataString(ssp) + (fragment == null ? "" : "#" + System.Uri.EscapeDataString(fragment)));
        }

        public string Scheme => _text.Contains(':') ? _text.Substring(0, _text.IndexOf(':')) : null;

        public string Host => System.Uri.TryCreate(_text, UriKind.Absolute, out System.Uri uri) ? uri.Host : null;

        /// <summary>The decoded value of the first query parameter of that name ('+' reads as a space, as on Android).</summary>
        public string GetQueryParameter(string key)
        {
            string query = _text.Split('#')[0];
            int start = query.IndexOf('?');
            if (start < 0)
            {
                return null;
            }
            return query.Substring(start + 1).Split('&')
                .Select(p => p.Split(new[] { '=' }, 2))
                .Where(p => WebUtility.UrlDecode(p[0]) == key)
                .Select(p => p.Length > 1 ? WebUtility.UrlDecode(p[1]) : string.Empty)
                .FirstOrDefault();
        }

        public override string ToString() => _text;
    }
}

namespace Android.Provider
{
    public sealed class ContactsContract
    {
        public sealed class CommonDataKinds
        {
            public sealed class Email
            {
                public static Android.Net.Uri ContentUri { get; } = Android.Net.Uri.Parse("content://com.android.contacts/data/emails");

                public static class InterfaceConsts
                {
                    public const string Data = "data1";
                }
            }
        }
    }
}

namespace Android.Database
{
    public interface ICursor : Android.Runtime.IJavaObject
    {
        bool MoveToFirst();

        int GetColumnIndex(string columnName);

        string GetString(int columnIndex);

        void Close();
    }

    public abstract class DataSetObserver : Java.Lang.Object
    {
        public virtual void OnChanged()
        {
        }
    }
}

namespace Android.Util
{
    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
        int AttributeCount { get; }

        string GetAttributeName(int index);

        string GetAttributeValue(int index);

        string GetAttributeValue(string namespaceUri, string name);
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5,
    }

    /// <summary>A phone-sized screen: 1080 x 1920 pixels at 420 dpi.</summary>
    public sealed class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// These values hold from construction here, while Android's constructor leaves every field
        /// zero until the system fills it.
        /// </summary>
        public float Density { get; set; } = 2.625f;

        public float ScaledDensity { get; set; } = 2.625f;

        public int WidthPixels { get; set; } = 1080;

        public int HeightPixels { get; set; } = 1920;

        public float Xdpi { get; set; } = 420f;
    }

    public static class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                case ComplexUnitType.Pt: return value * metrics.Xdpi / 72f;
                case ComplexUnitType.In: return value * metrics.Xdpi;
                case ComplexUnitType.Mm: return value * metrics.Xdpi / 25.4f;
                // Any unit other than the five scaled ones returns the value unchanged here, while
                // Android does so only for Px and returns 0 for an unknown unit.
                default: return value;
            }
        }
    }
}
