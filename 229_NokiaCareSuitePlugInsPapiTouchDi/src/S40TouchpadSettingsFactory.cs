/*
 * Builds a fixed lookup from product type codes to touchpad layouts, consulted before any data
 * package is read. Each call creates a new dictionary and new layout objects, and within one call
 * every code sharing a layout points to one instance.
 */
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.PapiTouchDisplayTest
{
    internal static class S40TouchpadSettingsFactory
    {
        public static Dictionary<string, TouchpadSettings> CreateSettings()
        {
            var settings = new Dictionary<string, TouchpadSettings>();
            // Several codes below reuse each layout variable rather than building their own copy,
            // so one object serves all codes mapped to it.
            var deprecatedS40Layout = new TouchpadSettings(240, 320, 6400, 60416, 3584, 60352);
            var defaultLayout = new TouchpadSettings(240, 320, 4000, 62000, 2400, 62000);
            var layout240By400 = new TouchpadSettings(240, 400, 3968, 61952, 3008, 62336);
            var layout240By320 = new TouchpadSettings(240, 320, 4480, 61120, 3840, 61120);
            var colibriLayout = new TouchpadSettings(240, 320, 5673, 59768, 5356, 59988);
            var lapluanLayout = new TouchpadSettings(240, 320, 656, 26368, 640, 35152);
            // Same arguments as defaultLayout but a separate object, so codes mapped here and
            // codes mapped to defaultLayout do not share an instance.
            var revantoLayout = new TouchpadSettings(240, 320, 4000, 62000, 2400, 62000);
            var tigerLayout = new TouchpadSettings(240, 400, 0, 30720, 0, 51200);
            var velaLayout = new TouchpadSettings(240, 400, 432, 12432, 80, 20736);
            var touchfslLayout = new TouchpadSettings(240, 320, 0, 30720, 0, 40960);
            var smartAsha240By381Layout = new TouchpadSettings(240, 381, 0, 30720, 0, 48768);
            var foxLayout = new TouchpadSettings(240, 381, 0, 15360, 0, 24384);
            var otherLayout = new TouchpadSettings(240, 397, 0, 15360, 0, 25280);
            // Dictionary.Add throws ArgumentException on a repeated key, so each type code may
            // appear only once in this list. The default string comparer is ordinal and
            // case-sensitive, so the reported product type must match exactly, e.g. RM-639.
            settings.Add("RM-639", deprecatedS40Layout);
            settings.Add("RM-775", deprecatedS40Layout);
            settings.Add("RM-640", defaultLayout);
            settings.Add("RM-662", defaultLayout);
            settings.Add("RM-776", defaultLayout);
            settings.Add("RM-766", layout240By400);
            settings.Add("RM-767", layout240By400);
            settings.Add("RM-768", layout240By400);
            settings.Add("RM-692", layout240By320);
            settings.Add("RM-693", layout240By320);
            settings.Add("RM-702", layout240By320);
            settings.Add("RM-832", colibriLayout);
            settings.Add("RM-833", colibriLayout);
            settings.Add("RM-834", colibriLayout);
            settings.Add("RM-763", lapluanLayout);
            settings.Add("RM-781", revantoLayout);
            settings.Add("RM-838", tigerLayout);
            settings.Add("RM-843", tigerLayout);
            settings.Add("RM-844", tigerLayout);
            settings.Add("RM-911", tigerLayout);
            settings.Add("RM-714", velaLayout);
            settings.Add("RM-899", touchfslLayout);
            settings.Add("RM-900", touchfslLayout);
            settings.Add("RM-902", touchfslLayout);
            settings.Add("RM-903", touchfslLayout);
            settings.Add("RM-920", smartAsha240By381Layout);
            settings.Add("RM-922", smartAsha240By381Layout);
            settings.Add("RM-947", smartAsha240By381Layout);
            settings.Add("RM-919", foxLayout);
            settings.Add("RM-921", foxLayout);
            settings.Add("RM-934", otherLayout);
            settings.Add("RM-935", otherLayout);
            settings.Add("RM-936", otherLayout);
            // Every key is an RM-prefixed code; a product type absent here makes
            // TouchpadConfigurationReader fall through to reading the current data package.
            return settings;
        }
    }
}
