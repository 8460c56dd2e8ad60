/*
 * Declares the model and view contracts for three dialogs: printing settings, a spinner that waits
 * for an asynchronous result, and a confirmation prompt with a do-not-show-again option. The
 * printing-settings model supplies the installed printers and per-printer settings and validates
 * what the user enters. Its view holds the offsets as text and the multiplier as a number. The
 * spinner model runs an operation and raises a completion event that carries a result of type T,
 * and the spinner view exposes that result through Result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Dialogs
{
    internal interface IPrintingSettingsModel
    {
        string SelectedPrinter { get; }

        IList<string> InstalledPrinters { get; }

        string DefaultPrinter { get; }

        TypeLabelPrintingSettings SelectedPrintingSettings { get; }

        TypeLabelPrintingSettings GetPrinterSettings(string printerName);

        /// <summary>
        /// Offsets arrive as strings, matching SelectedOffsetX and SelectedOffsetY on the view,
        /// while the multiplier is already an int. Any warning text comes back through the out
        /// parameter.
        /// </summary>
        bool IsValid(string printerName, string offsetX, string offsetY, int multiplier, out string warningMessages);
    }
    internal interface IPrintingSettingsView : IDisposable
    {
        string SelectedPrinter { get; }

        string SelectedOffsetX { get; set; }

        string SelectedOffsetY { get; set; }

        int SelectedMultiplier { get; set; }

        bool ShowPrintingConfirmation { get; }

        bool PrintSelected { get; set; }

        void Initialize(IList<string> availablePrinters, string selectedPrinter, TypeLabelPrintingSettings printingSettings);

        void ShowWarningMessage(string warningMessage);

        void ClearWarningMessage();

        DialogResult ShowDialog();

        void Close();
    
    }
    internal interface ISpinnerModel<T>
    {
        event EventHandler<AsyncOperationCompletedEventArgs<T>> AsyncOperationCompleted;

        void PerformOperationAsync();
    }

    internal interface ISpinnerView<T> : IDisposable
    {

        T Result { get; set; }

        string StatusMessage { get; set; }

        DialogResult ShowDialog();

        DialogResult ShowDialog(IWin32Window owner);

        void CloseDialog();
    }
    /// <summary>
    /// Runs synchronously and returns its value directly, unlike ISpinnerModel, which reports its
    /// result through an event.
    /// </summary>
    public delegate T Operation<T>();

    internal interface IConfirmationDialog: IDisposable
    {
       bool DoNotShowAgain { get; }
       void SetConfirmationText(string message, string header, string caption);
       DialogResult ShowDialog();
       DialogResult ShowDialog(IWin32Window owner);
    }
}
