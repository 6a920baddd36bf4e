/*
 * Wraps one FileSystemInfo and answers the shared item members from it. Names, attributes and
 * times come straight from the info, and properties that only a file or only a folder has come
 * from GetExtraProperty. Identity is the full path, compared with the platform's case rule. When
 * no parent is given, one is built from the disk on first request.
 */
using System;
using System.IO;
using Nomad.FileSystem.Property;
using Nomad.FileSystem.Virtual;

namespace Nomad.FileSystem.LocalFile
{
	/// <summary>
	/// A folder or file on a local disk, wrapping its <see cref="FileSystemInfo"/>.
	/// </summary>
	public abstract class LocalItem : IVirtualItem, IGetFileSystemInfoService
	{
		/// <summary>Paths ignore case on Windows only.</summary>
		internal static readonly StringComparison PathComparison =
			Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;

		private readonly FileSystemInfo _Info;
		private IVirtualFolder _Parent;

		protected LocalItem(FileSystemInfo info, IVirtualFolder parent)
		{
			_Info = info;
			_Parent = parent;
		}

		public FileSystemInfo Info { get { return _Info; } }
		public string Name { get { return _Info.Name; } }
		public string FullName { get { return _Info.FullName; } }
		public string ShortName { get { return _Info.Name; } }
		public FileAttributes Attributes { get { return _Info.Attributes; } }

		public IVirtualFolder Parent
		{
			get
			{
				if (_Parent == null)
				{
					// A drive root has no parent directory, so _Parent stays null and is looked up
					// again on every call.
					DirectoryInfo parent = _Info is FileInfo ? ((FileInfo)_Info).Directory : ((DirectoryInfo)_Info).Parent;
					if (parent != null)
						_Parent = new LocalFolder(parent, null);
				}
				return _Parent;
			}
		}

		public object this[int propertyId]
		{
			get
			{
				switch (propertyId)
				{
					case VirtualProperty.Name: return _Info.Name;
					case VirtualProperty.Attributes: return _Info.Attributes;
					case VirtualProperty.CreationTime: return _Info.CreationTime;
					case VirtualProperty.LastWriteTime: return _Info.LastWriteTime;
					case VirtualProperty.LastAccessTime: return _Info.LastAccessTime;
					default: return GetExtraProperty(propertyId);
				}
			}
		}

		/// <summary>Returns the value of a property only files or only folders have, or <c>null</c>.</summary>
		protected virtual object GetExtraProperty(int propertyId)
		{
			return null;
		}

		public PropertyAvailability GetPropertyAvailability(int propertyId)
		{
			// A property counts as available whenever its value is non-null, so this reads the
			// value to decide.
			return this[propertyId] != null ? PropertyAvailability.Normal : PropertyAvailability.None;
		}

		public bool Equals(IVirtualItem other)
		{
			// Matching the concrete type keeps a file and a folder with the same path unequal.
			return other != null && other.GetType() == GetType() && String.Equals(other.FullName, FullName, PathComparison);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as IVirtualItem);
		}

		public override int GetHashCode()
		{
			// Where case is ignored, upper-casing keeps the hash consistent with Equals, so
			// "A.txt" and "a.txt" hash alike on Windows.
			return PathComparison == StringComparison.Ordinal ? FullName.GetHashCode() : FullName.ToUpperInvariant().GetHashCode();
		}

		public override string ToString()
		{
			return FullName;
		}
	}
}
