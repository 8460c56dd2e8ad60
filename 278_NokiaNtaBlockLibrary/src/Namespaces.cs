/*
 * Namespaces that the sub blocks import but take nothing from: the data conversion, parsing and
 * ALT packet parts of the library.
 */
namespace Nokia.NtaBlockLibrary.DataConversion
{
}

namespace Nokia.NtaBlockLibrary.Parsing.IniParsing
{
}

namespace Nokia.NtaBlockLibrary.ALT_Packet
{
}
