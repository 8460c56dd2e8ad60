using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management.Instrumentation;

namespace Nokia.Fuse
{
    /// <summary>
    /// Represents an allowed set of values for connectivity media parameters. The allowed value
    /// set can be either an integer array or a string array. The intended use for this
    /// class is to <a href="http://msdn.microsoft.com/en-us/library/dd291056(v=VS.100).aspx">search</a> for supported parameter input values.
    /// </summary>
    public class ConnectivityMediaInitialParameterConstraint
    {
        private readonly IInvocationContext context;
        private readonly FuseLib.DCMValidateClass dcmValidate;
        private ushort constraintTypeId;
        private MediaParameterConstraintType mediaParameterConstraintType;
        private int integerMinValue;
        private int integerMaxValue;

        internal ConnectivityMediaInitialParameterConstraint(FuseLib.DCMValidateClass dcmValidate, IInvocationContext invocationContext)
        {
            context = invocationContext;

            this.dcmValidate = dcmValidate;

            constraintTypeId = context.Invoke(() => dcmValidate.GetType());
            context.Invoke(() => dcmValidate.GetMinMax(ref integerMinValue, ref integerMaxValue));
            mediaParameterConstraintType = GetConstraintTypeFromId(constraintTypeId);
        }

        /// <summary>
        /// Gets the constraint type as an easily accessible enumeration value.
        /// </summary>
        public MediaParameterConstraintType ConstraintType
        {
            get { return mediaParameterConstraintType; }
        }

        /// <summary>
        /// Gets or sets the constraint type as the native value 
        /// (i.e. <see cref="IClassFactory.MEDIABUILDER_VALIDATION_TYPE_VALUE_ARRAY_INT"/>
        /// for integer arrays). Note that this does not affect values of the <see cref="IntegerMinValue"/>
        /// or the <see cref="IntegerMaxValue"/>.
        /// </summary>
        public ushort ConstraintTypeId
        {
            get { return constraintTypeId; }
            set
            {
                constraintTypeId = value;
                mediaParameterConstraintType = GetConstraintTypeFromId(value);
            }
        }

        /// <summary>
        /// Gets or sets the minimum value for an integer constraint. The
        /// minimum value can be set independently of the maximum value.
        /// </summary>
        public int IntegerMinValue
        {
            get
            {
                context.Invoke(() => dcmValidate.GetMinMax(ref integerMinValue, ref integerMaxValue));
                return integerMinValue;
            }
            set
            {
                integerMinValue = value;
                context.Invoke(() => dcmValidate.SetMinMax(integerMinValue, integerMaxValue));
            }
        }

        /// <summary>
        /// Gets or sets the maximum value for an integer constraint. The
        /// maximum value can be set independently of the minimum value.
        /// </summary>
        public int IntegerMaxValue
        {
            get
            {
                context.Invoke(() => dcmValidate.GetMinMax(ref integerMinValue, ref integerMaxValue));
                return integerMaxValue;
            }
            set
            {
                integerMaxValue = value;
                context.Invoke(() => dcmValidate.SetMinMax(integerMinValue, integerMaxValue));
            }
        }

        /// <summary>
        /// Gets or sets the maxmum length of a string parameter.
        /// </summary>
        public int StringMaxLength
        {
            get { return context.Invoke(() => dcmValidate.GetStringMaxLength()); }
            set { context.Invoke(() => dcmValidate.SetStringMaxLength(value)); }
        }

        /// <summary>
        /// Gets or sets the allowed values for the integer parameter in the constraint.
        /// <note>
        /// To overwrite allowed values, first assign an empty read-only collection.
        /// </note>
        /// </summary>
        public ReadOnlyCollection<uint> IntegerArrayAllowedValues
        {
            get { return context.Invoke(() => ReadIntegerArray()); }
            set { context.Invoke(() => WriteIntegerArray(value)); }
        }

        /// <summary>
        /// Gets or sets the allowed values for the string parameter in the constraint.
        /// <note>
        /// To overwrite allowed values, first assign an empty read-only collection.
        /// </note>
        /// </summary>
        public ReadOnlyCollection<string> StringArrayAllowedValues
        {
            get { return context.Invoke(() => ReadStringArray()); }
            set { context.Invoke(() => WriteStringArray(value)); }
        }

        /// <summary>
        /// Gets the object that corresponds to the given generic type if such an object exists.
        /// This includes also classes that implement the given generic type.
        /// <note>If the generic type is not found an <see cref="InstanceNotFoundException"/> is thrown</note>
        /// </summary>
        /// <typeparam name="T">the generic type to find</typeparam>
        /// <returns>the object of the given generic type</returns>
        public T Translate<T>()
        {
            if (typeof(T) == typeof(FuseLib.DCMValidate) ||
                typeof(T) == typeof(FuseLib.IDCMLongType) ||
                typeof(T) == typeof(FuseLib.IDCMStringType))
            {
                return (T)(object) dcmValidate;
            }
            throw new InstanceNotFoundException("Could not find the object of the given type");
        }

        private ReadOnlyCollection<string> ReadStringArray()
        {
            var valueArray = new List<string>();

            IntPtr valuePtr = dcmValidate.GetValidValues();

            // Get the array size
            uint arrayMax = 0;
            OleNativeMethods.SafeArrayGetUBound(valuePtr, 1, ref arrayMax);

            for (uint i = 0; arrayMax != uint.MaxValue && i <= arrayMax; i++)
            {
                uint pos = i;

                IntPtr element = IntPtr.Zero;
                OleNativeMethods.SafeArrayGetElement(valuePtr, ref pos, ref element);
                var value = System.Runtime.InteropServices.Marshal.PtrToStringAuto(element);
                System.Runtime.InteropServices.Marshal.FreeBSTR(element);
                valueArray.Add(value);
            }

            return valueArray.AsReadOnly();
        }

        private void WriteStringArray(ReadOnlyCollection<string> stringArray)
        {
            uint max = (uint) (stringArray.Count - 1);
            IntPtr psa = OleNativeMethods.SafeArrayCreate(IClassFactory.VT_BSTR, 1, ref max);

            for (int i = 0; i <= (int)max; i++)
            {
                IntPtr element = System.Runtime.InteropServices.Marshal.StringToBSTR(stringArray[i]);
                uint pos = (uint)i;
                OleNativeMethods.SafeArrayPutElement(psa, ref pos, ref element);
                System.Runtime.InteropServices.Marshal.FreeBSTR(element);
            }

            dcmValidate.SetValidValues(psa);
        }

        private ReadOnlyCollection<uint> ReadIntegerArray()
        {
            var valueArray = new List<uint>();

            IntPtr valuePtr = dcmValidate.GetValidValues();

            // Get the array size
            uint arrayMax = 0;
            OleNativeMethods.SafeArrayGetUBound(valuePtr, 1, ref arrayMax);

            for (uint i = 0; arrayMax != uint.MaxValue && i <= arrayMax; i++)
            {
                uint pos = i;
                IntPtr element = IntPtr.Zero;
                OleNativeMethods.SafeArrayGetElement(valuePtr, ref pos, ref element);
                valueArray.Add((uint)(int)element);
            }

            return valueArray.AsReadOnly();
        }

        private void WriteIntegerArray(ReadOnlyCollection<uint> integerArray)
        {
            uint max = (uint) (integerArray.Count - 1);
            IntPtr psa = OleNativeMethods.SafeArrayCreate(3, 1, ref max);

            for (int i = 0; i <= (int)max; i++)
            {
                IntPtr element = new IntPtr((int) integerArray[i]);
                uint pos = (uint)i;
                OleNativeMethods.SafeArrayPutElement(psa, ref pos, ref element);
            }

            dcmValidate.SetValidValues(psa);
        }

        private MediaParameterConstraintType GetConstraintTypeFromId(ushort id)
        {
            switch (id)
            {
                case 3:
                    return MediaParameterConstraintType.Integer;
                case 8:
                    return MediaParameterConstraintType.String;
                case 4099:
                case 8195:
                    return MediaParameterConstraintType.IntegerArray;
                case 4104:
                case 8200:
                    return MediaParameterConstraintType.StringArray;
            }
            return MediaParameterConstraintType.Unknown;
        }
    }
}
