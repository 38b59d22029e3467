/*
 * Maps a child's 0–1 progress onto the from–to slice of an outer reporter. For example, with from
 * 0.2 and to 0.6, a value of 0.5 reports 0.4.
 */
using System;
using System.Linq;

namespace QuareFen.Translation
{
	public class NestedProgress : IProgress<float>
	{
		private readonly float from;
		private readonly float to;
		private readonly IProgress<float> outerProgress;

		public NestedProgress(float from, float to, IProgress<float> outerProgress)
		{
			this.from = from;
			this.to = to;
			this.outerProgress = outerProgress;
		}

		public void Report(float value)
		{
			// A null outer reporter makes reports do nothing.
			outerProgress?.Report(from + value * (to - from));
		}
	}
}
