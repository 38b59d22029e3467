/*
 * Checks that NestedProgress maps 0 to 1 into its outer range, here 0.5 to 0.75, so 0.5 becomes
 * 0.5 + 0.25 * 0.5 = 0.625. It also checks that a null outer progress is ignored without error.
 */
using Xunit;

namespace QuareFen.Translation.Tests
{
    public class NestedProgressTests
    {
        [Fact]
        public void ReportsWithinOuterRange()
        {
            var outer = new ProgressRecorder();
            var nested = new NestedProgress(0.5f, 0.75f, outer);

            nested.Report(0f);
            nested.Report(0.5f);
            nested.Report(1f);
            new NestedProgress(0f, 1f, null).Report(0.5f);

            Assert.Equal(new[] { 0.5f, 0.625f, 0.75f }, outer.Values);
        }
    }
}
