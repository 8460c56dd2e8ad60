/*
 * Property grid support of the sub blocks: properties are listed in the order that their
 * PropertyOrder attributes give, values in Q8 fixed point are shown in dBm, and flag enums,
 * enums, arrays and collections get their editors.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Nokia.NtaBlockLibrary.Utility;

namespace Nokia.NtaBlockLibrary.UISupport
{
    /// <summary>
    /// Gives the place of a property in the property grid.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class PropertyOrderAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the PropertyOrderAttribute class.
        /// </summary>
        /// <param name="order">The place of the property, lowest first.</param>
        public PropertyOrderAttribute(int order)
        {
            this.Order = order;
        }

        /// <summary>
        /// Gets the place of the property.
        /// </summary>
        public int Order { get; private set; }
    }

    /// <summary>
    /// Lists an object's properties by their PropertyOrder, those without one last, by name.
    /// </summary>
    public class PropertySorter : ExpandableObjectConverter
    {
        /// <summary>
        /// Returns the properties in PropertyOrder order.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(value, attributes);
            string[] names = properties.Cast<PropertyDescriptor>()
                .OrderBy(p => p.Attributes[typeof(PropertyOrderAttribute)] is PropertyOrderAttribute ? ((PropertyOrderAttribute)p.Attributes[typeof(PropertyOrderAttribute)]).Order : int.MaxValue)
                .ThenBy(p => p.Name)
                .Select(p => p.Name)
                .ToArray();
            return properties.Sort(names);
        }
    }

    /// <summary>
    /// Shows a level in Q8 fixed point (1/256 dB units) as dBm, and reads it back.
    /// </summary>
    public class Q8dBmTypeConverter : TypeConverter
    {
        /// <summary>
        /// Text can be converted to a Q8 value.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Converts a dBm text to the Q8 value.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null)
            {
                return base.ConvertFrom(context, culture, value);
            }

            return (short)Math.Round(double.Parse(text, CultureInfo.InvariantCulture) * 256);
        }

        /// <summary>
        /// Converts the Q8 value to its dBm text.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is short)
            {
                return NumberConversions.ConvertQ8ToDouble((short)value).ToString(CultureInfo.InvariantCulture);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Edits an enum value in a list that drops down below the property.
    /// </summary>
    public abstract class EnumDropDownEditor : UITypeEditor
    {
        /// <summary>
        /// The editor drops down below the property.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Shows the list of the value's enum and returns the value chosen in it.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var service = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            return service == null || value == null ? value : this.Edit(service, value);
        }

        /// <summary>
        /// Shows the list for the value and returns the chosen value.
        /// </summary>
        protected abstract object Edit(IWindowsFormsEditorService service, object value);
    }

    /// <summary>
    /// Edits a flag enum with a check box a flag.
    /// </summary>
    public class FlagEnumUIEditor : EnumDropDownEditor
    {
        /// <summary>
        /// Shows the flags of the value's enum and returns the checked ones.
        /// </summary>
        protected override object Edit(IWindowsFormsEditorService service, object value)
        {
            Type type = value.GetType();
            long current = Convert.ToInt64(value, CultureInfo.InvariantCulture);
            var list = new CheckedListBox { CheckOnClick = true };
            foreach (object flag in Enum.GetValues(type))
            {
                long bits = Convert.ToInt64(flag, CultureInfo.InvariantCulture);
                if (bits != 0)
                {
                    list.Items.Add(flag, (current & bits) == bits);
                }
            }

            service.DropDownControl(list);
            long result = 0;
            foreach (object flag in list.CheckedItems)
            {
                result |= Convert.ToInt64(flag, CultureInfo.InvariantCulture);
            }

            return Enum.ToObject(type, result);
        }
    }

    /// <summary>
    /// Edits an enum property with a list of its names.
    /// </summary>
    public class EnumPropertyUiEditor : EnumDropDownEditor
    {
        /// <summary>
        /// Shows the names of the value's enum and returns the chosen one.
        /// </summary>
        protected override object Edit(IWindowsFormsEditorService service, object value)
        {
            var list = new ListBox();
            list.Items.AddRange(Enum.GetValues(value.GetType()).Cast<object>().ToArray());
            list.SelectedItem = value;
            list.Click += (sender, e) => service.CloseDropDown();
            service.DropDownControl(list);
            return list.SelectedItem ?? value;
        }
    }

    /// <summary>
    /// Edits the items of an array property.
    /// </summary>
    public class CustomArrayEditor : ArrayEditor
    {
        /// <summary>
        /// Initializes a new instance of the CustomArrayEditor class.
        /// </summary>
        /// <param name="type">The type of the array.</param>
        public CustomArrayEditor(Type type)
            : base(type)
        {
        }
    }

    /// <summary>
    /// Edits the items of a list property.
    /// </summary>
    public class CustomCollectionEditor : CollectionEditor
    {
        /// <summary>
        /// Initializes a new instance of the CustomCollectionEditor class.
        /// </summary>
        /// <param name="type">The type of the list.</param>
        public CustomCollectionEditor(Type type)
            : base(type)
        {
        }
    }

    /// <summary>
    /// Edits a data block of a length property as its array of items.
    /// </summary>
    public class DataLengthEditor : ArrayEditor
    {
        /// <summary>
        /// Number of items of the data block last read by the property grid.
        /// </summary>
        public static ushort dataArrayCount;

        /// <summary>
        /// Initializes a new instance of the DataLengthEditor class.
        /// </summary>
        /// <param name="type">The type of the data.</param>
        public DataLengthEditor(Type type)
            : base(type)
        {
        }
    }

    /// <summary>
    /// A string writer that reports the given encoding, so that XML written to it declares it.
    /// </summary>
    public class StringWriterWithEncoding : System.IO.StringWriter
    {
        private readonly System.Text.Encoding encoding;

        /// <summary>
        /// Initializes a new instance of the StringWriterWithEncoding class.
        /// </summary>
        /// <param name="encoding">The encoding to report.</param>
        public StringWriterWithEncoding(System.Text.Encoding encoding)
            : base(CultureInfo.InvariantCulture)
        {
            this.encoding = encoding;
        }

        /// <summary>
        /// Gets the encoding given at construction.
        /// </summary>
        public override System.Text.Encoding Encoding
        {
            get { return this.encoding; }
        }
    }
}
