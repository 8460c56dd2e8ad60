using System;
using System.ComponentModel;
using System.Threading;

namespace Nokia.Chi
{
	public class SynchronizeInvoke : ISynchronizeInvoke
	{
		public IAsyncResult BeginInvoke(Delegate method, object[] args)
		{
			throw new NotSupportedException();
		}

		public object EndInvoke(IAsyncResult result)
		{
			throw new NotSupportedException();
		}

		public object Invoke(Delegate method, object[] args)
		{
			AutoResetEvent waitEvent = new AutoResetEvent(false);
			Exception exception = null;
			object returnValue = null;
			ThreadPool.QueueUserWorkItem(delegate(object ob)
			{
				try
				{
					try
					{
						returnValue = method.DynamicInvoke(args);
					}
					catch (Exception ex)
					{
						exception = ex;
						string txt = string.Format("Chi Invoke()exception:" + ex.Message, new object[0]);
						HelperFunctions.AppendTraceText(txt);
					}
				}
				finally
				{
					waitEvent.Set();
				}
			});
			waitEvent.WaitOne();
			waitEvent.Dispose();
			if (exception != null)
			{
				throw exception;
			}
			return returnValue;
		}

		public bool InvokeRequired
		{
			get
			{
				return Thread.CurrentThread.GetApartmentState() != ApartmentState.MTA;
			}
		}
	}
}
