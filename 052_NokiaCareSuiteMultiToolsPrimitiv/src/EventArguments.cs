/*
 * Defines the payloads sent with the prompt, progress, completion and product-read events of the
 * refurbish and product info interfaces. Each payload carries the connection it concerns, so a
 * handler can tell devices apart. Prompt arguments are read-only except ContinueAction, which a
 * handler sets to report the user's answer. Completion arguments carry an Exception as given.
 */
using System;
using Nokia.CareSuite.Connectivity;


namespace Nokia.CareSuite.MultiTools.Primitives
{
    /// <summary>
    /// Button sets a prompt offers. OK is the default of the two-argument UserInteractionEventArgs
    /// constructor.
    /// </summary>
    public enum CareMessageBoxButtons
    {
        OkCancel,
        RetryCancel,
        AbortRetryIgnore,
        OK,

        // Names that the family libraries and the refurbish view use for the buttons above.
    }

    public class UserInteractionEventArgs : EventArgs
    {
        public UserInteractionEventArgs(IConnection connection, string message, CareMessageBoxButtons buttons)
        {
            Connection = connection;
            Message = message;
            MessageBoxButtons = buttons;
        }

        /// <summary>A message that the user confirms with OK.</summary>
        public UserInteractionEventArgs(IConnection connection, string message)
            : this(connection, message, CareMessageBoxButtons.OK)
        {
        }

        public CareMessageBoxButtons MessageBoxButtons { get; private set; }
        public IConnection Connection { get; private set; }
        public string Message { get; private set; }

        /// <summary>
        /// The only settable member, so a handler can record the user's choice for the sender to
        /// read. It stays false unless a handler sets it.
        /// </summary>
        public bool ContinueAction { get; set; }
    }

    /// <summary>
    /// Adds a dialog title to a prompt. Connection, Message, buttons and ContinueAction come from
    /// the base class.
    /// </summary>
    public class AdvancedUserInteractionEventArgs : UserInteractionEventArgs
    {
        public AdvancedUserInteractionEventArgs(IConnection connection, string title, string message,
            CareMessageBoxButtons buttons)
            : base(connection, message, buttons)
        {
            Title = title;
        }

        public string Title { get; private set; }
    }

    /// <summary>
    /// Reports the end of an operation on one connection. Error is stored as passed, and the class
    /// adds no separate success flag.
    /// </summary>
    public class FlashingCompletedEventArgs : EventArgs
    {
        public FlashingCompletedEventArgs(IConnection connection, Exception exception)
        {
            Connection = connection;
            Error = exception;
        }

        public IConnection Connection { get; private set; }
        public Exception Error { get; private set; }
    }

    public class FlashingProgressEventArgs : EventArgs
    {
        /// <summary>
        /// ProgressPercentage is stored as given, without clamping to 0-100.
        /// </summary>
        public FlashingProgressEventArgs(IConnection connection, int progressPercentage, string message, OperationType operationType)
        {
            Connection = connection;
            ProgressPercentage = progressPercentage;
            Message = message;
            this.OperationType = operationType;
        }

        /// <summary>
        /// Same as the four-argument constructor with OperationType.Flashing.
        /// </summary>
        public FlashingProgressEventArgs(IConnection connection, int progressPercentage, string message)
        {
            Connection = connection;
            ProgressPercentage = progressPercentage;
            Message = message;
            this.OperationType = OperationType.Flashing;
        }

        public IConnection Connection { get; private set; }

        public int ProgressPercentage { get; private set; }

        public string Message { get; private set; }

        public OperationType OperationType { get; private set; }
    }

    /// <summary>
    /// Asks for a text value, with DefaultValue as the suggested one. It repeats the members of
    /// UserInteractionEventArgs instead of deriving from it, so a handler for one prompt type
    /// cannot receive the other.
    /// </summary>
    public class InputUserInteractionEventArgs : EventArgs
    {
        public InputUserInteractionEventArgs(IConnection connection, string title, string message,
                                             CareMessageBoxButtons buttons, string defaultValue)
        {
            Connection = connection;
            Title = title;
            Message = message;
            MessageBoxButtons = buttons;
            DefaultValue = defaultValue;
        }

        public CareMessageBoxButtons MessageBoxButtons { get; private set; }
        public IConnection Connection { get; private set; }
        public string Title { get; private set; }
        public string Message { get; private set; }
        public string DefaultValue { get; private set; }

        /// <summary>
        /// The entered value goes back through IInputUserInteraction.SetInputUserInteraction, not
        /// through these arguments.
        /// </summary>
        public bool ContinueAction { get; set; }
    }

    public class ProductInfoReadCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Success form, which chains to the three-argument constructor with a null Error.
        /// </summary>
        public ProductInfoReadCompletedEventArgs(IConnection connection, IProductInfo info) : this(connection, info, null)
        {            
        }

        public ProductInfoReadCompletedEventArgs(IConnection connection, IProductInfo info, Exception error)
        {
            Error = error;
            ProductInfo = info;
            Connection = connection;
        }

        public IConnection Connection { get; private set; }
        public IProductInfo ProductInfo { get; private set; }
        public Exception Error { get; private set; }
    }
}
