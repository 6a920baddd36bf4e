using System;
using System.Collections.Generic;
using System.IO;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Represents a virtual cached folder.
    /// </summary>
    public interface IVirtualCachedFolder : IVirtualFolder
    {
        /// <summary>
        /// Clears the cache.
        /// </summary>
        void ClearContentCache();
        /// <summary>
        /// Returns the cached folder content or an empty enumerator.
        /// </summary>
        IEnumerable<IVirtualItem> GetCachedContent();
        /// <summary>
        /// Gets the current state of the cached content, so callers can tell whether
        /// GetCachedContent reflects the folder yet.
        /// </summary>
        CacheState CacheState { get; }
        /// <summary>
        /// Raised when a single child item changes, typically after RaiseChanged is called by the
        /// directory watcher.
        /// </summary>
        event EventHandler<VirtualItemChangedEventArgs> OnChanged;
        /// <summary>
        /// Raised when the cached content as a whole is replaced or cleared, for example after
        /// ClearContentCache; views should then re-read GetCachedContent.
        /// </summary>
        event EventHandler CachedContentChanged;

        /// <summary>
        /// Used by the navigation service directory watcher to report changes to this item.
        /// </summary>
        void RaiseChanged(WatcherChangeTypes changeType, IVirtualItem item);
    }
}
