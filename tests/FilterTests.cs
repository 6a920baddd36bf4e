/*
 * Checks the virtual item filters against one 1000-byte file with a fixed write time and a last
 * access ten days back, plus the folder that holds it. AssertMatch asks each filter twice: once
 * with the raw FileSystemInfo and once with a LocalFile or LocalFolder wrapping it, so both filter
 * interfaces must agree. The last test checks that filters compare equal by their settings and not
 * by how they were built. Dispose deletes the folder.
 */
using System;
using System.IO;
using Nomad.Commons;
using Nomad.FileSystem.LocalFile;
using Nomad.FileSystem.Virtual;
using Nomad.FileSystem.Virtual.Filter;
using Xunit;

namespace Nomad.Tests
{
    public class FilterTests : IDisposable
    {
        private readonly DirectoryInfo Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "filter-" + Guid.NewGuid()));
        private readonly FileInfo File1000;

        public FilterTests()
        {
            File1000 = new FileInfo(Path.Combine(Folder.FullName, "data.bin"));
            File.WriteAllBytes(File1000.FullName, new byte[1000]);
            File.SetLastWriteTime(File1000.FullName, new DateTime(2020, 5, 10, 14, 30, 20));
            // The access time counts back from today, so the "not older than" cases hold whatever
            // day the tests run.
            File.SetLastAccessTime(File1000.FullName, DateTime.Today.AddDays(-10));
            // Refresh reloads the length and the times after they were set, so the cached FileInfo
            // carries them.
            File1000.Refresh();
        }

        public void Dispose() { Folder.Delete(true); }

        /// <summary>Both IsMatch overloads give the expected answer.</summary>
        private static void AssertMatch(object filter, FileSystemInfo info, bool expected)
        {
            // The item wraps the same info object, so both IsMatch calls see identical names,
            // lengths and times.
            IVirtualItem item = info is FileInfo ? (IVirtualItem)new LocalFile((FileInfo)info, null) : new LocalFolder((DirectoryInfo)info, null);
            Assert.Equal(expected, ((IFileSystemInfoFilter)filter).IsMatch(info));
            Assert.Equal(expected, ((IVirtualItemFilter)filter).IsMatch(item));
        }

        /// <summary>
        /// Wildcard matching ignores case ('*.TXT' matches a.txt) and covers the whole name: '?'
        /// stands for one character, so a?.txt rejects abc.txt, and a.txt rejects a.txt.bak.
        /// NotEqual inverts the result. The RegEx rows match case-insensitively, so ^a\d+\. accepts
        /// A12.doc.
        /// </summary>
        [Theory]
        [InlineData(NamePatternCondition.Equal, NamePatternComparision.Wildcards, "*.TXT", "a.txt", true)]
        [InlineData(NamePatternCondition.Equal, NamePatternComparision.Wildcards, "a?.txt", "ab.txt", true)]
        [InlineData(NamePatternCondition.Equal, NamePatternComparision.Wildcards, "a?.txt", "abc.txt", false)]
        [InlineData(NamePatternCondition.Equal, NamePatternComparision.Wildcards, "a.txt", "a.txt.bak", false)]
        [InlineData(NamePatternCondition.NotEqual, NamePatternComparision.Wildcards, "*.txt", "a.txt", false)]
        [InlineData(NamePatternCondition.NotEqual, NamePatternComparision.Wildcards, "*.txt", "a.doc", true)]
        [InlineData(NamePatternCondition.Equal, NamePatternComparision.RegEx, @"^a\d+\.", "A12.doc", true)]
        [InlineData(NamePatternCondition.Equal, NamePatternComparision.RegEx, @"^a\d+\.", "ab.doc", false)]
        public void NameFilterMatchesPattern(NamePatternCondition condition, NamePatternComparision comparision, string pattern, string name, bool expected)
        {
            // The file is never created, because only its name is tested.
            AssertMatch(new VirtualItemNameFilter(condition, comparision, pattern), new FileInfo(Path.Combine(Folder.FullName, name)), expected);
        }

        /// <summary>
        /// The file is 1000 bytes. Equals is exact, so 999 fails. Smaller and Larger are strict:
        /// Smaller than 1000 fails, while Smaller than 1 KB (1024) passes. Between includes both
        /// ends, so 500..1000 passes, and NotBetween is its opposite, so 1..2 MB leaves the file
        /// outside. PercentOf25 allows a quarter either side of From: 800 reaches exactly 1000, but
        /// 790 stops at 987.5. PercentOf50 from 2000 reaches down to 1000, but from 2100 only to
        /// 1050.
        /// </summary>
        [Theory]
        [InlineData(SizeComparision.Ignore, 0, 0, SizeUnit.Byte, true)]
        [InlineData(SizeComparision.Equals, 1000, 0, SizeUnit.Byte, true)]
        [InlineData(SizeComparision.Equals, 999, 0, SizeUnit.Byte, false)]
        [InlineData(SizeComparision.Smaller, 1000, 0, SizeUnit.Byte, false)]
        [InlineData(SizeComparision.Smaller, 1, 0, SizeUnit.KiloByte, true)]
        [InlineData(SizeComparision.Larger, 999, 0, SizeUnit.Byte, true)]
        [InlineData(SizeComparision.Between, 500, 1000, SizeUnit.Byte, true)]
        [InlineData(SizeComparision.Between, 1001, 2000, SizeUnit.Byte, false)]
        [InlineData(SizeComparision.NotBetween, 500, 1000, SizeUnit.Byte, false)]
        [InlineData(SizeComparision.NotBetween, 1, 2, SizeUnit.MegaByte, true)]
        [InlineData(SizeComparision.PercentOf25, 800, 0, SizeUnit.Byte, true)]
        [InlineData(SizeComparision.PercentOf25, 790, 0, SizeUnit.Byte, false)]
        [InlineData(SizeComparision.PercentOf50, 2000, 0, SizeUnit.Byte, true)]
        [InlineData(SizeComparision.PercentOf50, 2100, 0, SizeUnit.Byte, false)]
        public void SizeFilterComparesFileLength(SizeComparision comparision, long from, long to, SizeUnit unit, bool expected)
        {
            AssertMatch(new VirtualItemSizeFilter(comparision, from, to, unit), File1000, expected);
        }

        [Fact]
        public void SizeFilterNeverMatchesFolder()
        {
            // Even Ignore rejects a folder, so a size filter only ever lets files through.
            AssertMatch(new VirtualItemSizeFilter(SizeComparision.Ignore, 0), Folder, false);
        }

        /// <summary>
        /// The write time is 2020-05-10 14:30:20, and only the day counts. On matches that day
        /// despite the time. Before and After are strict on whole days. Between includes its end
        /// day, so 05-01..05-10 matches although 14:30 is past the start of the 10th.
        /// </summary>
        [Theory]
        [InlineData(DateComparision.Ignore, "2000-01-01", "2000-01-01", true)]
        [InlineData(DateComparision.On, "2020-05-10", "2020-05-10", true)]
        [InlineData(DateComparision.On, "2020-05-11", "2020-05-11", false)]
        [InlineData(DateComparision.Before, "2020-05-10", "2020-05-10", false)]
        [InlineData(DateComparision.Before, "2020-05-11", "2020-05-11", true)]
        [InlineData(DateComparision.After, "2020-05-09", "2020-05-09", true)]
        [InlineData(DateComparision.After, "2020-05-10", "2020-05-10", false)]
        [InlineData(DateComparision.Between, "2020-05-01", "2020-05-10", true)]
        [InlineData(DateComparision.Between, "2020-05-11", "2020-06-01", false)]
        [InlineData(DateComparision.NotBetween, "2020-05-01", "2020-05-10", false)]
        [InlineData(DateComparision.NotBetween, "2020-05-11", "2020-06-01", true)]
        public void DateFilterComparesDay(DateComparision comparision, string from, string to, bool expected)
        {
            AssertMatch(new VirtualItemDateFilter(comparision, DateTime.Parse(from), DateTime.Parse(to)), File1000, expected);
        }

        /// <summary>
        /// The last access is midnight ten days ago. Ten days and two weeks reach back to it, while
        /// nine days and one week do not, so the bound is inclusive. One month and one year reach
        /// it as well.
        /// </summary>
        [Theory]
        [InlineData(10, DateUnit.Day, true)]
        [InlineData(9, DateUnit.Day, false)]
        [InlineData(2, DateUnit.Week, true)]
        [InlineData(1, DateUnit.Week, false)]
        [InlineData(1, DateUnit.Month, true)]
        [InlineData(1, DateUnit.Year, true)]
        public void DateFilterNotOlderThanReadsChosenPart(int count, DateUnit unit, bool expected)
        {
            // DatePart switches the filter from its default date part to the last access time.
            AssertMatch(new VirtualItemDateFilter(count, unit) { DatePart = ItemDateTimePart.LastAccessTime }, File1000, expected);
            // The write time is years old.
            AssertMatch(new VirtualItemDateFilter(count, unit), File1000, false);
        }

        /// <summary>
        /// The time of day is 14:30:20. At compares hours and minutes, so 14:30 matches and 14:31
        /// does not. Before 14:30 fails and After 14:30 passes because the 20 seconds count.
        /// HoursOf1 from 15:30 is 59:40 away and matches, while 16:00 is 1:29:40 away and fails.
        /// HoursOf6 from 08:31 is 5:59:20 away and matches, while 08:00 is 6:30:20 away and fails.
        /// </summary>
        [Theory]
        [InlineData(TimeComparision.Ignore, "00:00", "00:00", true)]
        [InlineData(TimeComparision.At, "14:30", "14:30", true)]
        [InlineData(TimeComparision.At, "14:31", "14:31", false)]
        [InlineData(TimeComparision.Before, "15:00", "15:00", true)]
        [InlineData(TimeComparision.Before, "14:30", "14:30", false)]
        [InlineData(TimeComparision.After, "14:30", "14:30", true)]
        [InlineData(TimeComparision.After, "15:00", "15:00", false)]
        [InlineData(TimeComparision.Between, "14:00", "15:00", true)]
        [InlineData(TimeComparision.Between, "15:00", "16:00", false)]
        [InlineData(TimeComparision.NotBetween, "14:00", "15:00", false)]
        [InlineData(TimeComparision.NotBetween, "15:00", "16:00", true)]
        [InlineData(TimeComparision.HoursOf1, "15:30", "15:30", true)]
        [InlineData(TimeComparision.HoursOf1, "16:00", "16:00", false)]
        [InlineData(TimeComparision.HoursOf6, "08:31", "08:31", true)]
        [InlineData(TimeComparision.HoursOf6, "08:00", "08:00", false)]
        public void TimeFilterComparesTimeOfDay(TimeComparision comparision, string from, string to, bool expected)
        {
            AssertMatch(new VirtualItemTimeFilter(comparision, TimeSpan.Parse(from), TimeSpan.Parse(to)), File1000, expected);
        }

        [Theory]
        [InlineData(FileAttributes.Directory, (FileAttributes)0, true, false)]
        [InlineData((FileAttributes)0, FileAttributes.Directory, false, true)]
        [InlineData(FileAttributes.Directory | FileAttributes.Hidden, (FileAttributes)0, false, false)]
        [InlineData((FileAttributes)0, FileAttributes.Hidden, true, true)]
        public void AttributeFilterNeedsIncludeAndNoExclude(FileAttributes include, FileAttributes exclude, bool folder, bool file)
        {
            // A match needs every include flag present and no exclude flag present. Directory
            // passes the folder but not the file, and excluding Directory flips that.
            // Directory|Hidden fails the folder because it is not hidden. Excluding Hidden passes
            // both, since neither is hidden.
            var filter = new VirtualItemAttributeFilter(include, exclude);
            AssertMatch(filter, Folder, folder);
            AssertMatch(filter, File1000, file);
        }

        [Fact]
        public void FiltersEqualByContent()
        {
            // The one-argument name filter equals the explicit Wildcards one, but the NotEqual
            // condition makes two name filters differ.
            Assert.True(new VirtualItemNameFilter("*.txt").Equals(new VirtualItemNameFilter(NamePatternComparision.Wildcards, "*.txt")));
            Assert.False(new VirtualItemNameFilter("*.txt").Equals(new VirtualItemNameFilter(NamePatternCondition.NotEqual, "*.txt")));
            // A short size filter equals one with 0 and Byte spelled out, and a filter never
            // equals a filter of another type.
            Assert.True(new VirtualItemSizeFilter(SizeComparision.Larger, 5).Equals(new VirtualItemSizeFilter(SizeComparision.Larger, 5, 0, SizeUnit.Byte)));
            Assert.False(new VirtualItemSizeFilter(SizeComparision.Larger, 5).Equals(new VirtualItemAttributeFilter()));
            var date = new VirtualItemDateFilter(3, DateUnit.Week);
            Assert.True(date.Equals(new VirtualItemDateFilter(3, DateUnit.Week)));
            // DatePart takes part in equality, as does the time comparison kind below.
            Assert.False(date.Equals(new VirtualItemDateFilter(3, DateUnit.Week) { DatePart = ItemDateTimePart.CreationTime }));
            Assert.False(new VirtualItemTimeFilter(TimeComparision.At, TimeSpan.Zero).Equals(new VirtualItemTimeFilter(TimeComparision.Before, TimeSpan.Zero)));
            Assert.True(new VirtualItemAttributeFilter(FileAttributes.Hidden).Equals(new VirtualItemAttributeFilter(FileAttributes.Hidden, 0)));
        }
    }
}
