/*
 * Stores the plug-in's user settings through a preference accessor tied to this type. Every read
 * goes through ReadPreference, which falls back to the stored default value when the accessor
 * throws InvalidOperationException. The per-printer settings map is kept as one string of
 * bracketed entries, converted by SerializePrinterSettings on write and DeserializePrinterSettings
 * on read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint.Properties;

using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
{
    [DefaultPreferences("Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint.Properties.Resources", "DeltaTypeLabelPrintPreferences")]
    internal sealed class DeltaTypeLabelPrintPreferences : IDeltaTypeLabelPrintPreferences
    {
        private readonly IPreferencesAccessor preferencesAccessor;

        public DeltaTypeLabelPrintPreferences(IPreferences preferences)
        {
            if (preferences == null)
            {
                throw new ArgumentNullException("preferences");
            }

            preferencesAccessor = preferences.GetPreferenceAccessor(typeof(DeltaTypeLabelPrintPreferences));
        }

        public bool AutoGenerateFlag
        {
            get
            {
                return ReadPreference<bool>(Resources.Pref_AutoGenerateFlag);
            }

            set
            {
                preferencesAccessor.Write(Resources.Pref_AutoGenerateFlag, value);
            }
        }

        public string SelectedPrinter
        {
            get
            {
                return ReadPreference<string>(Resources.Pref_PrinterName);
            }
            
            set
            {
                preferencesAccessor.Write(Resources.Pref_PrinterName, value);
            }
        }

        /// <summary>
        /// Each read parses a new dictionary, so changes to it persist only when the whole map is
        /// assigned back through the setter.
        /// </summary>
        public IDictionary<string, TypeLabelPrintingSettings> PrintingSettings
        {
            get
            {
                string rawSettings = ReadPreference<string>(Resources.Pref_PrinterSettings);
                return DeserializePrinterSettings(rawSettings);
            }

            set
            {
                string rawData = SerializePrinterSettings(value);
                preferencesAccessor.Write(Resources.Pref_PrinterSettings, rawData);
            }
        }

        /// <summary>
        /// Builds a new settings object from the three default values on every read.
        /// </summary>
        public TypeLabelPrintingSettings DefaultPrintingSettings
        {
            get
            {
                return new TypeLabelPrintingSettings(
                        ReadPreference<int>(Resources.Pref_DefaultOffsetX),
                        ReadPreference<int>(Resources.Pref_DefaultOffsetY),
                        ReadPreference<int>(Resources.Pref_DefaultMultiplier));
            }
        }

        public bool ShowPrintingConfirmation
        {
            get
            {
                return ReadPreference<bool>(Resources.Pref_ShowPrintingConfirmation);
            }
            
            set
            {
                preferencesAccessor.Write(Resources.Pref_ShowPrintingConfirmation, value);
            }
        }

        /// <summary>
        /// Writes each entry as [name;offsetX;offsetY;multiplier] with no separator between
        /// entries. For example, a printer Lab1 with offsets 5 and -3 and multiplier 2 becomes
        /// [Lab1;5;-3;2]. Invariant culture keeps the minus sign in the form the parser expects. An
        /// empty map gives an empty string.
        /// </summary>
        private static string SerializePrinterSettings(IDictionary<string, TypeLabelPrintingSettings> settings)
        {
            var result = new StringBuilder();
            foreach (KeyValuePair<string, TypeLabelPrintingSettings> setting in settings)
            {
                result.AppendFormat(
                    CultureInfo.InvariantCulture,
                    "[{0};{1};{2};{3}]",
                    setting.Key,
                    setting.Value.OffsetX,
                    setting.Value.OffsetY,
                    setting.Value.Multiplier);
            }

            return result.ToString();
        }

        private static IDictionary<string, TypeLabelPrintingSettings> DeserializePrinterSettings(string rawSettings)
        {
            // Printer names cannot contain ';', offsets may carry a leading '-', and the multiplier
            // must be non-negative digits. Entries that do not fit are skipped without an error.
            var regex = new Regex(@"\[(?<PrinterName>[^;]+);(?<OffsetX>-?\d+);(?<OffsetY>-?\d+);(?<Multiplier>\d+)\]");
            // Names written by the serializer come from a dictionary, so each appears once. Add
            // throws if a name repeats in the stored text.
            IDictionary<string, TypeLabelPrintingSettings> result = new Dictionary<string, TypeLabelPrintingSettings>();
            var matches = regex.Matches(rawSettings);
            foreach (Match match in matches)
            {
                var printer = match.Groups["PrinterName"].Value;
                var offsetX = int.Parse(match.Groups["OffsetX"].Value, CultureInfo.InvariantCulture);
                var offsetY = int.Parse(match.Groups["OffsetY"].Value, CultureInfo.InvariantCulture);
                var multiplier = int.Parse(match.Groups["Multiplier"].Value);
                result.Add(printer, new TypeLabelPrintingSettings(offsetX, offsetY, multiplier));
            }
            
            return result;
        }

        /// <summary>
        /// Returns the stored value, or the default for that preference when the accessor throws
        /// InvalidOperationException. Other exceptions propagate to the caller.
        /// </summary>
        private T ReadPreference<T>(string preferenceName)
        {
            try
            {
                return preferencesAccessor.Read<T>(preferenceName);
            }
            catch (InvalidOperationException)
            {
                return preferencesAccessor.ReadDefault<T>(preferenceName);
            }
        }
    }
}
