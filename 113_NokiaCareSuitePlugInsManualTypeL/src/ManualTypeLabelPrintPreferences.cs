/*
 * Stores the plug-in's settings through a preferences accessor scoped to this class. Every read
 * goes through ReadPreference, which falls back to the declared default when the stored value
 * cannot be read. Per-printer offsets and multipliers are kept together in one string preference
 * as bracketed records. They are converted to and from a dictionary on each access.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Properties;

namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
    using System.Collections;

    /// <summary>
    /// Plug-in preferences
    /// </summary>
    [DefaultPreferences("Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Properties.Resources", "ManualTypeLabelPrintPreferences")]
    internal class
        ManualTypeLabelPrintPreferences : IManualTypeLabelPrintPreferences
    {
        private readonly IPreferencesAccessor preferencesAccessor;

        /// <summary>
        /// Initializes a new instance of the <see cref="ManualTypeLabelPrintPreferences"/> class.
        /// </summary>
        /// <param name="preferences">The type label preferences.</param>
        /// <exception cref="System.ArgumentNullException">preferences</exception>
        public ManualTypeLabelPrintPreferences(IPreferences preferences)
        {
            if (preferences == null)
            {
                throw new ArgumentNullException("preferences");
            }

            // The accessor is scoped to this type, and the defaults come from the resources named
            // in the DefaultPreferences attribute.
            this.preferencesAccessor = preferences.GetPreferenceAccessor(typeof(ManualTypeLabelPrintPreferences));
        }

        public bool AutoGenerateFlag
        {
            get { return this.ReadPreference<bool>(Resources.Pref_AutoGenerateFlag); }
            set { this.preferencesAccessor.Write(Resources.Pref_AutoGenerateFlag, value); }
        }

        public string SelectedPrinter
        {
            get { return this.ReadPreference<string>(Resources.Pref_PrinterName); }
            set { this.preferencesAccessor.Write(Resources.Pref_PrinterName, value); }
        }

        /// <summary>
        /// Each get parses the stored string into a new dictionary, so changes only persist when
        /// the dictionary is assigned back through the setter.
        /// </summary>
        public IDictionary<string, TypeLabelPrintingSettings> PrintingSettings
        {
            get
            {
                var rawValue = this.ReadPreference<string>(Resources.Pref_PrinterSettings);
                return DeserializePrinterSettings(rawValue);
            }
            set
            {
                var serializedValue = SerializePrinterSettings(value);
                this.preferencesAccessor.Write(Resources.Pref_PrinterSettings, serializedValue);
            }
        }

        /// <summary>
        /// Built anew on each read from three separate default preferences: offset X, offset Y and
        /// multiplier.
        /// </summary>
        public TypeLabelPrintingSettings DefaultPrintingSettings
        {
            get
            {
                return new TypeLabelPrintingSettings(
                    this.ReadPreference<int>(Resources.Pref_DefaultOffsetX),
                    this.ReadPreference<int>(Resources.Pref_DefaultOffsetY),
                    this.ReadPreference<int>(Resources.Pref_DefaultMultiplier));
            }
        }

        public bool ShowPrintingConfirmation
        {
            get { return this.ReadPreference<bool>(Resources.Pref_ShowPrintingConfirmation); }
            set { this.preferencesAccessor.Write(Resources.Pref_ShowPrintingConfirmation, value); }
        }

        /// <summary>
        /// Example: printer "P1" with offsets 2 and -3 and multiplier 1 becomes "[P1;2;-3;1]".
        /// Records are concatenated with no separator, and numbers use invariant formatting to
        /// match the parser.
        /// </summary>
        private static string SerializePrinterSettings(IDictionary<string, TypeLabelPrintingSettings> settings)
        {
            var builder = new StringBuilder();
            foreach (var printer in settings)
            {
                builder.AppendFormat(
                    CultureInfo.InvariantCulture, "[{0};{1};{2};{3}]", printer.Key, printer.Value.OffsetX, printer.Value.OffsetY, printer.Value.Multiplier);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Text that does not match the record pattern is skipped silently. A printer name
        /// appearing twice makes Dictionary.Add throw ArgumentException. A number outside the int
        /// range makes int.Parse throw OverflowException. A null input makes Regex.Matches throw
        /// ArgumentNullException.
        /// </summary>
        private static IDictionary<string, TypeLabelPrintingSettings> DeserializePrinterSettings(string rawSettings)
        {
            // Offsets may carry a leading '-'; the multiplier must be a non-negative whole number.
            var findPrinters = new Regex(@"\[(?<PrinterName>[^;]+);(?<OffsetX>-?\d+);(?<OffsetY>-?\d+);(?<Multiplier>\d+)\]");

            var settings = new Dictionary<string, TypeLabelPrintingSettings>();

            var matches = findPrinters.Matches(rawSettings);
            foreach (Match match in matches)
            {
                var printerName = match.Groups["PrinterName"].Value;
                var offsetX = int.Parse(match.Groups["OffsetX"].Value, CultureInfo.InvariantCulture);
                var offsetY = int.Parse(match.Groups["OffsetY"].Value, CultureInfo.InvariantCulture);
                var multiplier = int.Parse(match.Groups["Multiplier"].Value);

                settings.Add(printerName, new TypeLabelPrintingSettings(offsetX, offsetY, multiplier));
            }

            return settings;
        }

        /// <summary>
        /// Returns the declared default when reading the stored value throws
        /// InvalidOperationException; other exceptions propagate.
        /// </summary>
        private T ReadPreference<T>(string preferenceName)
        {
            try
            {
                return this.preferencesAccessor.Read<T>(preferenceName);
            }
            catch (InvalidOperationException)
            {
                return this.preferencesAccessor.ReadDefault<T>(preferenceName);
            }
        }
    }
}
