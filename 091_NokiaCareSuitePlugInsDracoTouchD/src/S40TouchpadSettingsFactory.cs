/*
 * Builds a fresh lookup table from product code strings such as "RM-639" to TouchpadSettings,
 * where several codes share one settings object. Each settings object is built from seven values:
 * six integers and a trailing boolean. The table is rebuilt on every call and is not cached here.
 * Only codes listed below have an entry, and the object named @default is mapped to just two
 * codes, so it is not a fallback for unknown ones.
 */
namespace Nokia.CareSuite.PlugIns.DracoTouchDisplayTest
{
    using System.Collections.Generic;

    internal static class S40TouchpadSettingsFactory
    {
        /// <summary>
        /// Returns a new dictionary on every call, so a caller may modify its copy without
        /// affecting later calls.
        /// </summary>
        public static Dictionary<string, TouchpadSettings> CreateSettings()
        {
            var settings = new Dictionary<string, TouchpadSettings>();

            // Only @default passes true as the final argument; every other entry passes false.
            var @default = new TouchpadSettings(240, 320, 6400, 60416, 3584, 60352, true);
            var u8512C = new TouchpadSettings(240, 320, 4000, 62000, 2400, 62000, false);
            var u9510 = new TouchpadSettings(240, 400, 3968, 61952, 3008, 62336, false);
            var u7510 = new TouchpadSettings(240, 320, 4480, 61120, 3840, 61120, false);
            var c2_01 = new TouchpadSettings(240, 320, 5673, 59768, 5356, 59988, false);
            var c5_03 = new TouchpadSettings(240, 320, 656, 26368, 640, 35152, false);
            // Same argument list as u8512C but a separate instance, so RM-781 does not share an
            // object with the u8512C codes.
            var u8600 = new TouchpadSettings(240, 320, 4000, 62000, 2400, 62000, false);
            var c6 = new TouchpadSettings(240, 400, 0, 30720, 0, 51200, false);
            var x6 = new TouchpadSettings(240, 400, 432, 12432, 80, 20736, false);
            var c6_00 = new TouchpadSettings(240, 320, 0, 30720, 0, 40960, false);
            var r56 = new TouchpadSettings(240, 381, 0, 30720, 0, 48768, false);
            var ax590 = new TouchpadSettings(240, 381, 0, 15360, 0, 24384, false);
            var c1 = new TouchpadSettings(240, 397, 0, 15360, 0, 25152, false);
            var c1_02 = new TouchpadSettings(240, 395, 0, 15360, 0, 25280, false);
            var c5_02 = new TouchpadSettings(240, 390, 0, 15360, 0, 24960, false);
            var c3 = new TouchpadSettings(240, 320, 0, 15360, 0, 20480, false);

            // Dictionary.Add throws ArgumentException on a repeated key, so every product code
            // added below must be unique or construction fails.
            settings.Add("RM-639", @default);
            settings.Add("RM-775", @default);
            settings.Add("RM-640", u8512C);
            settings.Add("RM-662", u8512C);
            settings.Add("RM-776", u8512C);
            settings.Add("RM-766", u9510);
            settings.Add("RM-767", u9510);
            settings.Add("RM-768", u9510);
            settings.Add("RM-692", u7510);
            settings.Add("RM-693", u7510);
            settings.Add("RM-702", u7510);
            settings.Add("RM-832", c2_01);
            settings.Add("RM-833", c2_01);
            settings.Add("RM-834", c2_01);
            settings.Add("RM-763", c5_03);
            settings.Add("RM-781", u8600);
            settings.Add("RM-838", c6);
            settings.Add("RM-843", c6);
            settings.Add("RM-852", c6);
            settings.Add("RM-911", c6);
            settings.Add("RM-714", x6);
            settings.Add("RM-899", c6_00);
            settings.Add("RM-900", c6_00);
            settings.Add("RM-902", c6_00);
            settings.Add("RM-951", c6_00);
            settings.Add("RM-920", r56);
            settings.Add("RM-922", r56);
            settings.Add("RM-947", r56);
            settings.Add("RM-958", r56);
            settings.Add("RM-959", r56);
            settings.Add("RM-919", ax590);
            settings.Add("RM-921", ax590);
            settings.Add("RM-934", c1);
            settings.Add("RM-972", c1);
            settings.Add("RM-973", c1);
            settings.Add("RM-986", c1_02);
            settings.Add("RM-987", c1_02);
            settings.Add("RM-990", c5_02);
            settings.Add("RM-991", c5_02);
            settings.Add("RM-992", c5_02);
            settings.Add("RM-993", c5_02);
            settings.Add("RM-1023", c3);
            settings.Add("RM-1024", c3);
            settings.Add("RM-1025", c3);
            settings.Add("RM-1026", c3);

            // Product codes not added above have no entry in the returned dictionary.
            return settings;
        }
    }
}
