using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Nomad.FileSystem.Virtual;

namespace Nomad.FileSystem.LocalFile
{
	/// <summary>
	/// Creates the items of local disks from "file" URIs.
	/// </summary>
	public class LocalFileSystemCreator : Component, IVirtualFileSystemCreator
	{
		/// <summary>Returns the root folder of each logical drive.</summary>
		public IEnumerable<IVirtualFolder> GetRootFolders()
		{
			foreach (string drive in Directory.GetLogicalDrives())
				yield return new LocalFolder(new DirectoryInfo(drive), null);
		}

		/// <summary>
		/// Returns a folder or a file for the URI's local path; with <see cref="VirtualItemType.Unknown"/> the disk decides,
		/// and a path that doesn't exist gives <c>null</c>.
		/// </summary>
		public IVirtualItem FromUri(Uri itemUri, VirtualItemType itemType, IVirtualFolder parent)
		{
			if (itemUri == null)
				throw new ArgumentNullException("itemUri");
			string path = itemUri.LocalPath;
			if (itemType == VirtualItemType.Unknown)
				itemType = Directory.Exists(path) ? VirtualItemType.Folder : File.Exists(path) ? VirtualItemType.File : VirtualItemType.Unknown;
			switch (itemType)
			{
				case VirtualItemType.Folder: return new LocalFolder(new DirectoryInfo(path), parent);
				case VirtualItemType.File: return new LocalFile(new FileInfo(path), parent);
				default: return null;
			}
		}

		public IEnumerable<string> SupportedUriSchemes
		{
			get { return new string[] { Uri.UriSchemeFile }; }
		}
	}
}
