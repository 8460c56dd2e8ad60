/*
 * Holds an empty internal class with no members or behaviour.
 */
namespace Nokia.Draco.Connectivity.Connection
{
	internal class NamespaceDoc
	{
	}
}
