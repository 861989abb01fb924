// Stand-in for Android.App.DownloadManager: it really downloads the URI, in the background, into the device's external
// storage folder (Host.ExternalStorageDirectory); the host prints each finished download.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;

namespace Android.App
{
    public enum DownloadVisibility
    {
        Visible = 0,
        VisibleNotifyCompleted = 1,
        Hidden = 2,
    }

    public class DownloadManager : Java.Lang.Object
    {
        public const string ActionViewDownloads = "android.intent.action.VIEW_DOWNLOADS";

        static readonly HttpClient _http = new HttpClient();
        static long _lastId;

        internal DownloadManager()
        {
        }

        public static DownloadManager FromContext(Context context) => (DownloadManager)context.GetSystemService(Context.DownloadService);

        /// <summary>
        /// Title, MIME type and notification visibility are stored but not used here; Android shows
        /// them in its download notification. The returned id comes from a counter shared by every
        /// manager.
        /// </summary>
        public long Enqueue(Request request)
        {
            string uri = request.Uri.ToString();
            string path = request.Destination ?? Path.Combine(Host.ExternalStorageDirectory, Android.OS.Environment.DirectoryDownloads, uri.Split('?')[0].Split('/').Last());
            Host.DownloadStarted();
            Task.Run(async () =>
            {
                try
                {
                    byte[] data = await _http.GetByteArrayAsync(uri);
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllBytes(path, data);
                    Host.DownloadFinished(uri, path, null);
                }
                catch (Exception e)
                {
                    Host.DownloadFinished(uri, path, e);
                }
            });
            return Interlocked.Increment(ref _lastId);
        }

        public class Request : Java.Lang.Object
        {
            public Request(Android.Net.Uri uri)
            {
                Uri = uri;
            }

            internal Android.Net.Uri Uri { get; }

            internal string Destination { get; private set; }

            public string Title { get; private set; }

            public string MimeType { get; private set; }

            public DownloadVisibility NotificationVisibility { get; private set; }

            public Request SetDestinationInExternalPublicDir(string dirType, string subPath)
            {
                Destination = Path.Combine(Host.ExternalStorageDirectory, dirType, subPath);
                return this;
            }

            public Request SetTitle(string title)
            {
                Title = title;
                return this;
            }

            public Request SetMimeType(string mimeType)
            {
                MimeType = mimeType;
                return this;
            }

            public Request SetNotificationVisibility(DownloadVisibility visibility)
            {
                NotificationVisibility = visibility;
                return this;
            }
        }
    }
}
