using System;
using System.IO;

namespace Nomad.Commons.IO
{
    /// <summary>
    /// Runs file system operations inside the process that serves this object.
    /// </summary>
    public class FileSystemProxy : MarshalByRefObject
    {
        /// <summary>Creates the folder <paramref name="path"/>.</summary>
        public void CreateFolder(string path)
        {
            Directory.CreateDirectory(path);
        }

        /// <summary>Deletes the file or the folder (with its content) <paramref name="path"/>.</summary>
        public void Delete(string path)
        {
            if (Directory.Exists(path))
                Directory.Delete(path, true);
            else
                File.Delete(path);
        }

        /// <summary>Moves or renames the file or folder <paramref name="source"/> to <paramref name="dest"/>.</summary>
        public void Move(string source, string dest)
        {
            if (Directory.Exists(source))
                Directory.Move(source, dest);
            else
                File.Move(source, dest);
        }

        /// <summary>Opens a stream on the file <paramref name="path"/>.</summary>
        public Stream Open(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return new FileStream(path, mode, access, share);
        }
    }
}
