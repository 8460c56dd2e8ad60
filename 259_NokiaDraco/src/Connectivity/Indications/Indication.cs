/*
 * Keeps, for each connection id, the list of servers subscribed on that connection with a
 * reference count per server. All callers share one lazily created instance, and one lock guards
 * the map. Subscribe and Unsubscribe change the counts, then build a message listing the
 * connection's servers and send it through that connection's messaging object. Subscribe sends the
 * full list on every call, while Unsubscribe sends only when a server leaves the list.
 */
using Nokia.Draco.Connectivity.Messaging;
using System;
using System.Collections.Generic;
namespace Nokia.Draco.Connectivity.Indications
{
	public class Indication : IIndication
	{
		/// <summary>
		/// Used as both the resource and the message id of every subscription message sent.
		/// </summary>
		private const int PnCommgr = 16;
		private static readonly object StaticSyncRoot = new object();
		/// <summary>
		/// Volatile so that the unlocked first check in Instance reads a fully published reference.
		/// </summary>
		private static volatile Indication instance;
		/// <summary>
		/// Maps a connection id to its servers; each server id appears at most once, with the
		/// number of Subscribe calls not yet matched by Unsubscribe.
		/// </summary>
		private readonly Dictionary<string, List<ServerCounter>> serverIds;
		private readonly object syncRoot = new object();
		internal Indication()
		{
			this.serverIds = new Dictionary<string, List<ServerCounter>>();
		}
		/// <summary>
		/// The second null check inside the lock stops two threads that both saw null from each
		/// creating an instance.
		/// </summary>
		public static Indication Instance
		{
			get
			{
				if (Indication.instance == null)
				{
					lock (Indication.StaticSyncRoot)
					{
						if (Indication.instance == null)
						{
							Indication.instance = new Indication();
						}
					}
				}
				return Indication.instance;
			}
		}
		/// <summary>
		/// Adds one reference for server, creating the connection's list on first use; e.g.
		/// subscribing server 5 twice leaves one entry with count 2 and sends the list both times.
		/// </summary>
		public void Subscribe(IDracoConnection dracoConnection, byte server)
		{
			if (dracoConnection == null)
			{
				throw new ArgumentNullException("dracoConnection");
			}
			lock (this.syncRoot)
			{
				if (!this.serverIds.ContainsKey(dracoConnection.GetConnectionId()))
				{
					this.serverIds[dracoConnection.GetConnectionId()] = new List<ServerCounter>();
				}
				if (!this.serverIds[dracoConnection.GetConnectionId()].Exists((ServerCounter s) => s.ServerId == server))
				{
					this.serverIds[dracoConnection.GetConnectionId()].Add(new ServerCounter(server, 1));
				}
				else
				{
					int index = this.serverIds[dracoConnection.GetConnectionId()].FindIndex((ServerCounter s) => s.ServerId == server);
					this.serverIds[dracoConnection.GetConnectionId()][index].Counter++;
				}
				// Sent while the lock is held, so concurrent changes reach the messaging object
				// one at a time, in the order the counts changed.
				Indication.UpdateSubscriptionsToPhone((IDracoIsiMessaging)dracoConnection.GetMessaging(), this.serverIds[dracoConnection.GetConnectionId()]);
			}
		}
		/// <summary>
		/// Does nothing, and sends nothing, when the connection or server has no entry.
		/// </summary>
		public void Unsubscribe(IDracoConnection dracoConnection, byte server)
		{
			if (dracoConnection == null)
			{
				throw new ArgumentNullException("dracoConnection");
			}
			lock (this.syncRoot)
			{
				if (this.serverIds.ContainsKey(dracoConnection.GetConnectionId()) && this.serverIds[dracoConnection.GetConnectionId()].Exists((ServerCounter s) => s.ServerId == server))
				{
					int index = this.serverIds[dracoConnection.GetConnectionId()].FindIndex((ServerCounter s) => s.ServerId == server);
					// A count above 1 is only decremented with no message, because the server set
					// is unchanged; the last reference removes the server, and if no servers
					// remain the whole connection entry is dropped and an empty list is sent.
					if (this.serverIds[dracoConnection.GetConnectionId()][index].Counter > 1)
					{
						this.serverIds[dracoConnection.GetConnectionId()][index].Counter--;
					}
					else if (this.serverIds[dracoConnection.GetConnectionId()].Count > 1)
					{
						this.serverIds[dracoConnection.GetConnectionId()].RemoveAt(index);
						Indication.UpdateSubscriptionsToPhone((IDracoIsiMessaging)dracoConnection.GetMessaging(), this.serverIds[dracoConnection.GetConnectionId()]);
					}
					else
					{
						this.serverIds.Remove(dracoConnection.GetConnectionId());
						Indication.UpdateSubscriptionsToPhone((IDracoIsiMessaging)dracoConnection.GetMessaging(), null);
					}
				}
			}
		}
		/// <summary>
		/// Payload is a count byte followed by one byte per server id, in list order; e.g. servers
		/// 3 and 7 give bytes 2, 3, 7, and a null list gives the single byte 0.
		/// </summary>
		private static void UpdateSubscriptionsToPhone(IDracoIsiMessaging dracoMessaging, List<ServerCounter> serverCounterList)
		{
			Nokia.Fuse.Messages.IsiMessage isiMessage = new Nokia.Fuse.Messages.IsiMessage();
			isiMessage.Resource = PnCommgr;
			isiMessage.MessageId = PnCommgr;
			int serverCount = 0;
			if (serverCounterList != null)
			{
				serverCount = serverCounterList.Count;
			}
			byte[] payload = new byte[serverCount + 1];
			int position = 0;
			payload[position] = (byte)serverCount;
			if (serverCounterList != null)
			{
				foreach (ServerCounter serverCounter in serverCounterList)
				{
					position++;
					payload[position] = serverCounter.ServerId;
				}
			}
			isiMessage.IsiData = payload;
			dracoMessaging.SendSubscription(isiMessage, TimeSpan.FromSeconds(5.0));
		}
	}
}
