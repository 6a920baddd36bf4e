/*
 * Checks the Commons helpers with small examples whose answers are known, comparing each result
 * with a plain LINQ result or a literal. The collection tests compare parallel and sequential
 * helpers with LINQ; the parsing tests use tables of inputs where a null expectation means
 * rejection; the collection tests check key equality rules; and the action test drives a notify
 * icon through an action and a minimal command. Tests run one at a time for the reason given with
 * the assembly attribute.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Nomad.Commons;
using Nomad.Commons.Collections;
using Nomad.Commons.Controls.Actions;
using Nomad.Commons.Drawing;
using Nomad.Commons.Plugin;
using Nomad.Commons.Text;
using Xunit;

// Windows Forms measures text through libgdiplus/pango under Mono, which is not thread-safe: run tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Nomad.Tests
{
    public class CommonsTests
    {
        [Theory]
        [InlineData(100)]
        [InlineData(5000)]
        public void SortsParallelAndSequential(int count)
        {
            // Seeding with the count makes every run build the same list.
            var random = new Random(count);
            // With values below 1000 and up to 5000 entries there are duplicates, so the sorts
            // must handle equal keys.
            var list = Enumerable.Range(0, count).Select(i => random.Next(1000)).ToList();
            var expected = list.OrderBy(i => i).ToList();
            // A separate copy, so the two sorts work on independent lists.
            var copy = new List<int>(list);
            list.SortParallel();
            // The reversed comparer sorts in descending order, which is checked against the
            // reversed ascending list.
            copy.SortSequental(Comparer<int>.Create((x, y) => y.CompareTo(x)));
            Assert.Equal(expected, list);
            Assert.Equal(Enumerable.Reverse(expected), copy);
        }

        [Fact]
        public void WhereParallelKeepsOrderAndDropsNothing()
        {
            // ProcessorCount * 16 + 1 items leave one over after an even split among processors,
            // for example 129 with 8 processors.
            var source = Enumerable.Range(0, Environment.ProcessorCount * 16 + 1).ToList();
            Assert.Equal(source, source.WhereParallel(i => true).ToList());
            // Compared as sequences, so the order must match as well as the values.
            Assert.Equal(source.Where(i => i % 3 == 0), source.WhereParallel(i => i % 3 == 0));
        }

        /// <summary>
        /// A null expectation means TryParse must return false and leave version null. Under these
        /// rows AnyVersion takes two to four parts, Long rejects "3.2", and commas or spaces pass
        /// only with Comma or Ignorespace.
        /// </summary>
        [Theory]
        [InlineData("3.2", VersionStyles.AnyVersion, "3.2")]
        [InlineData("3.2.1", VersionStyles.Long, "3.2.1")]
        [InlineData("3,2.0,1", VersionStyles.Full | VersionStyles.Comma, "3.2.0.1")]
        [InlineData(" 3 . 2 ", VersionStyles.Short | VersionStyles.Ignorespace, "3.2")]
        [InlineData("3.2", VersionStyles.Long, null)]
        [InlineData("3,2", VersionStyles.AnyVersion, null)]
        [InlineData(" 3.2", VersionStyles.AnyVersion, null)]
        [InlineData("3", VersionStyles.AnyVersion, null)]
        [InlineData("1.2.3.4.5", VersionStyles.AnyVersion, null)]
        [InlineData("", VersionStyles.AnyVersion, null)]
        public void VersionTryParse(string text, VersionStyles styles, string expected)
        {
            Version version;
            Assert.Equal(expected != null, VersionHelper.TryParse(text, styles, out version));
            Assert.Equal(expected, version?.ToString());
        }

        [Fact]
        public void VersionTryParseRejectsBadStyles()
        {
            Version version;
            // Bad styles throw instead of returning false: Comma without a version length, and 64,
            // which is not a defined flag.
            Assert.Throws<InvalidOperationException>(() => VersionHelper.TryParse("1.2", VersionStyles.Comma, out version));
            Assert.Throws<System.ComponentModel.InvalidEnumArgumentException>(() => VersionHelper.TryParse("1.2", (VersionStyles)64, out version));
        }

        [Fact]
        public void IconLocationParsesAndPrints()
        {
            // The quotes around the file name are removed, and the index follows the comma.
            var location = IconLocation.TryParse("\"shell32.dll\",4");
            Assert.Equal("shell32.dll", location.IconFileName);
            Assert.Equal(4, location.IconIndex);
            Assert.Equal("shell32.dll,4", location.ToString());
            // Equality ignores quotes and the case of the file name.
            Assert.Equal(location, new IconLocation("\"SHELL32.dll\"", 4));
            // A non-numeric index parses as 0 instead of failing, while an empty quoted name or
            // null gives null.
            Assert.Equal(0, IconLocation.TryParse("a.ico,x").IconIndex);
            Assert.Null(IconLocation.TryParse("\"\",1"));
            Assert.Null(IconLocation.TryParse(null));
        }

        [Fact]
        public void XmlSerializableRoundTripsAndCopiesShallowNodes()
        {
            Assert.Equal("12.5", XmlSerializable.ObjectToString(12.5));
            Assert.Equal(12.5, XmlSerializable.StringToObject<double>("12.5"));
            // Zero, the type's default, is written as null, and an empty string reads back as the
            // default.
            Assert.Null(XmlSerializable.ObjectToString(0));
            Assert.Equal(0, XmlSerializable.StringToObject<int>(""));

            var output = new StringWriter();
            // Copying each node as it is read rebuilds the element, attribute, empty element, text
            // and comment; the writer prints the empty element as <b />.
            using (var reader = XmlReader.Create(new StringReader("<a x=\"1\"><b/>text<!--c--></a>")))
            using (var writer = XmlWriter.Create(output, new XmlWriterSettings { OmitXmlDeclaration = true }))
                while (reader.Read())
                    XmlSerializable.WriteShallowNode(reader, writer);
            Assert.Equal("<a x=\"1\"><b />text<!--c--></a>", output.ToString());
        }

        [Fact]
        public void IconCollectionIsADictionaryBySize()
        {
            var icons = IconCollection.Create();
            var image = new Bitmap(1, 1);
            // Width and height together form the key, so 32x16 and 16x32 are different keys.
            icons.Add(new Size(32, 16), image);
            // The indexer adds a new key, as a dictionary would.
            icons[new Size(16, 16)] = image;
            Assert.True(icons.ContainsKey(new Size(32, 16)));
            Assert.False(icons.ContainsKey(new Size(16, 32)));
            Assert.Equal(new[] { new Size(16, 16), new Size(32, 16) }, icons.Keys.OrderBy(s => s.Width));
            Assert.Same(image, icons.First(p => p.Key.Width == 32).Value);
            Assert.True(icons.Remove(new Size(32, 16)));
            Assert.Single(icons);
        }

        [Fact]
        public void CultureLanguageComparesParents()
        {
            // Both cultures share the parent language en but differ in region.
            Assert.True(new CultureInfo("en-US").IsLanguageEqualTo(new CultureInfo("en-GB")));
            Assert.False(new CultureInfo("de-DE").IsLanguageEqualTo(new CultureInfo("en-US")));
            // Comparing with null gives false instead of throwing.
            Assert.False(new CultureInfo("de-DE").IsLanguageEqualTo(null));
        }

        [Fact]
        public void PluginCollectionsKeyByGuidAndFoldedPath()
        {
            var guid = Guid.NewGuid();
            var disabled = new DisabledExtensionCollection();
            disabled.Add(guid);
            // Adding the same Guid twice keeps one entry; the indexer gives null for a Guid that
            // is not present.
            disabled.Add(guid);
            Assert.Single(disabled);
            Assert.NotNull(disabled[guid]);
            disabled.Remove(guid);
            Assert.Null(disabled[guid]);

            var cache = new PluginAssemblyCacheCollection();
            cache.Add(new PluginAssemblyCacheElement { AssemblyPath = "/Plugins/A.dll" });
            // Lookup and Remove ignore the case of the path.
            Assert.Equal("/Plugins/A.dll", cache["/PLUGINS/a.DLL"].AssemblyPath);
            cache.Remove("/plugins/a.dll");
            Assert.Empty(cache);
        }

        private class TestCommand : IAction
        {
            /// <summary>
            /// Visible only, so the first Update shows the icon.
            /// </summary>
            public ActionState State = ActionState.Visible;
            public object Executed;
            public bool Execute(object source, object target) { Executed = target; return true; }
            public ActionState Update(object source, object target) { return State; }
        }

        [Fact]
        public void NotifyIconLinkFollowsActionTextAndVisibleState()
        {
            var command = new TestCommand();
            var action = new ActionBase(command) { Text = "One" };
            // Supplies the target when Execute is called with a null target.
            action.GetTarget += (sender, e) => e.Target = "default target";
            using (var icon = new NotifyIcon())
            using (var link = new ActionNotifyIconLink(action, icon))
            {
                Assert.Equal("One", icon.Text);
                action.Text = "Two";
                Assert.Equal("Two", icon.Text);
                // Each Update passes the command's state on to the icon's Visible property.
                action.Update(null, null);
                Assert.True(icon.Visible);
                command.State = ActionState.None;
                action.Update(null, null);
                Assert.False(icon.Visible);
                Assert.True(action.Execute(icon, null));
                Assert.Equal("default target", command.Executed);
                // Once the link is disposed, text changes no longer reach the icon.
                link.Dispose();
                action.Text = "Three";
                Assert.Equal("Two", icon.Text);
            }
        }
    }
}
