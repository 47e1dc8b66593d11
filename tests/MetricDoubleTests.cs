[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace CDCE62005_GUI.Tests
{
    using LoopFilterTool.Classes;
    using Xunit;

    public class MetricDoubleTests
    {
        [Fact]
        public void prefixesAreReadAndWritten()
        {
            Assert.Equal(4700.0, MetricDouble.GetNumericValue("4.7k"));
            Assert.Equal(1e-8, MetricDouble.GetNumericValue("10n"));
            Assert.Equal(2.2e-12, MetricDouble.GetNumericValue("2.2p"));
            Assert.Equal(0.0, MetricDouble.GetNumericValue("0"));
            Assert.Equal(1.5e9, MetricDouble.GetNumericValue("1.5G"));
            foreach (string unreadable in new[] { "", "abc", "1x", "k" })
                Assert.Equal(-1.0, MetricDouble.GetNumericValue(unreadable));

            Assert.Equal("4.7k", MetricDouble.GetStringValue(4700));
            Assert.Equal("10n", MetricDouble.GetStringValue(1e-8));
            Assert.Equal("0", MetricDouble.GetStringValue(0));
            Assert.Equal("330", MetricDouble.GetStringValue(330));
            foreach (double value in new[] { 2.2e-12, 1.0 / 3, 123456.789, 1e-17, 5e12 })
                Assert.Equal(value, MetricDouble.GetNumericValue(MetricDouble.GetStringValue(value)));
        }
    }
}
