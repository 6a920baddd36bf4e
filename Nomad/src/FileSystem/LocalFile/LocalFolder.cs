/*
 * Represents a local directory whose listings are built lazily. Each enumeration reads the disk
 * again and wraps every entry as a LocalFolder or LocalFile with this folder as its parent.
 * IsChild compares paths as text, not by asking the disk, and uses the case rule of
 * LocalItem.PathComparison.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Nomad.FileSystem.Virtual;

namespace Nomad.FileSystem.LocalFile
{
	/// <summary>
	/// A folder on a local disk.
	/// </summary>
	public class LocalFolder : LocalItem, IVirtualFolder
	{
		public LocalFolder(DirectoryInfo info, IVirtualFolder parent) : base(info, parent) { }

		public IEnumerable<IVirtualItem> GetContent()
		{
			foreach (FileSystemInfo info in ((DirectoryInfo)Info).EnumerateFileSystemInfos())
			{
				DirectoryInfo folder = info as DirectoryInfo;
				yield return folder != null ? (IVirtualItem)new LocalFolder(folder, this) : new LocalFile((FileInfo)info, this);
			}
		}

		public IEnumerable<IVirtualFolder> GetFolders()
		{
			foreach (DirectoryInfo folder in ((DirectoryInfo)Info).EnumerateDirectories())
				yield return new LocalFolder(folder, this);
		}

		public bool IsChild(IVirtualItem Item)
		{
			// Trailing separators are trimmed first, so "C:\a\b\" gives the parent "C:\a" rather
			// than "C:\a\b". Trimming both sides below lets a root such as "C:\" match the parent
			// "C:\" of "C:\x".
			string parent = Path.GetDirectoryName(Item.FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
			return parent != null && String.Equals(parent.TrimEnd(Path.DirectorySeparatorChar),
				FullName.TrimEnd(Path.DirectorySeparatorChar), PathComparison);
		}

		public bool Equals(IVirtualFolder other)
		{
			return Equals((IVirtualItem)other);
		}

		public void Dispose()
		{
		}
	}
}
