using System.Linq;
using eZReportor;
using Xunit;

namespace Tests.Report
{
    /// <summary>
    /// The order the report rows take on a sort or group field (ReportRows sorts with this comparer).
    /// </summary>
    public class NaturalSortTests
    {
        private static string[] Sort(params string[] values)
        {
            return values.OrderBy(value => value, new NaturalStringComparer()).ToArray();
        }

        [Fact]
        public void ValuesStartingWithATabKanaOrTheNumeralTwelveSort()
        {
            Assert.Equal(new[] { "a", "b", "\tx", "あ1" }, Sort("あ1", "b", "\tx", "a"));
            // Ⅻ is a numeral like Ⅱ, worth 12.
            Assert.Equal(new[] { "Ⅱ", "Ⅹ", "Ⅻ", "20" }, Sort("Ⅻ", "20", "Ⅱ", "Ⅹ"));
        }

        [Fact]
        public void TextAfterARomanNumeralIsComparedFromTheNextCharacter()
        {
            Assert.Equal(new[] { "Ⅹ", "Ⅹba", "Ⅹca" }, Sort("Ⅹca", "Ⅹba", "Ⅹ"));
        }

        [Fact]
        public void LowercaseRomanNumeralsSortByValue()
        {
            Assert.Equal(new[] { "ⅰ", "ⅱ", "ⅲ" }, Sort("ⅲ", "ⅰ", "ⅱ"));
        }
    }
}
