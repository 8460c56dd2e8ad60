using System;
using System.IO;
using System.Xml.Schema;
using System.Text;
using System.Xml.Serialization;

namespace Nokia.NtaBlockLibrary.UISupport
{
    /// <summary>
    /// Serialization helper for serializing and deserializing
    /// string- or file- objects.
    /// </summary>
    public class SerializationHelper
    {
        /// <summary>
        /// Serializes a string-form object to
        /// the given type. 
        /// 
        /// Args:
        /// - xmlString: object represented as a string
        /// - t: target type
        /// 
        /// Returns the serialized object
        /// 
        /// Example usage:
        /// 
        /// string xmlString = 
        ///     "<xml><bool value="true"></xml>"; 
        /// 
        /// object obj = 
        ///     SerializationHelper.SerializeFromString(
        ///         xmlString,
        ///         typeof(TapProtocol.Models.Bool)
        ///     );
        /// 
        /// bool myBool = (bool)obj;
        /// 
        /// </summary>
        public static object SerializeFromString(string xmlString, Type t)
        {
            XmlSerializer xs = new XmlSerializer(t);
            TextReader reader = new StringReader(xmlString);
            return xs.Deserialize(reader);
        }

        /// <summary>
        /// Serializes an object-form object from disk file to
        /// the given type.
        /// 
        /// Args:
        /// - fileName: name of the file to serialize
        /// - t:        target type
        /// 
        /// Returns the serialized object
        /// 
        /// </summary>
        public static object SerializeFromFile(string fileName, Type t)
        {
            XmlSerializer xs = new XmlSerializer(t);
            StreamReader sr = new StreamReader(fileName);

            object obj = null;

            try
            {
                obj = xs.Deserialize(sr);
            }
            catch (InvalidOperationException ex)
            {
                string message = "The file ('" + fileName + "') could not be loaded.\r\n" +
                    "Details: " + ex.Message;

                throw new InvalidOperationException(message, ex);
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
            }

            return obj;
        }

        /// <summary>
        /// Serializes a given object to a string (in XML).
        /// 
        /// Args:
        ///  - obj: the object
        /// 
        /// Returns the serialized object.
        /// 
        /// </summary>
        public static string SerializeToString(object obj)
        {
            TextWriter writer = new StringWriterWithEncoding(
                System.Text.Encoding.UTF8);

            XmlSerializer xs =
                new XmlSerializer(obj.GetType());

            xs.Serialize(writer, obj);

            string xmlString = writer.ToString();
            writer.Close();

            return xmlString;
        }

        /// <summary>
        /// Serialized a given object to file. It's saved to the
        /// destination as the given file name.
        /// 
        /// Args:
        /// - obj: the object
        /// - fileName: the target file
        /// 
        /// </summary>
        public static void SerializeToFile(object obj, string fileName)
        {
            StreamWriter writer = new StreamWriter(fileName, false, System.Text.Encoding.UTF8);

            try
            {
                XmlSerializer xs = new XmlSerializer(obj.GetType());
                xs.Serialize(writer, obj);
            }
            finally
            {
                writer.Close();
            }
        }
    }
}
