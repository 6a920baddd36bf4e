/*
 * Checks the virtual item comparers against a real temporary folder holding one folder and three
 * files of known sizes. The constructor lists the folder once through FileSystemManager. Each sort
 * test sorts a copy of that fixed array and compares the joined names with an expected string.
 * Other tests check comparer equality, hash codes and the comparer's text form. xUnit builds a new
 * instance per test, so every test gets a fresh folder, and Dispose deletes it with all its
 * content.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Nomad.Commons.Collections;
using Nomad.Commons.Text;
using Nomad.FileSystem.Property;
using Nomad.FileSystem.Virtual;
using Xunit;

namespace Nomad.Tests
{
    public class FileSystemComparerTests : IDisposable
    {
        /// <summary>
        /// A Guid in the name keeps this folder apart from other runs and other test classes. The
        /// field initializer creates the folder before the constructor body runs.
        /// </summary>
        private readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "comparer-" + Guid.NewGuid())).FullName;
        private readonly IVirtualItem[] Items;

        public FileSystemComparerTests()
        {
            Directory.CreateDirectory(Path.Combine(Folder, "b"));
            // The sizes make size order (a10.txt 10, B.doc 20, a2.txt 30) differ from both plain
            // name order and natural name order, so each InlineData row can tell which sort key
            // was used.
            File.WriteAllBytes(Path.Combine(Folder, "a10.txt"), new byte[10]);
            File.WriteAllBytes(Path.Combine(Folder, "a2.txt"), new byte[30]);
            File.WriteAllBytes(Path.Combine(Folder, "B.doc"), new byte[20]);
            // The content is read once here. Every test then sorts a copy, so no test depends on
            // the order another test left behind.
            Items = ((IVirtualFolder)new FileSystemManager().FromFullName(Folder, VirtualItemType.Folder)).GetContent().ToArray();
        }

        public void Dispose() { Directory.Delete(Folder, true); }

        private string Sorted(VirtualItemComparer comparer)
        {
            // The copy keeps the shared Items array in its listing order.
            var list = Items.ToList();
            list.SortParallel(comparer);
            return string.Join(" ", list.Select(item => item.Name));
        }

        /// <summary>
        /// Natural order compares runs of digits as numbers, so a2 sorts before a10, while Default
        /// compares character by character and puts a10 first because '1' &lt; '2'. FoldersFirst
        /// keeps b in front even when the sort is descending. In the ascending Size row, the folder
        /// b leads even without FoldersFirst. In the Extension row, b has no extension and comes
        /// first, then .doc, then the two .txt files, with natural names breaking the tie.
        /// </summary>
        [Theory]
        [InlineData(VirtualProperty.Name, ListSortDirection.Ascending, NameComparison.Natural | NameComparison.FoldersFirst, "b a2.txt a10.txt B.doc")]
        [InlineData(VirtualProperty.Name, ListSortDirection.Descending, NameComparison.Natural | NameComparison.FoldersFirst, "b B.doc a10.txt a2.txt")]
        [InlineData(VirtualProperty.Name, ListSortDirection.Ascending, NameComparison.Default, "a10.txt a2.txt b B.doc")]
        [InlineData(VirtualProperty.Size, ListSortDirection.Ascending, NameComparison.Default, "b a10.txt B.doc a2.txt")]
        [InlineData(VirtualProperty.Size, ListSortDirection.Descending, NameComparison.FoldersFirst, "b a2.txt B.doc a10.txt")]
        [InlineData(VirtualProperty.Extension, ListSortDirection.Ascending, NameComparison.Natural, "b B.doc a2.txt a10.txt")]
        public void ComparerSortsByPropertyThenName(int propertyId, ListSortDirection direction, NameComparison comparison, string expected)
        {
            Assert.Equal(expected, Sorted(new VirtualItemComparer(propertyId, direction, comparison)));
        }

        [Fact]
        public void CustomOrderPutsListedNamesFirst()
        {
            // Listed names match without regard to case ('B.DOC' finds B.doc) and keep their
            // listed order. The rest follow in the inner comparer's order, natural names without
            // FoldersFirst, which puts a2.txt before b.
            var comparer = new CustomOrderItemComparer(new VirtualItemComparer(0, ListSortDirection.Ascending, NameComparison.Natural), new[] { "B.DOC", "a10.txt" });
            Assert.Equal("B.doc a10.txt a2.txt b", Sorted(comparer));
        }

        [Fact]
        public void ComparersEqualBySettingsAndOrder()
        {
            // Equality rests on property, direction and name comparison. Building from another
            // comparer and then adding a NameComparison gives an equal object with an equal hash,
            // while changing only the direction does not.
            var natural = new VirtualItemComparer(VirtualProperty.Size, ListSortDirection.Descending, NameComparison.Natural);
            Assert.Equal(natural, new VirtualItemComparer(new VirtualItemComparer(VirtualProperty.Size, ListSortDirection.Descending), NameComparison.Natural));
            Assert.Equal(natural.GetHashCode(), new VirtualItemComparer(VirtualProperty.Size, ListSortDirection.Descending, NameComparison.Natural).GetHashCode());
            Assert.NotEqual(natural, new VirtualItemComparer(natural, ListSortDirection.Ascending));

            // CustomOrderItemComparer equality ignores the case of the listed names but not their
            // order. It never equals a plain VirtualItemComparer with the same settings, and two
            // comparers with null lists are equal.
            var custom = new CustomOrderItemComparer(natural, new[] { "x", "y" });
            var same = new CustomOrderItemComparer(natural, new[] { "X", "y" });
            Assert.Equal(custom, same);
            Assert.Equal(custom.GetHashCode(), same.GetHashCode());
            Assert.NotEqual(custom, new CustomOrderItemComparer(natural, new[] { "y", "x" }));
            Assert.NotEqual<VirtualItemComparer>(natural, custom);
            Assert.Equal(new CustomOrderItemComparer(natural, null), new CustomOrderItemComparer(natural, null));
        }

        [Fact]
        public void ComparerRoundTripsThroughText()
        {
            var comparer = new VirtualItemComparer(VirtualProperty.LastWriteTime, ListSortDirection.Descending, NameComparison.Natural | NameComparison.FoldersFirst);
            string text = XmlSerializable.ObjectToString(comparer);
            // The text joins the property id, the direction and the flag names with semicolons;
            // LastWriteTime shows as 8 here.
            Assert.Equal("8;Descending;Natural, FoldersFirst", text);
            // Parsing the text back must give an equal comparer, so the round trip depends on the
            // equality checked in the test above.
            Assert.Equal(comparer, XmlSerializable.StringToObject<VirtualItemComparer>(text));
        }
    }
}
