/*
 * Stand-in for the native type-label composer inside the mixed-mode std assembly (a C++ class
 * that can't be had here) and for the native delete that releases it. The composer reads the
 * type-label configuration XML of a data package (factories, their source factories and the data
 * items printed on the label), draws the item values on the template picture, and "prints" by
 * writing the label picture to the folder named by STANDIN_PRINTER (one PNG per copy, in a
 * subfolder per printer): a printer is a device. Only the members that the type-label wrapper calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

/// <summary>
/// The native type-label composer; a pointer to it is the handle of one composer.
/// </summary>
public unsafe struct ITypeLabelComposer
{
    /// <summary>
    /// Name of the environment variable that holds the folder the stand-in printer writes to.
    /// </summary>
    public const string PrinterVariable = "STANDIN_PRINTER";

    private static readonly Dictionary<int, Composer> Composers = new Dictionary<int, Composer>();
    private static int nextId = 1;

    private int id;

    /// <summary>
    /// Results of the composer's calls.
    /// </summary>
    public enum StatusCode
    {
        TYPELABEL_OK = 0,
        TYPELABEL_ERROR_GENERAL,
        TYPELABEL_ERROR_FILE_NOT_FOUND,
        TYPELABEL_ERROR_FILTER_FAILED
    }

    public static ITypeLabelComposer* Create()
    {
        var composer = (ITypeLabelComposer*)Marshal.AllocHGlobal(sizeof(ITypeLabelComposer));
        lock (Composers)
        {
            composer->id = nextId++;
            Composers[composer->id] = new Composer();
        }

        return composer;
    }

    public static StatusCode SetConfigurationPath(ITypeLabelComposer* composer, string path)
    {
        if (!File.Exists(path))
        {
            return StatusCode.TYPELABEL_ERROR_FILE_NOT_FOUND;
        }

        try
        {
            Get(composer).Configuration = XDocument.Load(path).Root;
            return StatusCode.TYPELABEL_OK;
        }
        catch (System.Xml.XmlException)
        {
            return StatusCode.TYPELABEL_ERROR_GENERAL;
        }
    }

    public static StatusCode SetTemplateImagePath(ITypeLabelComposer* composer, string path)
    {
        if (!File.Exists(path))
        {
            return StatusCode.TYPELABEL_ERROR_FILE_NOT_FOUND;
        }

        Get(composer).TemplatePath = path;
        return StatusCode.TYPELABEL_OK;
    }

    /// <summary>
    /// The ids of the configuration's Factory elements.
    /// </summary>
    public static StatusCode GetFactories(ITypeLabelComposer* composer, List<string> factories)
    {
        XElement configuration = Get(composer).Configuration;
        if (configuration == null)
        {
            return StatusCode.TYPELABEL_ERROR_GENERAL;
        }

        factories.AddRange(configuration.Elements("Factory").Select(f => (string)f.Attribute("Id")));
        return StatusCode.TYPELABEL_OK;
    }

    /// <summary>
    /// The ids of the SourceFactory elements of one factory.
    /// </summary>
    public static StatusCode GetSourceFactories(ITypeLabelComposer* composer, string factoryId, List<string> sourceFactories)
    {
        XElement factory = FindFactory(Get(composer).Configuration, factoryId);
        if (factory == null)
        {
            return StatusCode.TYPELABEL_ERROR_FILTER_FAILED;
        }

        sourceFactories.AddRange(factory.Elements("SourceFactory").Select(f => (string)f.Attribute("Id")));
        return StatusCode.TYPELABEL_OK;
    }

    /// <summary>
    /// Filters the configuration's DataItem elements for one factory and source factory (an item
    /// without a Factory or SourceFactory attribute is on every label) and gives their keys with
    /// their default values; the filtered items are the ones that GetImage draws.
    /// </summary>
    public static StatusCode GetDynamicDataItems(ITypeLabelComposer* composer, string sourceFactoryId, string factoryId, Dictionary<string, string> items)
    {
        Composer state = Get(composer);
        if (state.Configuration == null || (!string.IsNullOrEmpty(factoryId) && FindFactory(state.Configuration, factoryId) == null))
        {
            return StatusCode.TYPELABEL_ERROR_FILTER_FAILED;
        }

        state.Items = state.Configuration.Elements("DataItem")
            .Where(i => Matches(i, "Factory", factoryId) && Matches(i, "SourceFactory", sourceFactoryId))
            .ToList();
        state.Values.Clear();
        foreach (XElement item in state.Items)
        {
            items[(string)item.Attribute("Key")] = (string)item.Attribute("Value") ?? string.Empty;
        }

        return StatusCode.TYPELABEL_OK;
    }

    public static StatusCode SetDynamicDataItems(ITypeLabelComposer* composer, Dictionary<string, string> items)
    {
        Composer state = Get(composer);
        foreach (KeyValuePair<string, string> item in items)
        {
            state.Values[item.Key] = item.Value;
        }

        return StatusCode.TYPELABEL_OK;
    }

    /// <summary>
    /// Draws each filtered item's value at its X, Y (pixels) on a copy of the template picture.
    /// </summary>
    public static StatusCode GetImage(ITypeLabelComposer* composer, int offsetX, int offsetY, out Bitmap image)
    {
        Composer state = Get(composer);
        image = null;
        if (state.TemplatePath == null)
        {
            return StatusCode.TYPELABEL_ERROR_FILE_NOT_FOUND;
        }

        using (var template = Image.FromFile(state.TemplatePath))
        {
            image = new Bitmap(template);
        }

        using (Graphics graphics = Graphics.FromImage(image))
        using (var font = new Font(FontFamily.GenericSansSerif, 8))
        {
            foreach (XElement item in state.Items)
            {
                string value;
                state.Values.TryGetValue((string)item.Attribute("Key"), out value);
                graphics.DrawString(value ?? (string)item.Attribute("Value") ?? string.Empty, font, Brushes.Black, Coordinate(item, "X") + offsetX, Coordinate(item, "Y") + offsetY);
            }
        }

        return StatusCode.TYPELABEL_OK;
    }

    /// <summary>
    /// Writes the label once per copy to the stand-in printer's folder; a printer that is not
    /// there fails as the printing system fails, with an InvalidOperationException.
    /// </summary>
    public static StatusCode Print(ITypeLabelComposer* composer, string printerName, int offsetX, int offsetY, int copies)
    {
        string folder = Environment.GetEnvironmentVariable(PrinterVariable);
        if (string.IsNullOrEmpty(folder) || string.IsNullOrEmpty(printerName))
        {
            throw new InvalidOperationException("The printer '" + printerName + "' is not available.");
        }

        Bitmap image;
        StatusCode status = GetImage(composer, offsetX, offsetY, out image);
        if (status != StatusCode.TYPELABEL_OK)
        {
            return status;
        }

        using (image)
        {
            string printerFolder = Path.Combine(folder, printerName);
            Directory.CreateDirectory(printerFolder);
            for (int copy = 0; copy < copies; copy++)
            {
                image.Save(Path.Combine(printerFolder, "label-" + DateTime.Now.Ticks + "-" + copy + ".png"), ImageFormat.Png);
            }
        }

        return StatusCode.TYPELABEL_OK;
    }

    internal static void Release(ITypeLabelComposer* composer)
    {
        lock (Composers)
        {
            Composers.Remove(composer->id);
        }

        Marshal.FreeHGlobal((IntPtr)composer);
    }

    private static Composer Get(ITypeLabelComposer* composer)
    {
        lock (Composers)
        {
            return Composers[composer->id];
        }
    }

    private static XElement FindFactory(XElement configuration, string factoryId)
    {
        return configuration == null ? null : configuration.Elements("Factory").FirstOrDefault(f => (string)f.Attribute("Id") == factoryId);
    }

    private static bool Matches(XElement item, string attribute, string id)
    {
        string value = (string)item.Attribute(attribute);
        return string.IsNullOrEmpty(value) || value == id;
    }

    private static float Coordinate(XElement item, string attribute)
    {
        return float.Parse((string)item.Attribute(attribute) ?? "0", CultureInfo.InvariantCulture);
    }

    private sealed class Composer
    {
        public XElement Configuration;
        public string TemplatePath;
        public List<XElement> Items = new List<XElement>();
        public Dictionary<string, string> Values = new Dictionary<string, string>();
    }
}

/// <summary>
/// The native entry points that the type-label wrapper calls.
/// </summary>
public static unsafe class Module1
{
    /// <summary>
    /// Deletes a composer; a null pointer is left alone, as C++ delete does.
    /// </summary>
    public static void xl(ITypeLabelComposer* composer)
    {
        if (composer != null)
        {
            ITypeLabelComposer.Release(composer);
        }
    }
}
