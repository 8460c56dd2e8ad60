/*
 * The Chi adaptation namespace that the charging test execution imports; the energy management
 * sub blocks it uses are in the NTA block library (Nokia.NtaBlockLibrary), so nothing is used from it.
 */
namespace Nokia.Chi.Adaptation
{
}
