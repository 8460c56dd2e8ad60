/*
 * Adapts a required, non-null delegate to IProgress<T>, calling it on the reporting thread for
 * each value.
 */
using System;

namespace Nokia.CareSuite.Downloads
{
	public class Progress<T> : IProgress<T>
	{
		private readonly Action<T> action;

		public Progress(Action<T> action)
		{
			if (action == null)
			{
				throw new ArgumentNullException("action");
			}

			this.action = action;
		}

		public void Report(T value)
		{
			action(value);
		}
	}
}
