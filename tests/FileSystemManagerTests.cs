/*
 * Exercises FileSystemManager on a temporary folder that holds a subfolder and a five-byte text
 * file with a fixed write time. The tests list content and read its properties, resolve names
 * given as absolute, relative and URI forms, and check capabilities and read and write streams.
 * The constructor builds the folder for each test, and Dispose removes it.
 */
using System;
using System.IO;
using System.Linq;
using Nomad.FileSystem.Property;
using Nomad.FileSystem.Virtual;
using Xunit;

namespace Nomad.Tests
{
    public class FileSystemManagerTests : IDisposable
    {
        private readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "manager-" + Guid.NewGuid())).FullName;
        private readonly FileSystemManager Manager = new FileSystemManager();

        public FileSystemManagerTests()
        {
            Directory.CreateDirectory(Path.Combine(Folder, "sub"));
            File.WriteAllText(Path.Combine(Folder, "note.txt"), "hello");
            // A fixed write time lets the LastWriteTime property be compared exactly.
            File.SetLastWriteTime(Path.Combine(Folder, "note.txt"), new DateTime(2020, 1, 2, 3, 4, 5));
        }

        public void Dispose() { Directory.Delete(Folder, true); }

        [Fact]
        public void FolderListsContentWithProperties()
        {
            var folder = (IVirtualFolder)Manager.FromFullName(Folder, VirtualItemType.Folder);
            // The test does not rely on GetContent's order. Sorting by name makes items[0] the
            // file and items[1] the folder.
            var items = folder.GetContent().OrderBy(item => item.Name).ToArray();
            Assert.Equal(new[] { "note.txt", "sub" }, items.Select(item => item.Name));
            IVirtualItem file = items[0], sub = items[1];
            // "hello" is five bytes, hence a size of 5.
            Assert.Equal(5L, file[VirtualProperty.Size]);
            Assert.Equal(".txt", file[VirtualProperty.Extension]);
            Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), file[VirtualProperty.LastWriteTime]);
            // The folder has no size and the file offers no MD5 hash, so both report
            // PropertyAvailability.None instead of a value.
            Assert.Equal(PropertyAvailability.None, sub.GetPropertyAvailability(VirtualProperty.Size));
            Assert.Equal(PropertyAvailability.None, file.GetPropertyAvailability(VirtualProperty.Md5Hash));
            Assert.True(((FileAttributes)sub[VirtualProperty.Attributes]).HasFlag(FileAttributes.Directory));
            Assert.Equal(new[] { "sub" }, folder.GetFolders().Select(item => item.Name));
            Assert.True(folder.IsChild(file));
            // IsChild is false for the folder itself.
            Assert.False(folder.IsChild(folder));
            Assert.Equal(folder, file.Parent);
            // A subfolder resolved separately by its own path still has a Parent equal to the
            // listing folder, so this equality does not need the same instance.
            Assert.Equal(folder, Manager.FromFullName(Path.Combine(Folder, "sub"), VirtualItemType.Folder).Parent);
        }

        [Fact]
        public void FromFullNameResolvesRelativeNamesUnknownTypesAndSchemes()
        {
            // A trailing slash is accepted, and the name is the last path part. Unknown lets the
            // manager pick file or folder from what is on disk.
            var folder = (IVirtualFolder)Manager.FromFullName(Folder + "/", VirtualItemType.Unknown);
            Assert.Equal(Path.GetFileName(Folder), folder.Name);
            // A relative name resolves against the folder passed as the third argument.
            Assert.IsAssignableFrom<IVirtualFile>(Manager.FromFullName("note.txt", VirtualItemType.Unknown, folder));
            // A file URI resolves like a plain path. The ftp URI below and a name that is not on
            // disk both give null.
            Assert.IsAssignableFrom<IVirtualFolder>(Manager.FromFullName(new Uri(Path.Combine(Folder, "sub")).AbsoluteUri, VirtualItemType.Unknown));
            Assert.Null(Manager.FromFullName("missing", VirtualItemType.Unknown, folder));
            Assert.Null(Manager.FromFullName("ftp://127.0.0.1/x", VirtualItemType.File));
            // GetLocalPath turns an item resolved relatively back into its full disk path.
            Assert.Equal(Path.Combine(Folder, "sub"), Manager.GetLocalPath(Manager.FromFullName("sub", VirtualItemType.Folder, folder)));
        }

        [Fact]
        public void CapabilitiesAndStreams()
        {
            var file = Manager.FromFullName(Path.Combine(Folder, "note.txt"), VirtualItemType.File);
            var folder = Manager.FromFullName(Folder, VirtualItemType.Folder);
            var capabilities = Manager.GetCapabilities(file);
            // A file can be opened for reading. A folder reports only IsLocalFile, which matches
            // the InvalidOperationException that OpenRead throws for it below.
            Assert.True(capabilities.HasFlag(VirtualItemCapabilities.IsLocalFile | VirtualItemCapabilities.CanOpenRead));
            Assert.Equal(VirtualItemCapabilities.IsLocalFile, Manager.GetCapabilities(folder));

            using (var reader = new StreamReader(Manager.OpenRead(file)))
                Assert.Equal("hello", reader.ReadToEnd());
            // Create makes a file for an item whose name is not yet on disk. Disposing the writer
            // flushes "made" before it is read back.
            using (var writer = new StreamWriter(Manager.Create(Manager.FromFullName("new.txt", VirtualItemType.File, (IVirtualFolder)folder))))
                writer.Write("made");
            Assert.Equal("made", File.ReadAllText(Path.Combine(Folder, "new.txt")));
            Assert.Throws<InvalidOperationException>(() => Manager.OpenRead(folder));
            Assert.Throws<ArgumentNullException>(() => Manager.OpenRead(null));
        }
    }
}
