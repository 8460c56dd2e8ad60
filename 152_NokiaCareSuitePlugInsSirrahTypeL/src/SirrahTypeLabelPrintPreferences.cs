using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using Nokia.CareSuite.Preferences;
using System.Linq;

using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    /// <summary>
    /// Preferences service used by Type Label Printing plugin.
    /// </summary>
    [DefaultPreferences("Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint.Properties.Resources", "SirrahTypeLabelPrintPreferences")]
    internal sealed class SirrahTypeLabelPrintPreferences : ISirrahTypeLabelPrintPreferences
    {
        /// <summary>
        /// Preferences accessor.
        /// </summary>
        private readonly IPreferencesAccessor preferencesAccessor;

        /// <summary>
        /// Initializes a new instance of the <see cref="SirrahTypeLabelPrintPreferences"/> class.
        /// </summary>
        /// <param name="preferences">The preferences.</param>
        /// <exception cref="System.ArgumentNullException">Thrown if <paramref name="preferences"/> is null.</exception>
        public SirrahTypeLabelPrintPreferences(IPreferences preferences)
        {
            // The accessor is resolved once here; all later reads and writes go through it.
            if (preferences == null)
            {
                throw new ArgumentNullException("preferences");
            }

            // Reading the configuration options
            preferencesAccessor = preferences.GetPreferenceAccessor(typeof(SirrahTypeLabelPrintPreferences));
        }

        /// <summary>
        /// Gets or sets the value that indicates if the type label should be auto generated.
        /// </summary>
        /// <value>
        /// The auto generate flag.
        /// </value>
        public bool AutoGenerateFlag
        {
            get { return ReadPreference<bool>(Properties.Resources.Pref_AutoGenerateFlag); }
            set { preferencesAccessor.Write<bool>(Properties.Resources.Pref_AutoGenerateFlag, value); }
        }

        /// <summary>
        /// Gets or sets the value that indicates the name of the printer to use for type label printing.
        /// </summary>
        /// <value>
        /// The name of the printer to use for type label printing.
        /// </value>
        public string SelectedPrinter
        {
            get { return ReadPreference<string>(Properties.Resources.Pref_PrinterName); }
            set { preferencesAccessor.Write<string>(Properties.Resources.Pref_PrinterName, value); }
        }

        /// <summary>
        /// Gets the master printer list containing for each printer its name and offset values.
        /// </summary>
        /// <value>
        /// The <see cref="IDictionary{TKey,TValue}"/> that contains printer settings.
        /// Key is the printer name and value is the printer settings.
        /// </value>
        public IDictionary<string, TypeLabelPrintingSettings> PrintingSettings
        {
            get 
            {
                // The dictionary is rebuilt from the stored string on every get, so edits to the
                // returned instance are lost unless it is assigned back through the setter.
                string rawSetting = ReadPreference<string>(Properties.Resources.Pref_PrinterSettings);
                return DeserializePrinterSettings(rawSetting);
            }

            set
            {
                // The whole dictionary is rewritten as one string; a null value throws when
                // enumerated.
                string rawValue = SerializePrinterSettings(value);
                preferencesAccessor.Write<string>(Properties.Resources.Pref_PrinterSettings, rawValue);
            }
        }

        /// <summary>
        /// Gets the default printing settings used when no settings exits for connected 
        /// printer in a <see cref="PrintingSettings"/> dictionary.
        /// </summary>
        /// <value>
        /// The <see cref="TypeLabelPrintingSettings"/> containing default printing settings.
        /// </value>
        public TypeLabelPrintingSettings DefaultPrintingSettings
        {
            get
            {
                // Built fresh from three separate default preferences on each read, so callers get
                // a new instance every time.
                return new TypeLabelPrintingSettings(
                    ReadPreference<int>(Properties.Resources.Pref_DefaultOffsetX),
                    ReadPreference<int>(Properties.Resources.Pref_DefaultOffsetY),
                    ReadPreference<int>(Properties.Resources.Pref_DefaultMultiplier));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show printing confirmation].
        /// </summary>
        /// <value>
        /// <c>true</c> if [show printing confirmation]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowPrintingConfirmation
        {
            get { return ReadPreference<bool>(Properties.Resources.Pref_ShowPrintingConfirmation); }
            set { preferencesAccessor.Write<bool>(Properties.Resources.Pref_ShowPrintingConfirmation, value); }
        }

        /// <summary>
        /// Serializes the list of printer settings.
        /// </summary>
        /// <param name="settings">The printer settings.</param>
        /// <returns>The serialized representation of <paramref name="settings"/>.</returns>
        private static string SerializePrinterSettings(IDictionary<string, TypeLabelPrintingSettings> settings)
        {
            StringBuilder rawSettings = new StringBuilder();
            // Example: one printer "P1" with offsets 5 and 7 and multiplier 2 produces
            // "[P1;5;7;2]"; entries are simply concatenated with no separator.
            foreach (KeyValuePair<string, TypeLabelPrintingSettings> keyValue in settings)
            {
                // Place each printer setting in its own tag (IPA:printer name;offset x;offset y;multiplier)
                rawSettings.AppendFormat(CultureInfo.InvariantCulture, "[{0};{1};{2};{3}]", keyValue.Key, keyValue.Value.OffsetX, keyValue.Value.OffsetY, keyValue.Value.Multiplier);
            }

            return rawSettings.ToString();
        }

        /// <summary>
        /// Deserializes the list of printer settings.
        /// </summary>
        /// <param name="rawSettings">The <paramref name="rawSettings"/> that need to be deserialized.</param>
        /// <returns>
        /// The dictionary containing printer settings.
        /// </returns>
        private static IDictionary<string, TypeLabelPrintingSettings> DeserializePrinterSettings(string rawSettings)
        {
            // Setting tag regex
            Regex regex = new Regex(@"\[(?<PrinterName>[^;]+);(?<OffsetX>-?\d+);(?<OffsetY>-?\d+);(?<Multiplier>\d+)\]");
            // Offsets may carry a leading '-', as the serializer writes a negative offset.
            IDictionary<string, TypeLabelPrintingSettings> result = new Dictionary<string, TypeLabelPrintingSettings>();

            // Structure of single entry (IPA:printer name;offset x;offset y;multiplier)
            MatchCollection structuredSettings = regex.Matches(rawSettings);

            // Text outside well-formed tags is ignored, so a null-free empty or garbled value
            // yields an empty dictionary rather than an error.
            foreach (Match entry in structuredSettings)
            {
                string printerName = entry.Groups["PrinterName"].Value;
                // Each digit run is parsed as an Int32; a run too long for Int32 throws
                // OverflowException and the whole getter fails instead of skipping the entry.
                int offsetX = Int32.Parse(entry.Groups["OffsetX"].Value, CultureInfo.InvariantCulture);
                int offsetY = Int32.Parse(entry.Groups["OffsetY"].Value, CultureInfo.InvariantCulture);
                int multiplier = Int32.Parse(entry.Groups["Multiplier"].Value);

                // Add throws on a duplicate printer name, so two tags with the same name make the
                // getter throw; names may not contain ';', and a name with ']' shifts the match.
                result.Add(printerName, new TypeLabelPrintingSettings(offsetX, offsetY, multiplier));
            }

            return result;
        }

        /// <summary>
        /// Reads the preference from the preference accessor. 
        /// If it isn't set, reads its default value.
        /// </summary>
        /// <typeparam name="T">Type of returned value</typeparam>
        /// <param name="preferenceName"><see cref="System.String"/> representing the name of the preference that should be read.</param>
        /// <returns>
        /// Value of the preference with the <paramref name="preferenceName"/> name.
        /// </returns>
        private T ReadPreference<T>(string preferenceName)
        {
            try
            {
                return preferencesAccessor.Read<T>(preferenceName);
            }
            catch (InvalidOperationException)
            {
                // A read that throws InvalidOperationException falls back to the default declared
                // for this key; other exceptions propagate to the caller.
                return preferencesAccessor.ReadDefault<T>(preferenceName);
            }
        }
    }
}
