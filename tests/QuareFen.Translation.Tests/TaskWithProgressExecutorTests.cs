/*
 * Drives TaskWithProgressExecutor with a task that the test completes by hand, checking the values
 * reported while it runs and after it ends. It also checks that a failing task's own exception
 * object is thrown.
 */
using QuareFen.Threading.Tasks;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace QuareFen.Translation.Tests
{
    public class TaskWithProgressExecutorTests
    {
        [Fact]
        public async Task ReportsRisingProgressBelowEndWhileRunningThenEnd()
        {
            var progress = new ProgressRecorder();
            var source = new TaskCompletionSource<int>();

            var execution = TaskWithProgressExecutor.ExecuteTaskWithResultWithIncrementalProgressReporting(
                source.Task, progress, startProgress: 0.2f, endProgress: 0.4f, TimeSpan.FromMilliseconds(50), minIncrementsCount: 5);
            // At 50 ms / 5 there is a report every 10 ms; this waits up to 500 rounds of 10 ms for
            // the start value plus at least seven increments.
            for (var wait = 0; wait < 500 && progress.Values.Count <= 7; wait++)
            {
                await Task.Delay(10);
            }

            var whileRunning = progress.Values.ToArray();
            source.SetResult(42);

            Assert.Equal(42, await execution);
            Assert.Equal(0.2f, whileRunning[0]);
            Assert.True(whileRunning.Length > 7);
            // While running, the values are 0.2 + 0.2 * n/(n+5), rising strictly: 0.2, about
            // 0.233, about 0.257, and so on, always under 0.4.
            Assert.All(whileRunning.Zip(whileRunning.Skip(1)), pair => Assert.True(pair.First < pair.Second));
            Assert.True(whileRunning.Last() < 0.4f);
            // Only after the task completes is the end value itself reported.
            Assert.Equal(0.4f, progress.Values.Last());
        }

        [Fact]
        public async Task FailingTaskThrowsItsException()
        {
            var failure = new InvalidOperationException();

            // A null progress is allowed, and the task has already failed, so the loop ends at
            // once and the task's exception is thrown.
            var thrown = await Assert.ThrowsAsync<InvalidOperationException>(() => TaskWithProgressExecutor.ExecuteTaskWithIncrementalProgressReporting(
                Task.FromException(failure), null, 0f, 1f, TimeSpan.FromSeconds(1), 5));

            Assert.Same(failure, thrown);
        }
    }
}
