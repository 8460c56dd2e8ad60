using System.Management.Instrumentation;

namespace Nokia.Fuse
{
    /// <summary>
    /// Represents a connectivity media initial parameter
    /// </summary>
    public class ConnectivityMediaInitialParameter
    {
        private readonly IInvocationContext context;
        private readonly FuseLib.DCMInitParameterClass initParameter;
        private readonly ConnectivityMediaInitialParameterConstraint connectivityMediaInitialParameterConstraint;

        internal ConnectivityMediaInitialParameter(FuseLib.DCMInitParameterClass initParameter, IInvocationContext invocationContext)
        {
            context = invocationContext;

            this.initParameter = initParameter;

            connectivityMediaInitialParameterConstraint = context.Invoke(() => new ConnectivityMediaInitialParameterConstraint((FuseLib.DCMValidateClass)this.initParameter.GetValidateObject(), context));
        }

        /// <summary>
        /// Gets or sets the name of this initial parameter
        /// </summary>
        public string Name
        {
            get { return context.Invoke(() => initParameter.GetName()); }
            set { context.Invoke(() => initParameter.SetName(value)); }
        }

        /// <summary>
        /// Gets or sets the friendly name of this initial parameter
        /// </summary>
        public string FriendlyName
        {
            get { return context.Invoke(() => initParameter.GetFriendlyName()); }
            set { context.Invoke(() => initParameter.SetFriendlyName(value)); }
        }

        /// <summary>
        /// Gets or sets the type of this initial parameter. Depending on
        /// context of use, allowed types are "String", "Integer", "StringArray"
        /// and "IntegerArray"
        /// </summary>
        public string TypeName
        {
            get { return context.Invoke(() => initParameter.GetType()); }
            set { context.Invoke(() => initParameter.SetType(value)); }
        }

        /// <summary>
        /// Gets or sets the description of this initial parameter
        /// </summary>
        public string Description
        {
            get { return context.Invoke(() => initParameter.GetDescription()); }
            set { context.Invoke(() => initParameter.SetDescription(value)); }
        }

        /// <summary>
        /// Gets or sets the default value of this initial parameter
        /// </summary>
        public string DefaultValue
        {
            get { return context.Invoke(() => initParameter.GetDefaultValue()); }
            set { context.Invoke(() => initParameter.SetDefaultValue(value)); }
        }

        /// <summary>
        /// Gets or sets the current value of this initial parameter
        /// </summary>
        public string CurrentValue
        {
            get { return context.Invoke(() => initParameter.GetCurrentValue()); }
            set { context.Invoke(() => initParameter.SetCurrentValue(value)); }
        }

        /// <summary>
        /// Gets a constraint object that represents the constraints for this initial parameter.
        /// </summary>
        public ConnectivityMediaInitialParameterConstraint Constraint
        {
            get { return connectivityMediaInitialParameterConstraint; }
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
            if (typeof(T) == typeof(FuseLib.DCMInitParameter))
            {
                return (T)(object)initParameter;
            }
            throw new InstanceNotFoundException("Could not find the object of the given type");
        }
    }
}
