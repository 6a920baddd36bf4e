using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Nomad.FileSystem.LocalFile;

namespace Nomad.FileSystem.Virtual
{
	/// <summary>
	/// Hands each full name to the registered file system that serves its URI scheme; local disks are registered from the start.
	/// </summary>
	public class FileSystemManager : IFileSystemManager
	{
		private readonly List<IVirtualFileSystemCreator> FileSystems = new List<IVirtualFileSystemCreator>();

		public FileSystemManager()
		{
			RegisterFileSystem(new LocalFileSystemCreator());
		}

		public void RegisterFileSystem(IVirtualFileSystemCreator fileSystem)
		{
			FileSystems.Add(fileSystem);
		}

		public IEnumerator<IVirtualFileSystemCreator> GetEnumerator()
		{
			return FileSystems.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public IEnumerable<IVirtualFolder> GetRootFolders()
		{
			return FileSystems.SelectMany(fileSystem => fileSystem.GetRootFolders());
		}

		public IVirtualItem FromFullName(string fullName, VirtualItemType type)
		{
			return FromFullName(fullName, type, null, null);
		}

		public IVirtualItem FromFullName(string fullName, VirtualItemType type, IVirtualFolder current)
		{
			return FromFullName(fullName, type, current, null);
		}

		/// <summary>
		/// A name with a URI scheme goes to the file system serving it; any other name is a local path,
		/// relative names taken from the local path of <paramref name="current"/> (or the working folder).
		/// Returns <c>null</c> when no file system serves the scheme.
		/// </summary>
		public IVirtualItem FromFullName(string fullName, VirtualItemType type, IVirtualFolder current, IVirtualFolder parent)
		{
			if (fullName == null)
				throw new ArgumentNullException("fullName");
			Uri uri;
			if (!fullName.Contains("://") || !Uri.TryCreate(fullName, UriKind.Absolute, out uri))
			{
				string folder = current != null ? GetLocalPath(current) : null;
				uri = new Uri(Path.GetFullPath(folder != null ? Path.Combine(folder, fullName) : fullName));
			}
			IVirtualFileSystemCreator creator = FileSystems.FirstOrDefault(
				fileSystem => fileSystem.SupportedUriSchemes.Contains(uri.Scheme, StringComparer.OrdinalIgnoreCase));
			return creator != null ? creator.FromUri(uri, type, parent) : null;
		}

		/// <summary>
		/// Local items are IsLocalFile; items with <see cref="IOpenFileService"/> can also be created, opened and read.
		/// </summary>
		public VirtualItemCapabilities GetCapabilities(IVirtualItem item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			VirtualItemCapabilities capabilities = VirtualItemCapabilities.None;
			if (item is IGetFileSystemInfoService)
				capabilities |= VirtualItemCapabilities.IsLocalFile;
			if (item is IOpenFileService)
				capabilities |= VirtualItemCapabilities.CanCreate | VirtualItemCapabilities.CanOpen | VirtualItemCapabilities.CanOpenRead;
			return capabilities;
		}

		public string GetLocalPath(IVirtualItem item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			IGetFileSystemInfoService local = item as IGetFileSystemInfoService;
			return local != null ? local.Info.FullName : null;
		}

		public Stream Create(IVirtualItem item)
		{
			return GetOpenService(item).Create();
		}

		public Stream Open(IVirtualItem item, FileMode mode)
		{
			return GetOpenService(item).Open(mode);
		}

		public Stream Open(IVirtualItem item, FileMode mode, FileAccess access)
		{
			return GetOpenService(item).Open(mode, access);
		}

		public Stream Open(IVirtualItem item, FileMode mode, FileAccess access, FileShare share)
		{
			return GetOpenService(item).Open(mode, access, share);
		}

		public Stream OpenRead(IVirtualItem item)
		{
			return GetOpenService(item).OpenRead();
		}

		public Stream OpenWrite(IVirtualItem item)
		{
			return GetOpenService(item).OpenWrite();
		}

		private static IOpenFileService GetOpenService(IVirtualItem item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			IOpenFileService service = item as IOpenFileService;
			if (service == null)
				throw new InvalidOperationException("The item has no stream: " + item.FullName);
			return service;
		}
	}
}
