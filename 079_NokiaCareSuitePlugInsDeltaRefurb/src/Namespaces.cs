/*
 * Namespaces that the refurbish code imports but takes nothing from: common parts and the
 * refurbish layer of the suite.
 */
namespace Nokia.CareSuite.Common
{
}

namespace Nokia.CareSuite.Conjure.Refurbish
{
}
