/*
 * Contains only an empty internal class without members or behaviour.
 */
namespace Nokia.Draco.Connectivity.Indications
{
	internal class NamespaceDoc
	{
	}
}
