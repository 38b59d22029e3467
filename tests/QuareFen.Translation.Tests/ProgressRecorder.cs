/*
 * Records every reported value in arrival order; a concurrent queue lets a test read the values
 * while reports are still coming in.
 */
using System;
using System.Collections.Concurrent;

namespace QuareFen.Translation.Tests
{
    internal class ProgressRecorder : IProgress<float>
    {
        public ConcurrentQueue<float> Values { get; } = new();

        public void Report(float value)
        {
            Values.Enqueue(value);
        }
    }
}
