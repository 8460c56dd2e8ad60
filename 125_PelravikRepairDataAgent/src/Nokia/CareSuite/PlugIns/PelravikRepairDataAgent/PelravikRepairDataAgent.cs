/*
 * Supplies repair data for a connected product by reading identifying values through an NCSD
 * service. The public agent only builds a nested state object and hands it, with the scheduler, to
 * the base class; the state object does the work. It judges availability from the NCSD state,
 * requiring both ready and product connected, and forwards NCSD state changes as repair-data state
 * events. A query opens a fresh NCSD instance over the current connection, initializes it, reads
 * seven values in a fixed order into the RepairData, and releases the instance even when a step
 * throws.
 */
namespace Nokia.CareSuite.PlugIns.PelravikRepairDataAgent
{
  #region --- Using directives ---

  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.Threading;
  using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
  using Nokia.CareSuite.PlugIns.PelravikRepairDataAgent.Properties;
  using Nokia.CareSuite.PlugIns.RepairDataAgent;
  using Nokia.CareSuite.Preferences;
  using Nokia.CareSuite.ProductAdaptation;
  using Nokia.Pelravik;
  using Nokia.Pelravik.Connectivity;
  using Nokia.RD.PlugIn.Attributes;

  #endregion

  /// <summary>
  /// Pelravik Repair Data Agent class.
  /// </summary>
  [PlugIn]
  [Feature("Repair Data Agent", typeof(Resources), "Feature_DisplayName", null)]
  public sealed class PelravikRepairDataAgent : RepairDataAgentBase
  {
    #region Constructors

    /// <summary>
    /// Constructs a new Pelravik repair data agent instance.
    /// </summary>
    /// <param name="preferences">Preferences instance to be used.</param>
    /// <param name="pelravikNcsd">Pelravik NCSD instance to be used in queries.</param>
    /// <param name="deviceOperationScheduler">Device operation scheduler of the product session.</param>
    public PelravikRepairDataAgent(IPreferences preferences, IPelravikNcsd pelravikNcsd, IDeviceOperationScheduler deviceOperationScheduler)
      : base(new PelravikRepairDataAgentState(preferences, pelravikNcsd), true, deviceOperationScheduler)
    {
    }

    #endregion

    /// <summary>
    /// Pelravik Repair Data Agent State class.
    /// </summary>
    internal sealed class PelravikRepairDataAgentState : RepairDataAgentStateBase
    {
      #region Fields

      /// <summary>
      /// Shared NCSD service that supplies state, connection and state-change events; the
      /// constructor subscribes to it and Dispose unsubscribes, so the state object keeps receiving
      /// events until it is disposed.
      /// </summary>
      private readonly IPelravikNcsd pelravikNcsd;

      #endregion

      #region Constructors

      /// <summary>
      /// Constructs a new Pelravik Repair Data Agent State instance.
      /// </summary>
      /// <param name="preferences">Preferences instance to be used.</param>
      /// <param name="pelravikNcsd">Pelravik NCSD instance to be used in queries.</param>
      /// <exception cref="System.ArgumentNullException"><paramref name="pelravikNcsd"/> is a null reference.</exception>
      public PelravikRepairDataAgentState(IPreferences preferences, IPelravikNcsd pelravikNcsd)
        : base(preferences)
      {
        // Checked before the subscription below, so a null argument fails with
        // ArgumentNullException rather than a NullReferenceException.
        if (pelravikNcsd == null)
        {
          throw new ArgumentNullException("pelravikNcsd");
        }

        this.pelravikNcsd = pelravikNcsd;
        this.pelravikNcsd.StateChanged += HandlePelravikNcsdStateChanged;
        // With finalization suppressed, the handler is detached only through an explicit Dispose
        // call.
        GC.SuppressFinalize(this);
      }

      #endregion

      #region Methods

      public override bool QueryRepairDataAvailable()
      {
        var ncsdState = this.pelravikNcsd.GetState();
        // Both flags must be true: a ready NCSD with no product, or a connected product on an NCSD
        // that is not ready, reports no data.
        return ncsdState.IsReady && ncsdState.IsProductConnected;
      }

      [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = Constants.DesignRule_Exceptions)]
      protected override void QueryRepairDataCore(RepairData repairData, CancellationToken cancellationToken)
      {
        // Each query creates its own NCSD instance over the current connection; that instance is
        // initialized before any read and released in the finally block.
        var pelravikConnection = this.pelravikNcsd.GetConnection();
        var ncsd = Nokia.Pelravik.Ncsd.PelravikNcsd.CreateInstance(pelravikConnection);

        try
        {
          ncsd.Initialize();
          // Each helper swallows its own read failure through TryRead, so an unreadable value
          // leaves its RepairData property unchanged and later reads still run; their boolean
          // results are ignored here. Cancellation instead throws out of TryRead and skips the
          // remaining reads.
          TryReadImeiNumber(ncsd, repairData, cancellationToken);
          TryReadProductCode(ncsd, repairData, cancellationToken);
          TryReadSoftwareVersion(ncsd, repairData, cancellationToken);
          TryReadProductType(ncsd, repairData, cancellationToken);
          TryReadHardwareVersion(ncsd, repairData, cancellationToken);
          TryReadProductionSerialNumber(ncsd, repairData, cancellationToken);
          TryReadProductName(ncsd, repairData, cancellationToken);
        }
        finally
        {
          // Runs after success, a cancellation, or an exception from Initialize.
          ncsd.Release();
        }
      }

      protected override void Dispose(bool disposing)
      {
        // The handler is removed only on explicit disposal; when disposing is false, the
        // subscription is left in place.
        if (disposing)
        {
          this.pelravikNcsd.StateChanged -= HandlePelravikNcsdStateChanged;
        }

        base.Dispose(disposing);
      }

      /// <summary>
      /// Same pattern as the other six helpers: run one read through TryRead, assign the property
      /// only on success, and otherwise leave it as it was.
      /// </summary>
      private bool TryReadSoftwareVersion(Nokia.Pelravik.Ncsd.IPelravikNcsd ncsd, RepairData repairData, CancellationToken cancellationToken)
      {
        string value;

        if (!TryRead(() =>
          {
            return ncsd.ReadSwVersion();
          }, cancellationToken, out value))
        {
          return false;
        }

        repairData.SoftwareVersion = value;
        return true;
      }

      private bool TryReadProductName(Nokia.Pelravik.Ncsd.IPelravikNcsd ncsd, RepairData repairData, CancellationToken cancellationToken)
      {
        string value;

        if (!TryRead(() =>
          {
            return ncsd.ReadModelName();
          }, cancellationToken, out value))
        {
          return false;
        }

        repairData.ProductName = value;
        return true;
      }

      private bool TryReadProductCode(Nokia.Pelravik.Ncsd.IPelravikNcsd ncsd, RepairData repairData, CancellationToken cancellationToken)
      {
        string value;

        if (!TryRead(() =>
          {
            return ncsd.ReadProductCode();
          }, cancellationToken, out value))
        {
          return false;
        }

        repairData.ProductCode = value;
        return true;
      }

      /// <summary>
      /// The type designator is stored as ProductType.
      /// </summary>
      private bool TryReadProductType(Nokia.Pelravik.Ncsd.IPelravikNcsd ncsd, RepairData repairData, CancellationToken cancellationToken)
      {
        string value;

        if (!TryRead(() =>
        {
          return ncsd.ReadTypeDesignator();
        }, cancellationToken, out value))
        {
          return false;
        }

        repairData.ProductType = value;
        return true;
      }

      private bool TryReadProductionSerialNumber(Nokia.Pelravik.Ncsd.IPelravikNcsd ncsd, RepairData repairData, CancellationToken cancellationToken)
      {
        string value;

        if (!TryRead(() =>
        {
          return ncsd.ReadPsn();
        }, cancellationToken, out value))
        {
          return false;
        }

        repairData.ProductionSerialNumber = value;
        return true;
      }

      /// <summary>
      /// The IMEI is stored in the SerialNumber property, not a dedicated IMEI field.
      /// </summary>
      private bool TryReadImeiNumber(Nokia.Pelravik.Ncsd.IPelravikNcsd ncsd, RepairData repairData, CancellationToken cancellationToken)
      {
        string value;

        if (!TryRead(() =>
        {
          return ncsd.ReadImei();
        }, cancellationToken, out value))
        {
          return false;
        }

        repairData.SerialNumber = value;
        return true;
      }

      private bool TryReadHardwareVersion(Nokia.Pelravik.Ncsd.IPelravikNcsd ncsd, RepairData repairData, CancellationToken cancellationToken)
      {
        string value;

        if (!TryRead(() =>
        {
          return ncsd.ReadHwVersion();
        }, cancellationToken, out value))
        {
          return false;
        }

        repairData.HardwareVersion = value;
        return true;
      }

      [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = Constants.DesignRule_Exceptions)]
      private bool TryRead<TResult>(Func<TResult> reader, CancellationToken cancellationToken, out TResult result)
      {
        // Cancellation is checked once before the read and not while it runs. This throw sits
        // outside the try block, so it is not swallowed and propagates through
        // QueryRepairDataCore.
        cancellationToken.ThrowIfCancellationRequested();

        try
        {
          result = reader();
        }
        catch (Exception)
        {
          // Any exception from the reader yields the default value (null for the string reads) and
          // false, so the caller skips its assignment.
          result = default(TResult);
          return false;
        }

        return true;
      }

      private void HandlePelravikNcsdStateChanged(object sender, PelravikNcsdStateChangedEventArgs e)
      {
        // Applies the same ready-and-connected rule as QueryRepairDataAvailable, but uses the new
        // state carried by the event instead of querying the service again.
        OnRepairDataStateChanged(new RepairDataStateEventArgs(e.NewState.IsProductConnected && e.NewState.IsReady));
      }

      #endregion
    }
  }
}
