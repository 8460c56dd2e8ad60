/*
 * Converts the printer preferences between a PrintersPreferences collection and the single string
 * kept as a preference value. That string is XML with '<' and '>' replaced by '[' and ']'.
 * CreatePrinterPreferences swaps the brackets back, parses the text and builds one
 * PrinterPreferences from each child element through the Get* helpers. ConvertToString writes the
 * same element and attribute shape, so its output is the input format CreatePrinterPreferences
 * expects. Name and both offsets are required: a missing one is logged and thrown. Label width and
 * height fall back to defaults.
 */
namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model {

    using System;

    using System.Globalization;

    using System.Xml;

    using Diagnostics;

    using Properties;

    internal static class PreferencesHelper {

        /// <summary>
        /// There can be only one unique Printer per each connected PC USB port.
        /// </summary>
        /// <param name="source">The source of the Printer's preferences</param>
        /// <returns>Returns a new PrintersPreferences class representing the preferences</returns>
        public static PrintersPreferences CreatePrinterPreferences(string source) {
            // Any failure in parsing or in a helper is logged here and rethrown unchanged. Errors
            // from GetName and the offset helpers are therefore logged twice, once in the helper
            // and once here.
            try {
                PrintersPreferences printerPreferences = new PrintersPreferences();
                // A null or empty stored value is not an error; it gives an empty collection.
                if (string.IsNullOrEmpty(source)) {
                    return printerPreferences;
                }

                string strXML = source;
                // For example, "[Printers][Printers name=\"COM1\" offsetX=\"590\" /][/Printers]"
                // becomes "<Printers><Printers name=\"COM1\" offsetX=\"590\" /></Printers>" before
                // it is parsed.
                string strXMLFinal = strXML.Replace("[", "<");
                strXMLFinal = strXMLFinal.Replace("]", ">");

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(strXMLFinal);

                // The root and its children share the element name Printers, so this path selects
                // only the children. The first child with a missing required attribute aborts the
                // whole parse, and no partial collection is returned.
                foreach (XmlNode node in doc.SelectNodes("Printers/Printers")) {
                    string name = GetName(node);
                    float offsetX = GetOffsetX(node);
                    float offsetY = GetOffsetY(node);
                    float width = GetWidth(node);
                    float height = GetHeight(node);
                    PrinterPreferences printer = new PrinterPreferences(name, offsetX, offsetY, width, height);
                    printerPreferences.Add(printer);
                }

                return printerPreferences;
            } catch (Exception exception) {
                Tracer<MultiImeiReaderPresenter>.WriteError("An error occurred while creating printer preferences.", exception);
                throw;
            }
        }

        /// <summary>
        /// Converts the printer preferences to a string representation.
        /// </summary>
        /// <param name="printerPreferences">The printer preferences to be converted</param>
        /// <returns>The string representation/serialization of the preferences</returns>
        public static string ConvertToString(PrintersPreferences printerPreferences) {
            // Each row should contain the following settings:
            // name="COM1" offsetX="590" offsetY="750" labelWidth="74.6125" labelHeight="9.525" 0
            // name="COM3" offsetX="590" offsetY="750" labelWidth="74.6125" labelHeight="9.525" 1

            try {
                // This check sits inside the try, so a null argument is logged before it
                // propagates.
                if (printerPreferences == null) {
                    throw new ArgumentNullException(Resources.ArgumentNullException_PrinterPreferencesCannotBeNull);
                }

                XmlDocument doc = new XmlDocument();
                // Uses the same root-and-child naming that the read path "Printers/Printers"
                // expects.
                XmlNode rootNode = doc.CreateElement("Printers");
                doc.AppendChild(rootNode);
                foreach (PrinterPreferences printer in printerPreferences) {
                    // Creating <Printers></Printers> node
                    XmlNode childNode = doc.CreateElement("Printers");

                    XmlAttribute printerNameAttr = doc.CreateAttribute("name");
                    printerNameAttr.Value = printer.Name;
                    childNode.Attributes.Append(printerNameAttr);

                    XmlAttribute printerOffsetX = doc.CreateAttribute("offsetX");
                    // The invariant culture keeps the decimal separator a dot, for example
                    // "74.6125", whatever the system locale is. This matches the invariant parse
                    // in the Get* helpers.
                    printerOffsetX.Value = printer.OffsetX.ToString(CultureInfo.InvariantCulture);
                    childNode.Attributes.Append(printerOffsetX);

                    XmlAttribute printerOffsetY = doc.CreateAttribute("offsetY");
                    printerOffsetY.Value = printer.OffsetY.ToString(CultureInfo.InvariantCulture);
                    childNode.Attributes.Append(printerOffsetY);

                    XmlAttribute printerWidth = doc.CreateAttribute("labelWidth");
                    printerWidth.Value = printer.LabelWidth.ToString(CultureInfo.InvariantCulture);
                    childNode.Attributes.Append(printerWidth);

                    XmlAttribute printerHeight = doc.CreateAttribute("labelHeight");
                    printerHeight.Value = printer.LabelHeight.ToString(CultureInfo.InvariantCulture);
                    childNode.Attributes.Append(printerHeight);

                    rootNode.AppendChild(childNode);
                }

                // The document has no XML declaration, so InnerXml starts directly at the root
                // element. Replacing the angle brackets produces the square-bracket form that
                // CreatePrinterPreferences reverses.
                string strResult = doc.InnerXml;
                strResult = strResult.Replace("<", "[");
                strResult = strResult.Replace(">", "]");

                return strResult;
            } catch (Exception exception) {
                Tracer<MultiImeiReaderPresenter>.WriteError("static PrintersPreferences: An error occurred while converting to string.", exception);
                throw;
            }
        }

        private static string GetName(XmlNode node) {
            try {
                // A present but empty attribute counts as missing. The null checks run left to
                // right, so the indexer is only read once node and its Attributes are known to be
                // non-null.
                if (node == null || node.Attributes == null || node.Attributes["name"] == null || node.Attributes["name"].Value.Equals(string.Empty)) {
                    throw new ArgumentException(Resources.ArgumentException_PrinterPreferencesHelper_GetName, "node");
                }

                return node.Attributes["name"].Value;
            } catch (Exception exception) {
                Tracer<MultiImeiReaderPresenter>.WriteError("Static PrintersPreferences: An error occurred while getting the name. ", exception);
                throw;
            }
        }

        private static float GetOffsetX(XmlNode node) {
            try {
                if (node == null || node.Attributes == null || node.Attributes["offsetX"] == null || node.Attributes["offsetX"].Value.Equals(string.Empty)) {
                    throw new ArgumentException(Resources.ArgumentException_PrinterPreferencesHelper_GetOffsetX, "node");
                }

                string strResult = node.Attributes["offsetX"].Value;
                // Parsing with invariant number info accepts "590" or "74.6125" on any locale.
                // Text that is not a number throws FormatException, which is logged and rethrown.
                return float.Parse(strResult, NumberFormatInfo.InvariantInfo);
            } catch (Exception exception) {
                Tracer<MultiImeiReaderPresenter>.WriteError("Static PrintersPreferences: An error occurred while getting offset X. ", exception);
                throw;
            }
        }

        private static float GetOffsetY(XmlNode node) {
            try {
                if (node == null || node.Attributes == null || node.Attributes["offsetY"] == null || node.Attributes["offsetY"].Value.Equals(string.Empty)) {
                    throw new ArgumentException(Resources.ArgumentException_PrinterPreferencesHelper_GetOffsetY, "node");
                }

                string strResult = node.Attributes["offsetY"].Value;
                return float.Parse(strResult, NumberFormatInfo.InvariantInfo);
            } catch (Exception exception) {
                Tracer<MultiImeiReaderPresenter>.WriteError("Static PrintersPreferences: An error occurred while getting offset Y. ", exception);
                throw;
            }
        }

        /// <summary>
        /// Used when a stored printer entry has no labelWidth. It matches the sample rows shown in
        /// ConvertToString.
        /// </summary>
        private const float DefaultLabelwidth = 74.6125f;

        private static float GetWidth(XmlNode node) {
            // Unlike the name and offsets, a missing width is not fatal. The exception is created
            // only so that it can be logged, and the default is returned. A value that is present
            // but not numeric still throws from float.Parse, and only CreatePrinterPreferences
            // logs it.
            if (node == null || node.Attributes == null || node.Attributes["labelWidth"] == null || node.Attributes["labelWidth"].Value.Equals(string.Empty)) {
                var exception = new ArgumentException(Resources.ArgumentException_PrinterPreferencesHelper_GetOffsetY, "node");
                Tracer<MultiImeiReaderPresenter>.WriteError("Static PrintersPreferences: An error occurred while getting label width. ", exception);
                return DefaultLabelwidth;
            }

            string strResult = node.Attributes["labelWidth"].Value;
            return float.Parse(strResult, NumberFormatInfo.InvariantInfo);
        }

        private const float DefaultLabelHeight = 9.525f;

        /// <summary>
        /// Works the same way as GetWidth, falling back to 9.525 when labelHeight is missing or
        /// empty.
        /// </summary>
        private static float GetHeight(XmlNode node) {
            if (node == null || node.Attributes == null || node.Attributes["labelHeight"] == null || node.Attributes["labelHeight"].Value.Equals(string.Empty)) {
                var exception = new ArgumentException(Resources.ArgumentException_PrinterPreferencesHelper_GetOffsetY, "node");
                Tracer<MultiImeiReaderPresenter>.WriteError("Static PrintersPreferences: An error occurred while getting label height. ", exception);
                return DefaultLabelHeight;
            }

            string strResult = node.Attributes["labelHeight"].Value;
            return float.Parse(strResult, NumberFormatInfo.InvariantInfo);
        }
    }
}
