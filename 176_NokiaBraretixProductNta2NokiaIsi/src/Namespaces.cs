/*
 * Namespaces that the conversions import but take nothing from: the Braretix constants, the NTA2
 * service messages and trace communication, and the MessagingU layer of the connectivity.
 */
namespace Nokia.Braretix.Constants
{
}

namespace Nokia.Braretix.Product.Nta2.Nokia.Nta2.Service.Messages
{
}

namespace Nokia.Braretix.Product.Nta2.Nokia.Nta2.Trace.Communication
{
}

namespace Nokia.Connectivity.MessagingU
{
}
