/*
 * Checks utility pieces. FTrace.Except is expected to write one formatted line to FTrace.LogFile,
 * every public string resource must resolve to text, and Last and Pop must throw
 * InvalidOperationException on an empty list.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Obrotro.XaAdminMobile.Util;
using Xunit;

namespace Obrotro.XaAdminMobile.Tests
{
    public class UtilTests
    {
        [Fact]
        public void ExceptWritesATimestampedLineToTheLog()
        {
            // A fresh GUID picks out this test's line among earlier log lines; Single then demands
            // exactly one match.
            string marker = Guid.NewGuid().ToString();

            FTrace.Except(MethodBase.GetCurrentMethod(), new InvalidOperationException(marker));

            // FileShare.ReadWrite lets the log be read even if the writer still holds it open.
            using (var stream = new FileStream(FTrace.LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
            {
                string line = reader.ReadToEnd().Split('\n').Single(l => l.Contains(marker));
                // The line is expected to hold a time with milliseconds, a three-digit bracketed
                // field, then the class and method name and the exception type.
                Assert.Matches(new Regex(@"^\d\d:\d\d:\d\d:\d{3}:\[\d{3}\]: .*UtilTests\.ExceptWritesATimestampedLineToTheLog: .*InvalidOperationException"), line);
            }
        }

        [Fact]
        public void EveryResourceStringResolves()
        {
            var properties = typeof(Properties.Resources).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(string)).ToList();

            // The exact count means adding or removing a string resource requires updating this
            // test.
            Assert.Equal(94, properties.Count);
            Assert.All(properties, p => Assert.False(string.IsNullOrEmpty((string)p.GetValue(null)), p.Name));
            Assert.Equal("Unable to verify the server, please make sure the server name is correct.", Properties.Resources.AddServerVerifyFailed);
        }

        [Fact]
        public void LastAndPopRefuseAnEmptyList()
        {
            var list = new System.Collections.Generic.List<int>();
            Assert.Throws<InvalidOperationException>(() => list.Last<int>());
            Assert.Throws<InvalidOperationException>(() => list.Pop());
        }
    }
}
