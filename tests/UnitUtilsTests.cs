/*
 * Checks height formatting: millimetres round to three decimals, thousandths of an inch to one and
 * inches to four. The decimal separator follows the culture passed in.
 */
using System.Globalization;
using System.Threading;
using WvvmDemo.Helpers;
using Xunit;

public class UnitUtilsTests
{
    [Theory]
    [InlineData("mm", "0.123")]
    [InlineData("1/1000 in", "123.5")]
    [InlineData("in", "0.1235")]
    public void ConvertHeightByUnit_RoundsToTheUnitsDecimals(string unit, string expected)
    {
        // The thousandths-of-an-inch case uses 123.46, giving 123.5; the others use 0.12346.
        var value = unit.Contains("1/1000") ? 123.46 : 0.12346;
        Assert.Equal(expected, UnitUtils.ConvertHeightByUnit(value, CultureInfo.InvariantCulture, unit));
    }

    [Fact]
    public void ConvertHeightByUnit_KeepsTheGermanCommaOnlyForGerman()
    {
        // The thread is set to German and restored afterwards, so en-US still giving a dot shows
        // that the passed culture decides the separator.
        var current = Thread.CurrentThread.CurrentCulture;
        try
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            Assert.Equal("0,123", UnitUtils.ConvertHeightByUnit(0.12346, new CultureInfo("de-DE"), "mm"));
            Assert.Equal("0.123", UnitUtils.ConvertHeightByUnit(0.12346, new CultureInfo("en-US"), "mm"));
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = current;
        }
    }
}
