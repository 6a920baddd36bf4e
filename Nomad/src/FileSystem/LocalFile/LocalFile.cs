/*
 * Wraps a local file as a virtual file. The base item answers the shared properties and asks
 * GetExtraProperty for the file-only ones, and Open returns a FileStream on the full path, moved
 * to the start offset.
 */
using System.IO;
using Nomad.FileSystem.Property;
using Nomad.FileSystem.Virtual;

namespace Nomad.FileSystem.LocalFile
{
	/// <summary>
	/// A file on a local disk; its streams are <see cref="FileStream"/>s.
	/// </summary>
	public class LocalFile : LocalItem, IVirtualFile, IOpenFileService
	{
		public LocalFile(FileInfo info, IVirtualFolder parent) : base(info, parent) { }

		public string Extension { get { return Info.Extension; } }

		protected override object GetExtraProperty(int propertyId)
		{
			switch (propertyId)
			{
				case VirtualProperty.Extension: return Info.Extension;
				case VirtualProperty.Size: return ((FileInfo)Info).Length;
				default: return null;
			}
		}

		public bool CanSeek { get { return true; } }

		public Stream Open(FileMode mode, FileAccess access, FileShare share, FileOptions options, long startOffset)
		{
			FileStream stream = new FileStream(FullName, mode, access, share, 4096, options);
			// A zero or negative offset leaves the position where FileStream put it for the given
			// mode.
			if (startOffset > 0)
				stream.Position = startOffset;
			return stream;
		}
	}
}
