/*
 * The payload types of the Chi connectivity messaging (imported by SelftestCollection.cs); nothing
 * is used from them, so the namespace stands empty.
 */
namespace Nokia.Chi.Connectivity.Messaging.Payloads
{
}
