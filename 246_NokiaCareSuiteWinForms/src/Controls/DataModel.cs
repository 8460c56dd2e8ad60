using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using Nokia.CareSuite.WinForms.Properties;

namespace Nokia.CareSuite.WinForms.Controls
{
    /// <summary>
    /// General data model class.
    /// </summary>
    public abstract class DataModel
    {
        /// <summary>
        /// Gets the data model type.
        /// </summary>
        public abstract Type DataType { get; }

        /// <summary>
        /// Gets and sets the value of the <see cref="DataModel"/>.
        /// </summary>
        public abstract object Value { get; set; }

        /// <summary>
        /// Gets a custom control editor to edit and validate informations. If the editor has not been created this method will create one through <see cref="CreateEditor"/>.
        /// </summary>
        public abstract IXEditorControl Editor { get; }

        /// <summary>
        /// Creates a specific control editor. This method will be overrided by all classes that implement <see cref="DataModel"/>.
        /// </summary>
        /// <returns>The created control editor.</returns>
        public abstract IXEditorControl CreateEditor();

        /// <summary>
        /// Gets the converter for the <see cref="DataModel"/>.
        /// </summary>
        public abstract TypeConverter TypeConverter { get; }

        /// <summary>
        /// Gets the readonly collection of <see cref="Constraint"/> that the value of the <see cref="DataModel"/> must respect.
        /// </summary>
        public abstract ReadOnlyCollection<Constraint> Constraints { get; }

        /// <summary>
        /// Gets the dictionary of constraints used internally.
        /// </summary>
        protected abstract ConstraintDictionary InternalConstraints { get; }
    }

    /// <summary>
    /// Concrete data model class when input values are strings.
    /// </summary>
    public sealed class StringDataModel : DataModel
    {
        private string _value;
        private readonly string _defaultValue;
        private readonly ConstraintDictionary _constraints;
        private IXEditorControl _editor;

        /// <summary>
        /// Initializes a new <see cref="StringDataModel"/> using the value of <see cref="String.Empty"/> and no constraint.
        /// </summary>
        public StringDataModel()
        {
            _constraints = new ConstraintDictionary();
        }

        /// <summary>
        /// Initializes a new <see cref="StringDataModel"/> using the specified default valuefrom a <see cref="String"/> and no constraint.
        /// </summary>
        public StringDataModel(string defaultValue)
        {
            _constraints = new ConstraintDictionary();

            _defaultValue = defaultValue;
            Value = DefaultValue;
        }

        /// <summary>
        /// Initializes a new <see cref="StringDataModel"/> using the specified default value from a <see cref="String"/> and the specified constraints.
        /// </summary>
        public StringDataModel(string defaultValue, Constraint[] constraints)
        {
            _constraints = new ConstraintDictionary();
            foreach (Constraint constraint in constraints)
                _constraints.Add(constraint);

            _defaultValue = defaultValue;
            Value = DefaultValue;
        }
                
        public override Type DataType
        {
            get { return typeof(string); }
        }
        
        public override object Value
        {
            get { return _value; }
            set
            {
                if (!TypeConverter.CanConvertTo(DataType))
                {
                    throw new ArgumentException();
                }
                _value = (String)TypeConverter.ConvertTo(value, DataType);
            }
        }
        public override IXEditorControl Editor
        {
            get
            {
                if (_editor == null)
                {
                    _editor = CreateEditor();
                }
                return _editor;
            }
        }
        public override IXEditorControl CreateEditor()
        {
            IXEditorControl control;
            if (InternalConstraints.Contains(typeof(StringSetConstraint)))
            {
                var ssc = InternalConstraints[typeof(StringSetConstraint)] as StringSetConstraint;
                var xeComboBox = new XEditorComboBox();
                xeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                var sl = new List<string>(ssc.ValueSet);
                xeComboBox.Items.AddRange(sl.ToArray());
                xeComboBox.Disposed += new EventHandler(control_Disposed);

                control = xeComboBox;
            }
            else
            {
                var xeTextBox = new XEditorTextBox();
                if (InternalConstraints.Contains(typeof(StringLengthConstraint)))
                {
                    var slc = InternalConstraints[typeof(StringLengthConstraint)] as StringLengthConstraint;
                    xeTextBox.MaxLength = slc.MaximumLength;
                }
                xeTextBox.Disposed += new EventHandler(control_Disposed);

                control = xeTextBox;
            }
            return control;
        }
        public override TypeConverter TypeConverter
        {
            get
            {
                return new StringConverter();
            }
        }
        public override ReadOnlyCollection<Constraint> Constraints
        {
            get { return new ReadOnlyCollection<Constraint>(_constraints); }
        }
        protected override ConstraintDictionary InternalConstraints
        {
            get
            {
                return _constraints;
            }
        }
        
        /// <summary>
        /// The default <see cref="String"/> value.
        /// </summary>
        public string DefaultValue
        {
            get { return _defaultValue; }
        }

        private void control_Disposed(object sender, EventArgs e)
        {
            this._editor = null;
        }
    }

    /// <summary>
    /// Concrete data model class when input values are integers.
    /// </summary>
    public sealed class Int32DataModel : DataModel
    {
        private int _value;
        private readonly int _defaultValue;
        private readonly ConstraintDictionary _constraints;
        private IXEditorControl _editor;

        /// <summary>
        /// Initializes a new <see cref="Int32DataModel"/> using the default <see cref="Int32"/> value and no constraint.
        /// </summary>
        public Int32DataModel()
        {
            _constraints = new ConstraintDictionary();
        }

        /// <summary>
        /// Initializes a new <see cref="Int32DataModel"/> using the specified default <see cref="Int32"/> value and no constraints.
        /// </summary>
        public Int32DataModel(int defaultValue)
        {
            _constraints = new ConstraintDictionary();

            _defaultValue = defaultValue;
            Value = DefaultValue;
        }
        /// <summary>
        /// Initializes a new <see cref="Int32DataModel"/> using the specified default <see cref="Int32"/> value and the specified constraints.
        /// </summary>
        public Int32DataModel(int defaultValue, Constraint[] constraints)
        {
            _constraints = new ConstraintDictionary();
            foreach (Constraint constraint in constraints)
                _constraints.Add(constraint);

            _defaultValue = defaultValue;
            Value = DefaultValue;
        }

        public override Type DataType
        {
            get { return typeof(Int32); }
        }
        public override object Value
        {
            get { return _value; }
            set
            {
                if (!TypeConverter.CanConvertTo(DataType))
                {
                    throw new ArgumentException();
                }
                _value = (Int32)TypeConverter.ConvertTo(value, DataType);
            }
        }
        public override IXEditorControl Editor
        {
            get
            {
                if (_editor == null)
                {
                    _editor = CreateEditor();
                }
                return _editor;
            }
        }
        public override IXEditorControl CreateEditor()
        {
            IXEditorControl control;

            var xeNumericUpDown = new XEditorNumericUpDown();
            if (InternalConstraints.Contains(typeof(IntRangeConstraint)))
            {
                var irc = InternalConstraints[typeof(IntRangeConstraint)] as IntRangeConstraint;
                xeNumericUpDown.Minimum = irc.Minimum;
                xeNumericUpDown.Maximum = irc.Maximum;
            }
            else
            {
                xeNumericUpDown.Minimum = Int32.MinValue;
                xeNumericUpDown.Maximum = Int32.MaxValue;
            }

            xeNumericUpDown.Disposed += new EventHandler(control_Disposed);

            control = xeNumericUpDown;
            return control;
        }
        public override TypeConverter TypeConverter
        {
            get
            {
                return new Int32Converter();
            }
        }
        public override ReadOnlyCollection<Constraint> Constraints
        {
            get { return new ReadOnlyCollection<Constraint>(_constraints); }
        }
        protected override ConstraintDictionary InternalConstraints
        {
            get
            {
                return _constraints;
            }
        }

        /// <summary>
        /// The default value.
        /// </summary>
        public Int32 DefaultValue
        {
            get { return _defaultValue; }
        }

        private void control_Disposed(object sender, EventArgs e)
        {
            this._editor = null;
        }
    }

    /// <summary>
    /// Concrete data model class when input values are booleans.
    /// </summary>
    public sealed class BooleanDataModel : DataModel
    {
        private bool _value;
        private readonly bool _defaultValue;
        private readonly ConstraintDictionary _constraints;
        private IXEditorControl _editor;

        /// <summary>
        /// Initializes a new <see cref="BooleanDataModel"/> using the value of false and no constraints.
        /// </summary>
        public BooleanDataModel()
        {
            _constraints = new ConstraintDictionary();
        }

        /// <summary>
        /// Initializes a new <see cref="BooleanDataModel"/> using the specified default value from a <see cref="Boolean"/> and no constraints.
        /// </summary>
        public BooleanDataModel(bool defaultValue)
        {
            _constraints = new ConstraintDictionary();

            _defaultValue = defaultValue;
            Value = DefaultValue;
        }
        
        /// <summary>
        /// Initializes a new <see cref="BooleanDataModel"/> using the specified default value from a <see cref="Boolean"/> and the specified constraints.
        /// </summary>
        public BooleanDataModel(bool defaultValue, Constraint[] constraints)
        {
            _constraints = new ConstraintDictionary();
            foreach (Constraint constraint in constraints)
                _constraints.Add(constraint);

            _defaultValue = defaultValue;
            Value = DefaultValue;
        }
        
        public override Type DataType
        {
            get { return typeof(bool); }
        }
        public override object Value
        {
            get { return _value; }
            set
            {
                try
                {
                    if (DataType != value.GetType())
                    {
                        if (!TypeConverter.CanConvertFrom(value.GetType()))
                        {
                            throw new ArgumentException();
                        }
                        _value = (Boolean)TypeConverter.ConvertFrom(value);
                    }
                    else
                    {
                        _value = (Boolean)value;
                    }                        
                }
                catch
                {
                    throw;
                }
            }
        }
        public override IXEditorControl Editor
        {
            get
            {
                if (_editor == null)
                {
                    _editor = CreateEditor();
                }
                return _editor;
            }
        }
        public override IXEditorControl CreateEditor()
        {
            IXEditorControl control;

            var checkbox = new XEditorCheckBox();
            checkbox.Disposed += new EventHandler(control_Disposed);

            control = checkbox;
            return control;
        }
        public override TypeConverter TypeConverter
        {
            get
            {
                return new BooleanConverter();
            }
        }
        public override ReadOnlyCollection<Constraint> Constraints
        {
            get { return new ReadOnlyCollection<Constraint>(_constraints); }
        }
        protected override ConstraintDictionary InternalConstraints
        {
            get
            {
                return _constraints;
            }
        }

        /// <summary>
        /// The default <see cref="Boolean"/> value.
        /// </summary>
        public Boolean DefaultValue
        {
            get { return _defaultValue; }
        }

        private void control_Disposed(object sender, EventArgs e)
        {
            this._editor = null;
        }
    }
}
