/*
 * Checks SpecRangeIndicator and TenPercentRangeIndicator. Spec calls updateRange before any value
 * is classified. A value counts as within spec only strictly between the limits. Reversed or equal
 * limits clamp Range to zero and blank the label.
 */
using System.Collections.Generic;
using WvvmDemo.Model;
using Xunit;

public class IndicatorTests
{
    static SpecRangeIndicator Spec(double lower, double upper)
    {
        var indicator = new SpecRangeIndicator { LowerLimit = lower, UpperLimit = upper };
        indicator.updateRange();
        return indicator;
    }

    [Fact]
    public void SpecRange_IsWithinOnlyStrictlyBetweenTheLimitsAndNotifiesBindings()
    {
        // Range is 12.5 - 10 = 2.5.
        var indicator = Spec(10, 12.5);
        var changed = new List<string>();
        indicator.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

        indicator.updateColorAndLabelByValue(11);

        Assert.Equal(2.5, indicator.Range);
        Assert.Equal("#FF1BAE22", indicator.Color);
        Assert.Equal("           Intensity within Specs", indicator.Label);
        // Only Color and Label are announced, in that order; Range was set before the handler was
        // added.
        Assert.Equal(new[] { "Color", "Label" }, changed);
        foreach (var limit in new[] { 10, 12.5 })
        {
            // 10 and 12.5 each sit on a limit and both give the outside colour and label.
            indicator.updateColorAndLabelByValue(limit);
            Assert.Equal("#FFAC1919", indicator.Color);
            Assert.Equal("           Intensity outside Specs", indicator.Label);
        }
    }

    [Theory]
    [InlineData(12, 10)] // reversed limits
    [InlineData(10, 10)] // equal limits
    public void SpecRange_ZeroWidthBlanksTheLabelButKeepsTheColour(double lower, double upper)
    {
        var indicator = Spec(lower, upper);

        indicator.updateColorAndLabelByValue(11);

        // Limits 12 and 10 would give -2, but Range is clamped to 0.
        Assert.Equal(0, indicator.Range);
        Assert.Equal("", indicator.Label);
        // The colour still reports outside even though the label is blank.
        Assert.Equal("#FFAC1919", indicator.Color);
    }

    [Fact]
    public void TenPercentBand_ShowsItsLabelOnlyWhileItHasAWidth()
    {
        var band = new TenPercentRangeIndicator { LowerLimit = 9, UpperLimit = 11 };
        band.updateRange();
        band.updateLabelByValue(10);
        Assert.Equal(2, band.Range);
        Assert.Equal("    10%", band.Label);

        // Lower 12 above upper 11 reverses the band; updateRange is called again so Range reflects
        // the new limits.
        band.LowerLimit = 12;
        band.updateRange();
        band.updateLabelByValue(10);
        Assert.Equal(0, band.Range);
        Assert.Equal("", band.Label);
    }
}
