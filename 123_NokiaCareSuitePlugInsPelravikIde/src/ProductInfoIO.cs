/*
 * Reads three identity strings from a connected product over either of two connection kinds, and
 * writes them to an XML file. Both read overloads follow one pattern: create a connection from the
 * injected service, Initialize it, read each value through TryReadValue, and Release it in a
 * finally block. TryReadValue turns three known exception types into a warning and a null value,
 * so one failed read does not stop the others, and WarningsCount ends between 0 and 3. Any other
 * exception, including one from Initialize, propagates after Release runs.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Newtonsoft.Json;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Pelravik;
using Nokia.Pelravik.Connectivity.JsonMessaging;

namespace Nokia.CareSuite.PlugIns.PelravikIdentityReader
{
    internal static class ProductInfoIO
    {
        /// <summary>
        /// Writes &lt;folder&gt;/&lt;Imei&gt;.xml as an indented ProductInformation element holding
        /// PSN, HWID and IMEI children, in that order. For example, Imei "123" gives 123.xml. With
        /// a null encoding the writer uses UTF-8 and replaces a file of the same name.
        /// </summary>
        public static void WriteProductInfo(string folderPath, ProductInfo productInfo)
        {
            var xmlTextWriter = new XmlTextWriter(
                Path.Combine(folderPath, productInfo.Imei + ".xml"),
                null) { Formatting = System.Xml.Formatting.Indented };

            xmlTextWriter.WriteStartElement("ProductInformation");
            xmlTextWriter.WriteElementString("PSN", productInfo.Psn);
            xmlTextWriter.WriteElementString("HWID", productInfo.HWId);
            xmlTextWriter.WriteElementString("IMEI", productInfo.Imei);
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.Close();
        }

        /// <summary>
        /// Reads over the label connection: Psn comes from ReadPSN, HWId from ReadHWVersion and
        /// Imei from ReadSerialNumber.
        /// </summary>
        public static ProductInfo ReadProductInformation(IPelravikLabel pelravikLabel)
        {
            var pelravikLabelConnection = Nokia.Pelravik.Label.Label.PelravikLabel
                                                             .CreateInstance(pelravikLabel.GetConnection());
            var productInfo = new ProductInfo();
            try
            {
                pelravikLabelConnection.Initialize();

                // Each read is independent. A caught failure leaves that field null with its
                // warning set, and the next read still runs.
                productInfo.Psn = TryReadValue(
                    pelravikLabelConnection.ReadPSN,
                    (warning) => { productInfo.PsnWarning = warning; },
                    () => { productInfo.WarningsCount++; });
                productInfo.HWId = TryReadValue(
                    pelravikLabelConnection.ReadHWVersion,
                    (warning) => { productInfo.HWIdWarning = warning; },
                    () => { productInfo.WarningsCount++; });
                productInfo.Imei = TryReadValue(
                    pelravikLabelConnection.ReadSerialNumber,
                    (warning) => { productInfo.ImeiWarning = warning; },
                    () => { productInfo.WarningsCount++; });
            }
            finally
            {
                // Runs whether the reads finish or Initialize or an uncaught read throws, so the
                // connection is released on every path.
                if (pelravikLabelConnection != null)
                {
                    pelravikLabelConnection.Release();
                }
            }

            return productInfo;
        }

        /// <summary>
        /// Same flow over the other connection kind, using ReadPsn, ReadHwVersion and ReadImei.
        /// </summary>
        public static ProductInfo ReadProductInformation(IPelravikNcsd pelravikNcsd)
        {
            var pelravikNcsdConnection
                = Nokia.Pelravik.Ncsd.PelravikNcsd.CreateInstance(pelravikNcsd.GetConnection());
            var productInfo = new ProductInfo();
            try
            {
                pelravikNcsdConnection.Initialize();

                productInfo.Psn = TryReadValue(
                    pelravikNcsdConnection.ReadPsn,
                    (warning) => { productInfo.PsnWarning = warning; },
                    () => { productInfo.WarningsCount++; });
                productInfo.HWId = TryReadValue(
                    pelravikNcsdConnection.ReadHwVersion,
                    (warning) => { productInfo.HWIdWarning = warning; },
                    () => { productInfo.WarningsCount++; });
                productInfo.Imei = TryReadValue(
                    pelravikNcsdConnection.ReadImei,
                    (warning) => { productInfo.ImeiWarning = warning; },
                    () => { productInfo.WarningsCount++; });
            }
            finally
            {
                if (pelravikNcsdConnection != null)
                {
                    pelravikNcsdConnection.Release();
                }
            }

            return productInfo;
        }

        static T TryReadValue<T>
            (Func<T> readOperation, Action<string> warningSetter, Action warningCountIncrement)
        {
            try
            {
                // Clearing first means a successful read leaves an empty warning rather than null,
                // so each warning reflects only the latest attempt.
                warningSetter(string.Empty);
                return readOperation();
            }
            catch (TargetInvocationException exception)
            {
                GenerateError(warningSetter, warningCountIncrement, exception);
            }
            catch (JsonSerializationException exception)
            {
                GenerateError(warningSetter, warningCountIncrement, exception);
            }
            catch (InvalidResponseParametersException exception)
            {
                GenerateError(warningSetter, warningCountIncrement, exception);
            }

            // Reached only from the three catch blocks. For string this is null.
            return default(T);
        }

        /// <summary>
        /// Prefers the inner exception's message, since a TargetInvocationException wraps the real
        /// error. It falls back to the outer message when there is no inner exception or its
        /// message is empty. Example: an outer exception wrapping one with the message "timeout"
        /// stores "timeout" and raises the count by one.
        /// </summary>
        static void GenerateError
            (Action<string> warningSetter, Action warningCountIncrement, System.Exception exception)
        {
            string errorMessage;

            if (exception.InnerException == null || string.IsNullOrEmpty(exception.InnerException.Message))
            {
                errorMessage = exception.Message;
            }
            else
            {
                errorMessage = exception.InnerException.Message;
            }

            warningSetter(errorMessage);
            warningCountIncrement();
        }
    }
}
