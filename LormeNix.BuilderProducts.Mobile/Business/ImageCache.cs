/*
 * Serves image bytes by URL, first from an in-memory concurrent dictionary and otherwise from the
 * web request manager, using up to three retries and a ten-second timeout. After each store,
 * expired entries are evicted first, then the soonest-expiring ones until the running byte total
 * fits the size limit. That running total lives in _cacheSize and is only changed while the
 * dictionary is locked. ImageCacheEntry pairs the bytes with an absolute expiry on the local
 * clock. ImageLoader reads an embedded PNG resource into a byte array.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using LormeNix.BuilderProducts.BusinessLayer.Client;

namespace LormeNix.BuilderProducts.Mobile.Business
{
    public sealed class ImageCache : IImageCache
    {
        private readonly ConcurrentDictionary<string, ImageCacheEntry> _imageCache = new ConcurrentDictionary<string, ImageCacheEntry>();
        private readonly IWebRequestManager _webRequestManager;
        private readonly TimeSpan _cacheLifeSpan = TimeSpan.FromMinutes(30);
        /// <summary>
        /// The limit is 25 × 1,048,576 bytes.
        /// </summary>
        private readonly int _maxCacheSize = 26214400; // 25 megabyte cache
        /// <summary>
        /// The timeout is converted back to whole milliseconds (10000) when it is passed to the
        /// request manager.
        /// </summary>
        private readonly TimeSpan _timeout = TimeSpan.FromMilliseconds(10000);
        private readonly int _maxRetries = 3;
        /// <summary>
        /// This is the sum of the Data lengths counted for the stored keys and is compared against
        /// _maxCacheSize during eviction.
        /// </summary>
        private int _cacheSize;

        public ImageCache(IWebRequestManager webRequestManager)
        {
            if (webRequestManager == null)
                throw new ArgumentNullException(nameof(webRequestManager));
            _webRequestManager = webRequestManager;
        }

        /// <summary>
        /// A blank or whitespace URL skips both lookup and fetch. A cache hit with cacheData true
        /// is stored again, which renews its expiry to thirty minutes from now. A failed or
        /// unsuccessful request caches nothing.
        /// </summary>
        public byte[] GetImageData(string url, bool cacheData = true)
        {
            byte[] bytes = null;

            if (!string.IsNullOrWhiteSpace(url))
            {
                if (_imageCache.TryGetValue(url, out ImageCacheEntry cacheEntry))
                {
                    bytes = cacheEntry.Data;
                }
                else
                {
                    // The response is disposed when the else block ends, and .Result blocks the
                    // calling thread until the body has been read.
                    using var response = _webRequestManager.Get(url, null, _maxRetries, (int)_timeout.TotalMilliseconds);
                    if (response != null && response.IsSuccessStatusCode)
                    {
                        bytes = response.Content.ReadAsByteArrayAsync().Result;
                    }
                }

                if (cacheData && bytes != null)
                {
                    UpdateCache(url, bytes);
                }
            }

            // Callers get an empty array rather than null for a blank URL or a failed fetch.
            return bytes ?? new byte[0];
        }

        /// <summary>
        /// The byte total grows only for keys not yet present; an existing key just gets a new
        /// entry with a fresh lifespan.
        /// </summary>
        private void UpdateCache(string url, byte[] bytes)
        {
            if (bytes != null)
            {
                // Locking the dictionary instance makes size bookkeeping and eviction run one
                // writer at a time; reads in GetImageData do not take this lock.
                lock (_imageCache)
                {
                    if (!_imageCache.ContainsKey(url))
                    {
                        _cacheSize += bytes.Length;
                    }
                    _imageCache[url] = new ImageCacheEntry(bytes, _cacheLifeSpan);
                    RemoveOldCacheEntries();
                }
            }
        }

        /// <summary>
        /// Example: A (10 MB, earliest expiry), B (14 MB) and a newly added C (2 MB, latest expiry)
        /// total 26 MB, which is over 25 MB; A is taken first, leaving 16 MB, and the loop stops,
        /// so the newest entry is removed last.
        /// </summary>
        private void RemoveOldCacheEntries()
        {
            List<string> keys = new List<string>();
            // Expired entries are subtracted first so their bytes never force live entries out.
            foreach (var cachedData in _imageCache.Where(x => x.Value.IsExpired))
            {
                keys.Add(cachedData.Key);
                _cacheSize -= cachedData.Value.Data.Length;
            }

            if (_cacheSize > _maxCacheSize)
            {
                // Keys already marked as expired are excluded so their length is not subtracted
                // twice.
                var cacheEntries = _imageCache.Where(x => !keys.Contains(x.Key)).OrderBy(x => x.Value.Expiration).ToList();
                while (_cacheSize > _maxCacheSize && cacheEntries.Count > 0)
                {
                    var entry = cacheEntries.First();
                    keys.Add(entry.Key);
                    _cacheSize -= entry.Value.Data.Length;
                    cacheEntries.Remove(entry);
                }
            }

            // Removal waits until this point so the dictionary is not changed while the queries
            // above are enumerating it.
            foreach (string key in keys)
            {
                _imageCache.TryRemove(key, out _);
            }
        }
    }
    
    public sealed class ImageCacheEntry
    {
        private readonly byte[] _data;
        private readonly DateTime _expiration;

        public ImageCacheEntry(byte[] data, TimeSpan lifeSpan)
        {
            _data = data;
            // Expiry uses local DateTime.Now, the same clock IsExpired compares against.
            _expiration = DateTime.Now + lifeSpan;
        }

        public byte[] Data
        {
            get { return _data; }
        }

        public DateTime Expiration
        {
            get { return _expiration; }
        }

        public bool IsExpired
        {
            // The comparison is strict, so an entry whose expiry equals the current time still
            // counts as live.
            get { return DateTime.Now > _expiration; }
        }
    }
    
    public sealed class ImageLoader : IImageLoader
    {
        private readonly Common.DisplayStringResolver _displayStringResolver;

        public ImageLoader(Common.DisplayStringResolver displayStringResolver)
        {
            // The exception is thrown without a parameter name.
            _displayStringResolver = displayStringResolver ?? throw new ArgumentNullException();
        }

        public byte[] GetEmbeddedImage(Common.ConnectorGroups.ConnectorGroup connectorGroup)
        {
            byte[] result = null;
            _displayStringResolver.GetEnumDisplayName(connectorGroup);
            // The resource name is fixed; if no such resource is embedded, the stream is null and
            // the method returns null.
            using (System.IO.Stream resource = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("LormeNix.BuilderProducts.Mobile.Resources.GroupImages.Angles.png"))
            {
                if (resource != null)
                {
                    // The buffer is sized from the resource stream's Length.
                    result = new byte[resource.Length];
                    resource.Read(result, 0, (int)resource.Length);
                }
            }
            return result;
        }
    }
}
