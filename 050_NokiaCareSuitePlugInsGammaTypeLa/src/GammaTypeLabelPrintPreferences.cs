/*
 * Keeps the type label printing preferences in one preference accessor, which the constructor gets
 * once. Flags, the printer name and the default offsets are read and written as single typed
 * values. The per-printer settings map is packed into one string when written and parsed into a
 * new dictionary when read. Every getter reads through ReadPreference, so a value the accessor
 * cannot read falls back to the default for the same name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Nokia.CareSuite.Preferences;


using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;

namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint
{
    /// <summary>
    /// Each property goes to the accessor on every access and nothing is cached, so a getter always
    /// shows the stored value at that moment.
    /// </summary>
    [SuppressMessage( "Performance", "CA1812:Avoid uninstantiated internal classes", Justification = "This is triggered by the Preferences system" )]
    [DefaultPreferences( "Nokia.CareSuite.PlugIns.GammaTypeLabelPrint.Properties.Resources", "GammaTypeLabelPrintPreferences" )]
    internal sealed class GammaTypeLabelPrintPreferences : IGammaTypeLabelPrintPreferences
    {
        private readonly IPreferencesAccessor preferencesAccessor;

        public GammaTypeLabelPrintPreferences( IPreferences preferences )
        {
            // A null preferences object is rejected here, before the accessor call below could
            // fail on it.
            if ( preferences == null )
            {
                throw new ArgumentNullException( "preferences" );
            }

            // The accessor is requested for this type, and the properties below do all their reads
            // and writes through it.
            preferencesAccessor = preferences.GetPreferenceAccessor( typeof( GammaTypeLabelPrintPreferences ) );
        }

        #region IGammaTypeLabelPrintPreferences Members

        public bool AutoGenerateFlag
        {
            get
            {
                return ReadPreference<bool>( Properties.Resources.Pref_AutoGenerateFlag );
            }
            set
            {
                preferencesAccessor.Write<bool>( Properties.Resources.Pref_AutoGenerateFlag, value );
            }
        }

        public string SelectedPrinter
        {
            get
            {
                return ReadPreference<string>( Properties.Resources.Pref_PrinterName );
            }

            set
            {
                preferencesAccessor.Write<string>( Properties.Resources.Pref_PrinterName, value );
            }
        }

        public IDictionary<string, TypeLabelPrintingSettings> PrintingSettings
        {
            get
            {
                // A new dictionary is parsed on every get, so changes made to the returned
                // dictionary are not stored until it is assigned back through the setter.
                string printerSettings = ReadPreference<string>( Properties.Resources.Pref_PrinterSettings );
                return DeserializePrinterSettings( printerSettings );
            }

            set
            {
                string printerSettings = SerializePrinterSettings( value );
                preferencesAccessor.Write<string>( Properties.Resources.Pref_PrinterSettings, printerSettings );
            }
        }

        public TypeLabelPrintingSettings DefaultPrintingSettings
        {
            get
            {
                // The default settings come from three separate integer preferences, and each one
                // falls back to its own default on its own; the property has no setter.
                return new TypeLabelPrintingSettings( ReadPreference<int>( Properties.Resources.Pref_DefaultOffsetX ),
                                                      ReadPreference<int>( Properties.Resources.Pref_DefaultOffsetY ),
                                                      ReadPreference<int>( Properties.Resources.Pref_DefaultMultiplier ) );
            }
        }		

		public bool ShowPrintingConfirmation
		{
			get
			{
                return ReadPreference<bool>(Properties.Resources.Pref_ShowPrintingConfirmation);
			}
			set
			{
                this.preferencesAccessor.Write(Properties.Resources.Pref_ShowPrintingConfirmation, value);
			}
		}

        #endregion

        private static string SerializePrinterSettings( IDictionary<string, TypeLabelPrintingSettings> settings )
        {
            StringBuilder printerSettings = new StringBuilder();
            // Each entry is written as "[name;offsetX;offsetY;multiplier]" with invariant-culture
            // numbers, and entries are joined with no separator. For example, {"P1": (10, -5,
            // 100), "P2": (0, 0, 50)} becomes "[P1;10;-5;100][P2;0;0;50]". An empty dictionary
            // gives an empty string.
            foreach ( KeyValuePair<string, TypeLabelPrintingSettings> printerSettingsPair in settings )
            {
                printerSettings.AppendFormat( CultureInfo.InvariantCulture,
                                              "[{0};{1};{2};{3}]",
                                              printerSettingsPair.Key,
                                              printerSettingsPair.Value.OffsetX,
                                              printerSettingsPair.Value.OffsetY,
                                              printerSettingsPair.Value.Multiplier );
            }

            return printerSettings.ToString();
        }

        private static IDictionary<string, TypeLabelPrintingSettings> DeserializePrinterSettings( string rawSettings )
        {
            // Entries have the form "[name;x;y;multiplier]". Each number may carry a leading '-',
            // so a negative offset or multiplier written by SerializePrinterSettings reads back,
            // e.g. "[P1;-3;5;100]".
            Regex printersRegex = new Regex( @"\[(?<PrinterName>[^;]+);(?<OffsetX>-?\d+);(?<OffsetY>-?\d+);(?<Multiplier>-?\d+)\]" );
            IDictionary<string, TypeLabelPrintingSettings> settings = new Dictionary<string, TypeLabelPrintingSettings>();
            MatchCollection printersAndSettingsPairs = printersRegex.Matches( rawSettings );
            // Text that does not match the pattern is skipped without error, and an empty string
            // gives an empty dictionary. A number too large for int makes int.Parse throw
            // OverflowException.
            foreach ( Match pair in printersAndSettingsPairs )
            {
                string printerName = pair.Groups["PrinterName"].Value;
                int offsetX = int.Parse( pair.Groups["OffsetX"].Value, CultureInfo.InvariantCulture );
                int offsetY = int.Parse( pair.Groups["OffsetY"].Value, CultureInfo.InvariantCulture );
                int multiplier = int.Parse( pair.Groups["Multiplier"].Value, CultureInfo.InvariantCulture );

                // Add throws ArgumentException when the same printer name appears twice in the
                // stored string.
                settings.Add( printerName, new TypeLabelPrintingSettings( offsetX, offsetY, multiplier ) );
            }

            return settings;
        }

        /// <summary>
        /// Returns the stored value. When the accessor throws InvalidOperationException, the
        /// default for the same name is read instead; any other exception propagates to the caller.
        /// </summary>
        private T ReadPreference<T>( string preferenceName )
        {
            try
            {
                return preferencesAccessor.Read<T>( preferenceName );
            }
            catch ( InvalidOperationException )
            {
                return preferencesAccessor.ReadDefault<T>( preferenceName );
            }
        }
    }
}
