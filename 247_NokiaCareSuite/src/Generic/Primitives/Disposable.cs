/*
 * Runs a given action on the first Dispose only; the atomic exchange means repeated or concurrent
 * calls run it at most once. None is a shared instance whose Dispose does nothing.
 */
using System;
using System.Threading;

namespace Nokia.CareSuite.Generic.Primitives
{
	public class Disposable : IDisposable
	{
		public static readonly Disposable None = new DisposableNone();
		private Action action;

		public Disposable(Action action)
		{
			if (action == null)
				throw new ArgumentNullException("action");

			this.action = action;
		}

		private Disposable()
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposing)
				return;

			var action = Interlocked.Exchange(ref this.action, null);
			if (action != null)
				action();
		}

		/// <summary>
		/// A cleared action counts as disposed, so None, built without an action, always fails this
		/// check.
		/// </summary>
		protected void VerifyNotDisposed()
		{
			if (action == null)
				throw new ObjectDisposedException(ToString());
		}

		#region Nested type: DisposableNone

		private sealed class DisposableNone : Disposable
		{
			protected override void Dispose(bool disposing)
			{
			}
		}

		#endregion
	}
}
