/*
 * Namespace that the model's contract imports but takes nothing from: the touchpad control of the
 * older code name of the suite; the settings and event data it named are this plug-in's.
 */
namespace Nokia.Castor.Papi.Model.TouchpadControl
{
}
