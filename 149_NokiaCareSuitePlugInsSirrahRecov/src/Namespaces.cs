/*
 * Namespaces that the recovery code imports but takes nothing from: the communication ports and
 * log layers of the suite and the BROM exception namespace of the flash library.
 */
namespace Nokia.CareSuite.CommunicationPorts
{
}

namespace Nokia.CareSuite.Log
{
}

namespace Nokia.Sirrah.Flash.Brom.Exceptions
{
}
