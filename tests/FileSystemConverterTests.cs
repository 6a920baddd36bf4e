/*
 * Checks the text that the file system property type converters produce: sizes in dynamic,
 * kilobyte and byte formats, attribute letters, hex hashes and CRCs, file ids and relevance stars.
 * It also checks the sample text each converter returns when asked for a PropertyMeasure. The
 * constructor fixes the thread culture so that separators in the expected strings do not vary.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Threading;
using Nomad.FileSystem.Property;
using Xunit;

namespace Nomad.Tests
{
    public class FileSystemConverterTests
    {
        public FileSystemConverterTests()
        {
            // The invariant culture fixes '.' as the decimal point and ',' as the group separator,
            // so strings such as "1.5 KB" and "1,234,567" hold on any machine. The constructor
            // runs before each test on the thread that runs it.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// Dynamic leaves values under 1024 as bare bytes (512) and divides larger ones by powers
        /// of 1024: 1536/1024 = 1.5 KB, 1572864/1024² = 1.5 MB, 2684354560/1024³ = 2.5 GB.
        /// Kilobytes turns 5242880 into 5,120 KB but leaves 1000 as plain bytes.
        /// </summary>
        [Theory]
        [InlineData(512L, SizeFormat.Dynamic, "512")]
        [InlineData(1536L, SizeFormat.Dynamic, "1.5 KB")]
        [InlineData(1572864L, SizeFormat.Dynamic, "1.5 MB")]
        [InlineData(2684354560L, SizeFormat.Dynamic, "2.5 GB")]
        [InlineData(5242880L, SizeFormat.Kilobytes, "5,120 KB")]
        [InlineData(1000L, SizeFormat.Kilobytes, "1000")]
        [InlineData(1234567L, SizeFormat.Bytes, "1,234,567")]
        public void FormatSizePicksUnit(long size, SizeFormat format, string expected)
        {
            Assert.Equal(expected, SizeTypeConverter.FormatSize(size, format));
        }

        /// <summary>
        /// Attributes print at the fixed positions of the full sample "acdehrps", with '-' for each
        /// absent flag: Archive|Hidden gives a---h---. The CRC width follows the value type, four
        /// hex digits for a short and eight for an int. A file id of -1 as long prints as unsigned
        /// 2^64-1 and is padded to 20 digits. Relevance 0 gives empty text, 85 one star, 170 two
        /// and 171 three.
        /// </summary>
        [Theory]
        [InlineData(typeof(SizeTypeConverter), 2048, "2 KB")]
        [InlineData(typeof(AttributesTypeConverter), FileAttributes.Archive | FileAttributes.Hidden, "a---h---")]
        [InlineData(typeof(AttributesTypeConverter), FileAttributes.ReadOnly | FileAttributes.ReparsePoint | FileAttributes.Directory, "--d--rp-")]
        [InlineData(typeof(HashConverter), new byte[] { 0x0f, 0xa0, 0x01 }, "0fa001")]
        [InlineData(typeof(CrcTypeConveter), (short)-1, "ffff")]
        [InlineData(typeof(CrcTypeConveter), 0x1A, "0000001a")]
        [InlineData(typeof(FileIdTypeConverter), -1L, "18446744073709551615")]
        [InlineData(typeof(FileIdTypeConverter), 42UL, "00000000000000000042")]
        [InlineData(typeof(RelevanceTypeConverter), (byte)0, "")]
        [InlineData(typeof(RelevanceTypeConverter), (byte)85, "*")]
        [InlineData(typeof(RelevanceTypeConverter), (byte)170, "**")]
        [InlineData(typeof(RelevanceTypeConverter), (byte)171, "***")]
        public void ConverterWritesText(Type converter, object value, string expected)
        {
            Assert.Equal(expected, ((TypeConverter)Activator.CreateInstance(converter)).ConvertToString(value));
        }

        [Theory]
        [InlineData(typeof(SizeTypeConverter), "93.13 GB")]
        [InlineData(typeof(DateTimeTypeConverter), "2000-10-30 23:59")]
        [InlineData(typeof(AttributesTypeConverter), "acdehrps")]
        public void ConverterGivesMeasureSample(Type converter, string expected)
        {
            // A null value with PropertyMeasure as the target type returns a fixed sample instead
            // of a converted value.
            var measure = (PropertyMeasure)((TypeConverter)Activator.CreateInstance(converter)).ConvertTo(null, typeof(PropertyMeasure));
            Assert.Equal(expected, measure.Sample);
        }
    }
}
