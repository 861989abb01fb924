// Stand-in for Android.Content: the context (resources, assets, system services, starting activities), intents, the content
// resolver (the contacts app's provider only) and the app's resources read from the files the app assembly embeds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";
        public const string DownloadService = "download";

        public Context ApplicationContext => Host.Application;

        public Resources Resources => Resources.Instance;

        public AssetManager Assets { get; } = new AssetManager();

        public ContentResolver ContentResolver { get; } = new ContentResolver();

        public Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case LayoutInflaterService: return new LayoutInflater(this);
                case InputMethodService: return new InputMethodManager();
                case DownloadService: return new DownloadManager();
                default: return null;
            }
        }

        public Drawable GetDrawable(int id) => Resources.Drawable(id);

        public string GetString(int resId) => Resources.GetString(resId);

        public virtual void StartActivity(Intent intent) => Host.Started(intent, null);
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x04000000,
        NewTask = 0x10000000,
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        readonly Dictionary<string, string> _extras = new Dictionary<string, string>();

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public ActivityFlags Flags { get; set; }

        /// <summary>The intent a chooser offers.</summary>
        public Intent Target { get; private set; }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            _extras[name] = value;
            return this;
        }

        public static Intent CreateChooser(Intent target, string title) => new Intent(ActionChooser) { Target = target }.PutExtra(ExtraTitle, title);

        public override string ToString()
        {
            return string.Join(" ", new[] { Action, Data?.ToString() }.Concat(_extras.Select(e => $"{e.Key}=\"{e.Value}\"")).Where(s => s != null))
                + (Target == null ? "" : $" [{Target}]");
        }
    }

    public enum DialogButtonType
    {
        Neutral = -3,
        Negative = -2,
        Positive = -1,
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }

    public class ActivityNotFoundException : Java.Lang.Throwable
    {
    }

    /// <summary>The contacts app's provider is the only one installed here; other queries find nothing.</summary>
    public sealed class ContentResolver : Java.Lang.Object
    {
        /// <summary>
        /// Projection, selection, selection arguments and sort order are all ignored here, so every
        /// row and column the contacts app gives comes back. Android's resolver passes them to the
        /// provider, which uses them to pick columns, filter rows and sort.
        /// </summary>
        public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder) => Android.Provider.ContactsApp.Query(uri);
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }
}

namespace Android.Content.Res
{
    public sealed class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

        public string GetString(int id) => ResourceTable.Value("string/" + ResourceTable.NameOf("String", id));

        public Color GetColor(int id) => Color.ParseColor(ResourceTable.Value("color/" + ResourceTable.NameOf("Color", id)));

        /// <summary>drawable/name.png (its size read), or a drawable/name.xml such as a selector.</summary>
        internal Drawable Drawable(int id)
        {
            string name = ResourceTable.NameOf("Drawable", id) ?? throw new InvalidOperationException($"Resource ID #0x{id:x} is not a drawable");
            if (ResourceTable.App.GetManifestResourceInfo($"Resources/drawable/{name}.png") == null)
            {
                ResourceTable.Open($"Resources/drawable/{name}.xml").Dispose();
                // An XML drawable comes back here as a plain Drawable carrying only its name.
                // Android inflates it into the matching type instead, such as a StateListDrawable
                // for a selector.
                return new Drawable { Name = "@drawable/" + name };
            }
            using (var stream = new MemoryStream())
            {
                ResourceTable.Open($"Resources/drawable/{name}.png").CopyTo(stream);
                byte[] data = stream.ToArray();
                return new BitmapDrawable(BitmapFactory.DecodeByteArray(data, 0, data.Length)) { Name = "@drawable/" + name };
            }
        }
    }

    public sealed class AssetManager : Java.Lang.Object
    {
        public Stream Open(string fileName) => ResourceTable.Open("Assets/" + fileName);
    }
}
