/*
 * Pairs a server id with the number of active subscriptions to it; both start at zero by default.
 */
namespace Nokia.Draco.Connectivity.Indications
{
	internal class ServerCounter
	{
		internal byte ServerId
		{
			get;
			set;
		}
		internal int Counter
		{
			get;
			set;
		}
		public ServerCounter()
		{
			this.ServerId = 0;
			this.Counter = 0;
		}
		public ServerCounter(byte serverId, int counter)
		{
			this.ServerId = serverId;
			this.Counter = counter;
		}
	}
}
