using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.ProductInfoPrimitives
{
    /// <summary>
    /// Represents a status that a single row of information in the Product Info screen can be in.
    /// </summary>
    public enum ProductInformationItemStatus
    {
        /// <summary>
        /// The state of the item is undetermined.
        /// </summary>
        None,

        /// <summary>
        /// The item has been read correctly and no problems have been detected.
        /// </summary>
        Succeeded,

        /// <summary>
        /// Something can be wrong with the value read (e.g. the authenticity of an item can't be confirmed, or the item is
        /// not functional anymore etc.).
        /// </summary>
        Warning,

        /// <summary>
        /// The value can't be trusted because of inconsistencies in hardware or functioality of the software.
        /// </summary>
        Faulted
    }

    /// <summary>
    /// Represents an item that can be displayed in a single row of information in the Product Info screen.
    /// </summary>
    public interface IProductInfoRow
    {
        /// <summary>
        /// Gets the additional information that can be referenced to by the user (e.g. when any errors occur during
        /// reading operation).
        /// </summary>
        Exception Error { get; }

        /// <summary>
        /// Gets the name of the value that can be viewed to get the information about the product.
        /// </summary>
        string Key { get; }

        /// <summary>
        /// Gets the value read.
        /// </summary>
        string Value { get; }

        /// <summary>
        /// Gets the color in which the row is displayed.
        /// </summary>
        Color ForeColor { get; }
    }

    /// <summary>
    /// Represents a section of a Product Info screen that contains multiple rows of information read from
    /// a product.
    /// </summary>
    public interface IProductInfoSection
    {
        /// <summary>
        /// Gets or sets a value indicating whether the section is busy reading new information.
        /// </summary>
        bool IsBusy { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the section is expanded and shows all of the information
        /// it contains to the user.
        /// </summary>
        bool IsExpanded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the information section is enabled.
        /// </summary>
        bool IsEnabled { get; set; }

        /// <summary>
        /// Gets or sets the section header.
        /// </summary>
        string Header { get; set; }

        /// <summary>
        /// Gets the rows of information.
        /// </summary>
        ReadOnlyCollection<IProductInfoRow> Rows { get; }

        /// <summary>
        /// Clears the rows.
        /// </summary>
        void Clear();

        /// <summary>
        /// Sets the rows.
        /// </summary>
        /// <param name="infoRows">The information rows.</param>
        void SetRows(IEnumerable<IProductInfoRow> infoRows);

        /// <summary>
        /// Updates the row information.
        /// </summary>
        /// <param name="row">The row.</param>
        void UpdateRow(IProductInfoRow row);
    }

    /// <summary>
    /// Represents a Product Info screen that can contain various sections: for system information, rf information etc.
    /// </summary>
    public interface IProductInfoView
    {
        /// <summary>
        /// Gets the sections.
        /// </summary>
        /// <value>
        /// The sections.
        /// </value>
        ReadOnlyCollection<IProductInfoSection> Sections { get; }

        /// <summary>
        /// Creates a new section.
        /// </summary>
        /// <returns>Newly created section, that has still not been added to the main Sections collections - a section in such state will never receive updates.
        /// To add a section, use <see cref="AddSection"/> method.</returns>
        IProductInfoSection CreateSection();

        /// <summary>
        /// Adds a section to the sections collection.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="section"/> is <c>null</c>.</exception>
        void AddSection(IProductInfoSection section);

        /// <summary>
        /// Shows the error dialog.
        /// </summary>
        /// <param name="error">The error.</param>
        void ShowErrorDialog(Exception error);

        /// <summary>
        /// Sets a value indicating whether the information is read automatically when the Product Info screen is connected to a product or should it be read manually only.
        /// </summary>
        /// <param name="readAutomatically">if set to <c>true</c> information is read automatically.</param>
        void SetReadInfoAutomatically(bool readAutomatically);
    }

    /// <summary>
    /// Represents a presenter state that is intended to display product information in the Product Info screen.
    /// </summary>
    /// <remarks><para>
    /// Each implementation of this interface is hardware dependant, and the base class <see cref="ProductInformationStateBase" /> abstracts out some of the
    /// hardware independent logic such that implementing new hardware specific logic takes as minimum time as possible.
    /// </para>
    /// <para>
    /// <see cref="QueryProductInformationAvailable" /> tells whether information can be read at present, whilst <see cref="QuerySectionsNames" /> and
    /// <see cref="QueryProductInformation" /> return either section names or the actual data for a given section. When the cancellation token
    /// (which is passed to <see cref="QueryProductInformation" />) signals cancellation, the method should also cancel its operation.
    /// The implementations can use the utility methods
    /// <see cref="ProductInformationStateBase.ReadValue{T}(System.Func{T},System.Threading.CancellationToken,System.Exception@)" /> and <see cref="ProductInformationStateBase.ReadValue{T,TV}(System.Func{T,TV},T,System.Threading.CancellationToken,System.Exception@)" /> to realize this.
    /// </para></remarks>
    public interface IProductInformationState
    {
        /// <summary>
        /// Occurs when any property of the state changes.
        /// </summary>
        /// <remarks><para>
        /// This event is usually raised when there is a change in connection state of the product that the implementation is responsible for.
        /// </para></remarks>
        event EventHandler<ProductInformationStateEventArgs> ProductInformationStateChanged;

        /// <summary>
        /// Occurs when any information about the product changes (e.g. new values are read for a given section).
        /// </summary>
        /// <remarks><para>
        /// This event is usually raised when there is a change in the information presented about a product. The product
        /// is usually the same connected entity (and its information has been updated), or the actual product has changed.
        /// </para></remarks>
        event EventHandler<ProductInformationEventArgs> ProductInformationChanged;

        /// <summary>
        /// Determines whether the state presenter is capable of retrieving product information at its present state -
        /// this depends mainly on the USB connection between the PC and the device.
        /// </summary>
        /// <returns><c>true</c> if all prerequisites are met and the state presenter is capable of retrieving product
        /// information at a given time, <c>false</c> if not.</returns>
        bool QueryProductInformationAvailable();

        /// <summary>
        /// Gets the names of the sections of product information in a read-only collection.
        /// </summary>
        /// <remarks><para>
        /// When the <see cref="QueryProductInformationAvailable" /> method returns <c>false</c>, the information
        /// that is to be returned from the call to this method cannot be assumed to be valid.
        /// </para></remarks>
        ReadOnlyCollection<string> QuerySectionsNames();

        /// <summary>
        /// Gets the requested section of product information, if it's available.
        /// </summary>
        /// <param name="sectionName">Name of the section.</param>
        /// <param name="cancellationToken">Cancellation token that can be triggered, which changes semantics of this
        /// method, to a cleanup routine - section can be in semi-dirty state, therefore the status
        /// of its values should be set to ProductInformationItemStatus.None.</param>
        /// <returns>The requested section of product information, if it's available.</returns>
        /// <remarks><para>
        /// This method should not raise any exceptions. If an error occurs, wrapping the failed block with try-catch and replacing the erroneous value
        /// with the failed value should be sufficient.
        /// </para></remarks>
        /// <exception cref="OperationCanceledException">The operation was cancelled due to a request.</exception>
        ReadOnlyCollection<ProductInformationItem> QueryProductInformation(string sectionName, CancellationToken cancellationToken);
    }
}
