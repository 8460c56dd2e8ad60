using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.ProductInfoPrimitives.Properties;
using Nokia.CareSuite.PlugIns.ProductSoftwareStatus;

namespace Nokia.CareSuite.PlugIns.ProductInfoPrimitives
{
    /// <summary>
    /// Serves as a base class for all product info state presenters that are intended for displaying product information.
    /// </summary>
    /// <remarks><para>
    /// The base class ensures that the policy decisions are acknowledged so that no presenter implementation
    /// needs to handle that explicitly.
    /// </para><para>
    /// Derived classes must implement at least the methods: <see cref="QueryProductInformationAvailableCore" />,
    /// <see cref="QuerySectionsNamesCore" />, and <see cref="QueryProductInformationCore" />. Additional explanations can be found in:
    /// <see cref="IProductInformationState.QueryProductInformationAvailable" />,
    /// <see cref="IProductInformationState.QuerySectionsNames" />, and
    /// <see cref="IProductInformationState.QueryProductInformation" />.
    /// </para><para>
    /// This base class also works on top of Product Software Status through which it's able to keep
    /// the main Product Info screen (to which the Product Information State can be wired up) up to date with the
    /// software status of the product.
    /// There are two virtual methods exposed: <see cref="ProductInformationStateBase.QuerySoftwareStatusSectionNameCore"/>
    /// and <see cref="ProductInformationStateBase.QuerySoftwareStatusKeyCore"/>, which allow the section and key of the
    /// software status item to be modified - default values of both methods are stored in the Resources.
    /// </para></remarks>
    public abstract class ProductInformationStateBase : IProductInformationState
    {
        private readonly IDisplayPolicy displayPolicy;
        private readonly IProductSoftwareStatus productSoftwareStatus;

        /// <summary>
        /// Initializes a new instance of the ProductInformationStateBase class. This method also
        /// registers the class to handle <see cref="IProductSoftwareStatus.SoftwareStatusChanged"/> event,
        /// where interactions between this class and Product Info Pane (main Product Info screen) is
        /// handled.
        /// </summary>
        /// <remarks><para>
        /// The class has no default constructor to emphasize the importance of the explicit
        /// policy input.
        /// </para></remarks>
        /// <param name="displayPolicy">The injected display policy.</param>
        /// <param name="productSoftwareStatus">The Product Software Status instance used in communication.</param>
        /// <exception cref="ArgumentNullException"><paramref name="displayPolicy"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="productSoftwareStatus"/> is <c>null</c>.</exception>
        protected ProductInformationStateBase(IDisplayPolicy displayPolicy, IProductSoftwareStatus productSoftwareStatus)
        {
            if (displayPolicy == null) { throw new ArgumentNullException("displayPolicy"); }
            if (productSoftwareStatus == null) { throw new ArgumentNullException("productSoftwareStatus"); }

            this.displayPolicy = displayPolicy;
            this.productSoftwareStatus = productSoftwareStatus;
            this.productSoftwareStatus.SoftwareStatusChanged += HandleSoftwareStatusChanged;
        }

        #region Events

        /// <summary>
        /// <see cref="IProductInformationState.ProductInformationStateChanged" />
        /// </summary>
        public event EventHandler<ProductInformationStateEventArgs> ProductInformationStateChanged;

        /// <summary>
        /// <see cref="IProductInformationState.ProductInformationChanged" />
        /// </summary>
        public event EventHandler<ProductInformationEventArgs> ProductInformationChanged;

        #endregion Events

        #region Methods (Public)

        /// <summary>
        /// <see cref="IProductInformationState.QuerySectionsNames" />
        /// </summary>
        public ReadOnlyCollection<string> QuerySectionsNames()
        {
            return QuerySectionsNamesCore();
        }

        /// <summary>
        /// <see cref="IProductInformationState.QueryProductInformationAvailable" />
        /// </summary>
        public bool QueryProductInformationAvailable()
        {
            return QueryProductInformationAvailableCore();
        }

        /// <summary>
        /// <see cref="IProductInformationState.QueryProductInformation" />
        /// </summary>
        public ReadOnlyCollection<ProductInformationItem> QueryProductInformation(string sectionName, CancellationToken cancellationToken)
        {
            ReadOnlyCollection<ProductInformationItem> productInformation = QueryProductInformationCore(sectionName, cancellationToken);
            return CoerceProductInformation(sectionName, productInformation);
        }

        #endregion Methods (Public)

        #region Methods (Protected Virtual)

        /// <summary>
        /// Determines whether the state presenter is capable of retrieving product information at its present state -
        /// this depends mainly on the USB connection between the PC and the device.
        /// </summary>
        /// <remarks><para>
        /// This method is not supposed to throw any exception.
        /// </para></remarks>
        /// <returns><c>true</c> if all prerequisites are met and the state presenter is capable of retrieving product
        /// information at a given time, <c>false</c> if not.</returns>
        protected abstract bool QueryProductInformationAvailableCore();

        /// <summary>
        /// Gets the names of the sections of product information in a read-only collection.
        /// </summary>
        /// <remarks><para>
        /// This method is not supposed to throw any exception.
        /// </para></remarks>
        /// <returns>The names of the sections of product information in a read-only collection.</returns>
        protected abstract ReadOnlyCollection<string> QuerySectionsNamesCore();

        /// <summary>
        /// Gets the requested section of product information, if it's available.
        /// </summary>
        /// <remarks><para>
        /// Implementations of this method should not raise any exceptions. If an error occurs, wrapping
        /// the failed block with try-catch and replacing the erroneous value
        /// with the failed value should be sufficient (see <see cref="ReadItem{T}(System.Func{T},System.Threading.CancellationToken,string)"/>).
        /// </para></remarks>
        /// <param name="sectionName">Name of the section.</param>
        /// <param name="cancellationToken">Cancellation token that can be triggered, which changes semantics of this
        /// method, to a cleanup routine - section can be in semi-dirty state, therefore the status
        /// of its values should be set to ProductInformationItemStatus.None.</param>
        /// <returns>The requested section of product information, if it's available.</returns>
        protected abstract ReadOnlyCollection<ProductInformationItem> QueryProductInformationCore(string sectionName, CancellationToken cancellationToken);

        /// <summary>
        /// Returns a section name under which the software status item is shown.
        /// </summary>
        /// <remarks><para>
        /// Derived classes should override this method in order to provide a section that will be used to identify
        /// the product in Product Software Status.
        /// </para><para>
        /// This method is not supposed to throw any exception so in case of an error, the section name should be replaced
        /// with a placeholder.
        /// </para></remarks>
        /// <returns>An upper level section name that will be used to group product information.</returns>
        protected virtual string QuerySoftwareStatusSectionNameCore()
        {
            return Resources.DefaultSoftwareStatusSectionName;
        }

        /// <summary>
        /// Returns a key that should be used to display software status information item under a specific section name.
        /// </summary>
        /// <remarks><para>
        /// Derived classes should override this method in order to provide a section key under which software status information
        /// item will be shown on the Product Info screen.
        /// </para><para>
        /// This method is not supposed to throw any exception so in case of an error, the key should be replaced
        /// with a placeholder.
        /// </para></remarks>
        /// <returns>A key under which software status information will be show on the Product Info screen.</returns>
        protected virtual string QuerySoftwareStatusKeyCore()
        {
            return Resources.DefaultSoftwareStatusKey;
        }

        /// <summary>
        /// Coerces the product information value if required before the data is displayed.
        /// </summary>
        /// <remarks><para>
        /// The default implementation checks whether the warnings should be displayed to the user or not, and it removes the items
        /// that contain errors if this is not the case.
        /// </para></remarks>
        /// <param name="sectionName">Name of the section.</param>
        /// <param name="information">The information about the product.</param>
        /// <returns>The read-only collection of <see cref="ProductInformationItem" />.</returns>
        protected virtual ReadOnlyCollection<ProductInformationItem> CoerceProductInformation(string sectionName, IEnumerable<ProductInformationItem> information)
        {
            if (displayPolicy.CanProductInfoShowsWarningColumn())
            {
                return Array.AsReadOnly(information.ToArray());
            }

            return Array.AsReadOnly(information.Where(info => info.Error == null).ToArray());
        }

        /// <summary>
        /// Read and return current product <see cref="ProductInformationItem" />.
        /// <para>The method is optional and only required when derived class
        /// is relying on functionality provided by <see cref="IProductSoftwareStatus"/>.</para>
        /// </summary>
        /// <returns>Returns current <see cref="ProductInformationItem"/> as it can be read from <see cref="IProductSoftwareStatus"/>.</returns>
        protected virtual ProductInformationItem ReadSoftwareStatus()
        {
            return GetProductInformationItemStatusInternal(productSoftwareStatus.SoftwareStatus);
        }

        #endregion Methods (Protected Virtual)

        #region Methods (Protected Helpers)

        /// <summary>
        /// Reads a single value and creates a new instance of <see cref="ProductInformationItem"/> with it.
        /// </summary>
        /// <typeparam name="T">The type of the value that is being read.</typeparam>
        /// <param name="func">The function that is responsible for reading the value.</param>
        /// <param name="cancellationToken">The cancellation token indicating whether read process should be cancelled.</param>
        /// <param name="productInformationKey">The product information key.</param>
        /// <returns>An instance of <see cref="ProductInformationItem"/> that contains (or doesn't) the value that was read.</returns>
        protected ProductInformationItem ReadItem<T>(Func<T> func, CancellationToken cancellationToken, string productInformationKey)
        {
            Exception error;
            T value = ReadValue(func, cancellationToken, out error);

            if (error != null)
            {
                return new ProductInformationItem(productInformationKey, Resources.DefaultProductInformationFailedValue, error, ProductInformationItemStatus.Faulted);
            }

            return new ProductInformationItem(productInformationKey, value == null ? null : value.ToString(), null);
        }

        /// <summary>
        /// Reads a single value and creates a new instance of <see cref="ProductInformationItem"/> with it.
        /// </summary>
        /// <typeparam name="T">A type of an argument that is sent to the method that is being read.</typeparam>
        /// <param name="func">The function that is responsible for reading the value.</param>
        /// <param name="argument">The argument.</param>
        /// <param name="cancellationToken">The cancellation token indicating whether read process should be cancelled.</param>
        /// <param name="productInformationKey">The product information key.</param>
        /// <returns>An instance of <see cref="ProductInformationItem"/> that contains (or doesn't) the value that was read.</returns>
        protected ProductInformationItem ReadItem<T>(Func<T, string> func, T argument, CancellationToken cancellationToken, string productInformationKey)
        {
            Exception error;
            string value = ReadValue(func, argument, cancellationToken, out error);

            if (error != null)
            {
                return new ProductInformationItem(productInformationKey, Resources.DefaultProductInformationFailedValue, error, ProductInformationItemStatus.Faulted);
            }

            return new ProductInformationItem(productInformationKey, value, null);
        }

        /// <summary>
        /// Reads many values and creates a new instance of <see cref="ProductInformationItem"/> with each of them.
        /// The function is supposed to read a collection that resides in an object or be able to parse a piece of string into an dictionary.
        /// </summary>
        /// <typeparam name="T">A type of an argument that is sent to the method that is being read.</typeparam>
        /// <param name="method">The function that is responsible for reading (e.g. parsing and returning a dictionary of keys and values).</param>
        /// <param name="argument">The argument.</param>
        /// <param name="cancellationToken">The cancellation token indicating whether read process should be cancelled.</param>
        /// <returns>An collection of instances of <see cref="ProductInformationItem"/> that contains (or doesn't) each of the value that was read.</returns>
        protected ReadOnlyCollection<ProductInformationItem> ReadItems<T>(Func<T, IDictionary<string, string>> method, T argument, CancellationToken cancellationToken)
        {
            Exception error;
            var tuples = ReadValue(method, argument, cancellationToken, out error);

            if (error != null)
            {
                // In case of an error, return an array with a first element being an instance which contains an error.
                return Utility.CreateReadOnlyCollection(new ProductInformationItem(
                    string.Empty,
                    Resources.DefaultProductInformationFailedValue,
                    error,
                    ProductInformationItemStatus.Faulted));
            }

            return Array.AsReadOnly(tuples.Select(pair => new ProductInformationItem(pair.Key, pair.Value, error)).ToArray());
        }

        /// <summary>
        /// Reads a single value and does exception handling.
        /// </summary>
        /// <typeparam name="T">The the type cast of <paramref name="func"/> argument type.</typeparam>
        /// <typeparam name="TV">The the type cast of <paramref name="func"/> return type.</typeparam>
        /// <param name="func">A function that plugs in to <paramref name="argument"/> and returns a value.</param>
        /// <param name="argument">An instance of <typeparamref name="T"/> that can be send to the <paramref name="func"/> function.</param>
        /// <param name="cancellationToken">The cancellation token indicating whether read process should be cancelled.</param>
        /// <param name="error">When the method returns, contains an exception if any was raised.</param>
        /// <returns>Return the value from the result of function invocation.</returns>
        /// <exception cref="OperationCanceledException">The operation was cancelled due to a request.</exception>
        /// <remarks><para>
        /// When an exception occurs during the method invocation, it is returned from the method and
        /// the default value of the return value is returned to the caller.
        /// </para></remarks>
        protected TV ReadValue<T, TV>(Func<T, TV> func, T argument, CancellationToken cancellationToken, out Exception error)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var returnValue = default(TV);

            try
            {
                returnValue = func.Invoke(argument);
                error = null;
            }
            catch (Exception ex)
            {
                Tracer<ProductInformationStateBase>.WriteError(ex);

                error = ex;
            }

            return returnValue;
        }

        /// <summary>
        /// Reads a single value and does exception handling.
        /// </summary>
        /// <typeparam name="T">The the type cast of <paramref name="func"/> return type.</typeparam>
        /// <param name="func">A function that reads a value.</param>
        /// <param name="cancellationToken">The cancellation token indicating whether read process should be cancelled.</param>
        /// <param name="error">When the method returns, contains an exception if any was raised.</param>
        /// <returns>Return the value from the result of function.</returns>
        /// <exception cref="OperationCanceledException">The operation was cancelled due to a request.</exception>
        /// <remarks><para>
        /// When an exception occurs during the method invocation, it is returned from the method and
        /// the default value of the return value is returned to the caller.
        /// </para></remarks>
        protected T ReadValue<T>(Func<T> func, CancellationToken cancellationToken, out Exception error)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var returnValue = default(T);

            try
            {
                returnValue = func.Invoke();
                error = null;
            }
            catch (Exception ex)
            {
                Tracer<ProductInformationStateBase>.WriteError(ex);

                error = ex;
            }

            return returnValue;
        }

        #endregion Methods (Protected Helpers)

        #region Methods (Protected Event Invocator)

        /// <summary>
        /// Raises the <see cref="ProductInformationStateChanged" /> event.
        /// </summary>
        /// <param name="args">A <see cref="ProductInformationStateEventArgs" /> that contains the event data.</param>
        protected virtual void OnProductInformationStateChanged(ProductInformationStateEventArgs args)
        {
            EventHandler<ProductInformationStateEventArgs> handler = ProductInformationStateChanged;
            if (handler != null) { handler(this, args); }
        }

        /// <summary>
        /// Raises the <see cref="ProductInformationChanged" /> event.
        /// </summary>
        /// <param name="args">A <see cref="ProductInformationEventArgs" /> that contains the event data.</param>
        protected virtual void OnProductInformationChanged(ProductInformationEventArgs args)
        {
            EventHandler<ProductInformationEventArgs> handler = ProductInformationChanged;
            if (handler != null) { handler(this, args); }
        }

        #endregion Methods (Protected Event Invocator)

        #region Methods (Private)

        /// <summary>
        /// Handles the SoftwareStatusChanged event of the productSoftwareStatus instance.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="SoftwareStatusChangedEventArgs" /> instance containing the event data.</param>
        /// <remarks><para>
        /// This method is how interaction between this class and Product Info Pane (main Product Info screen) occurs
        /// when the Product Software Status has been updated.
        /// </para></remarks>
        private void HandleSoftwareStatusChanged(object sender, SoftwareStatusChangedEventArgs e)
        {
            ProductInformationItem tuple = GetProductInformationItemStatusInternal(e.SoftwareStatus);

            OnProductInformationChanged(new ProductInformationEventArgs(QuerySoftwareStatusSectionNameCore(), tuple));
        }

        /// <summary>
        /// Creates an instance of <see cref="ProductInformationItem"/> according to the default settings for the software
        /// status item.
        /// </summary>
        /// <param name="softwareStatus">The software status.</param>
        /// <returns>Item assembled from the software status key, the status value and the status.</returns>
        private ProductInformationItem GetProductInformationItemStatusInternal(SoftwareStatus softwareStatus)
        {
            var key = QuerySoftwareStatusKeyCore();
            var value = GetSoftwareInformationItemValue(softwareStatus);
            var status = GetSoftwareInformationItemStatus(softwareStatus);

            return new ProductInformationItem(key, value, null, status);
        }

        /// <summary>
        /// Returns a string representation of the value for a <see cref="SoftwareStatus" />.
        /// </summary>
        /// <param name="softwareStatus">The software status.</param>
        /// <returns>Common product information item value.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException"/>
        private string GetSoftwareInformationItemValue(SoftwareStatus softwareStatus)
        {
            switch (softwareStatus)
            {
                case SoftwareStatus.NotAvailable:
                    return Resources.SoftwareStatus_NotAvailableValue;
                case SoftwareStatus.UpToDate:
                    return Resources.SoftwareStatus_UpToDateValue;
                case SoftwareStatus.OutOfDate:
                    return Resources.SoftwareStatus_OutOfDateValue;
                case SoftwareStatus.NotUpgradeable:
                    return Resources.SoftwareStatus_NotUpgradeableValue;
                default:
                    throw new ArgumentOutOfRangeException("softwareStatus");
            }
        }

        /// <summary>
        /// Returns a <see cref="ProductInformationItemStatus" /> for a <see cref="SoftwareStatus" />.
        /// </summary>
        /// <remarks><para>
        /// The <see cref="SoftwareStatus.OutOfDate" /> status will produce <see cref="ProductInformationItemStatus.Faulted" />
        /// result while other two results: <see cref="SoftwareStatus.NotAvailable" /> and <see cref="SoftwareStatus.NotUpgradeable" />
        /// will both produce <see cref="ProductInformationItemStatus.Warning" /> results.
        /// </para></remarks>
        /// <param name="softwareStatus">The software status.</param>
        /// <returns>Status that is related to a given software status.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException"/>
        private ProductInformationItemStatus GetSoftwareInformationItemStatus(SoftwareStatus softwareStatus)
        {
            switch (softwareStatus)
            {
                case SoftwareStatus.NotAvailable:
                    return ProductInformationItemStatus.Warning;
                case SoftwareStatus.UpToDate:
                    return ProductInformationItemStatus.Succeeded;
                case SoftwareStatus.OutOfDate:
                    return ProductInformationItemStatus.Faulted;
                case SoftwareStatus.NotUpgradeable:
                    return ProductInformationItemStatus.Warning;
                default:
                    throw new ArgumentOutOfRangeException("softwareStatus");
            }
        }

        #endregion Methods (Private)
    }
}
