/*
 * Adapts a delegate to IProgress<long>, passing each reported value straight to it.
 */
using System;

namespace Nokia.CareSuite.Downloads.Internals
{
	internal class Progress : IProgress<long>
	{
		private readonly Action<long> action;

		public Progress(Action<long> action)
		{
			this.action = action;
		}

		public void Report(long value)
		{
			action(value);
		}
	}
}
