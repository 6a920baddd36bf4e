/*
 * Extension methods that shorten calls to the five-argument IOpenFileService.Open by filling in
 * mode, access and share defaults. Every overload throws ArgumentNullException on a null service
 * before forwarding, and always passes FileOptions.None and 0L as the last two arguments.
 */
using System;
using System.IO;

namespace Nomad.FileSystem.Virtual
{
	public static class ChangeVirtualFileExtender
	{
		public static Stream Create(this IOpenFileService file)
		{
			if (file == null) throw new ArgumentNullException();
			return file.Open(FileMode.Create, FileAccess.Write, FileShare.None, FileOptions.None, 0L);
		}

		public static Stream Open(this IOpenFileService file, FileMode mode)
		{
			if (file == null) throw new ArgumentNullException();
			// FileMode.Append only permits write access, so Append gets Write while every other
			// mode gets ReadWrite.
			return file.Open(mode, mode == FileMode.Append ? FileAccess.Write : FileAccess.ReadWrite, FileShare.None, FileOptions.None, 0L);
		}

		public static Stream Open(this IOpenFileService file, FileMode mode, FileAccess access)
		{
			if (file == null) throw new ArgumentNullException();
			return file.Open(mode, access, FileShare.None, FileOptions.None, 0L);
		}

		public static Stream Open(this IOpenFileService file, FileMode mode, FileAccess access, FileShare share)
		{
			if (file == null) throw new ArgumentNullException();
			return file.Open(mode, access, share, FileOptions.None, 0L);
		}

		public static Stream OpenRead(this IOpenFileService file)
		{
			if (file == null) throw new ArgumentNullException();
			// Only the read shortcut lets other openers share the file for reading; the others
			// pass FileShare.None.
			return file.Open(FileMode.Open, FileAccess.Read, FileShare.Read, FileOptions.None, 0L);
		}

		public static Stream OpenWrite(this IOpenFileService file)
		{
			if (file == null) throw new ArgumentNullException();
			return file.Open(FileMode.OpenOrCreate, FileAccess.Write, FileShare.None, FileOptions.None, 0L);
		}
	}
}
