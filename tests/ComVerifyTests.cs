/*
 * Checks that ComVerify.Verify compares only the data part of two framed records, and that an
 * empty or null record never matches.
 */
using System.Text;
using Xunit;
using ZENRIRIO;

namespace SWL90_UT4.Tests
{
    public class ComVerifyTests
    {
        /// <summary>
        /// Builds a record as STX, header, data, ETX and a trailing NUL, encoded as ASCII.
        /// </summary>
        private static byte[] Record(string header, string data)
        {
            return Encoding.ASCII.GetBytes("\u0002" + header + data + "\u0003" + "\u0000");
        }

        [Fact]
        public void ComparesOnlyTheDataPart()
        {
            // Different headers (command letter), same data: equal.
            Assert.True(ComVerify.Verify(false, Record("RC01P0004", "ABCD"), Record("BC01P0004", "ABCD")));
            Assert.False(ComVerify.Verify(false, Record("RC01P0004", "ABCD"), Record("BC01P0004", "ABCE")));
            // Data of a different length also fails, even when it starts with the same characters.
            Assert.False(ComVerify.Verify(false, Record("RC01P0004", "ABCD"), Record("BC01P0005", "ABCDE")));
        }

        [Fact]
        public void AMissingOrEmptyRecordNeverMatches()
        {
            Assert.False(ComVerify.Verify(false, Record("RC01P0004", "ABCD"), new byte[0]));
            Assert.False(ComVerify.Verify(true, null, Record("BC01P0004", "ABCD")));
        }
    }
}
