/*
 * Reports progress for a task that reports none of its own. It reports a start value, then a value
 * after each interval that creeps towards the end value, then the end value once the task is done.
 * The form with a result runs the reporting loop first and then awaits the task, which has
 * finished by then, only to get its result.
 */
using System;
using System.Threading.Tasks;

namespace QuareFen.Threading.Tasks
{
    public static class TaskWithProgressExecutor
    {
        public static async Task<T> ExecuteTaskWithResultWithIncrementalProgressReporting<T>(
            Task<T> task,
            IProgress<float> progress,
            float startProgress,
            float endProgress,
            TimeSpan expectedDuration,
            int minIncrementsCount)
        {
            await ExecuteTaskWithIncrementalProgressReporting(task, progress, startProgress, endProgress, expectedDuration, minIncrementsCount);
            return await task;
        }

        /// <summary>
        /// Reports startProgress, then, while the task runs, a value every expectedDuration / minIncrementsCount that
        /// creeps towards endProgress without reaching it (half way at the expected duration), and endProgress once
        /// the task has completed. A failed or cancelled task's exception is thrown unchanged.
        /// </summary>
        public static async Task ExecuteTaskWithIncrementalProgressReporting(
            Task task,
            IProgress<float> progress,
            float startProgress,
            float endProgress,
            TimeSpan expectedDuration,
            int minIncrementsCount)
        {
            progress?.Report(startProgress);

            // An expected duration of 50 ms with 5 increments gives a report every 10 ms; a task
            // that has already finished ends the loop at once.
            var interval = expectedDuration / minIncrementsCount;
            for (var increments = 1; await Task.WhenAny(task, Task.Delay(interval)) != task; increments++)
            {
                // With start 0.2, end 0.4 and 5 increments, the first report is 0.2 + 0.2 * 1/6 ≈
                // 0.233 and the fifth is 0.2 + 0.2 * 5/10 = 0.3; the fraction n/(n+5) stays below
                // 1, so the end value is never reached here.
                progress?.Report(startProgress + (endProgress - startProgress) * increments / (increments + minIncrementsCount));
            }

            // A failed or cancelled task throws here, so endProgress is then never reported.
            await task;
            progress?.Report(endProgress);
        }
    }
}
