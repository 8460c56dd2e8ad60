using System;
using Nokia.CareSuite.Diagnostics;
using Nokia.Wezen;
using Nokia.Wezen.Connectivity;
using Nokia.Wezen.Product.CdmaInformation;
using Nokia.Wezen.Product.Information;

namespace Nokia.CareSuite.MultiTools.Wezen
{
    /// <summary>
    /// This class provides all the product information that is provided by the internal
    /// Wezen component.
    /// </summary>
    public sealed class WezenProductInformationProvider : IDisposable
    {
        private readonly IWezenInformation information;
        private readonly IWezenCdmaInformation cdmaInformation;

        /// <summary>
        /// Initializes a new instance of the WezenProductInformationProvider class.
        /// </summary>
        /// <param name="wezenFactory">The factory that creates the information components.</param>
        /// <param name="wezenConnection">The DAU connection to use.</param>
        internal WezenProductInformationProvider(IWezenFactory wezenFactory, IWezenConnection wezenConnection)
        {
            try
            {
                this.information = wezenFactory.CreateInformation(wezenConnection);
                this.information.Initialize();
            }
            catch (Exception ex)
            {
                Tracer<WezenProductInformationProvider>.WriteError(ex);
                if (this.information != null)
                {
                    try
                    {
                        this.information.Release();
                    }
                    catch (Exception releaseEx)
                    {
                        Tracer<WezenProductInformationProvider>.WriteError(releaseEx);
                    }
                }

                this.information = null;
            }

            try
            {
                this.cdmaInformation = wezenFactory.CreateCdmaInformation(wezenConnection);
                this.cdmaInformation.Initialize();
            }
            catch (Exception ex)
            {
                Tracer<WezenProductInformationProvider>.WriteError(ex);
                if (this.cdmaInformation != null)
                {
                    try
                    {
                        this.cdmaInformation.Release();
                    }
                    catch (Exception releaseEx)
                    {
                        Tracer<WezenProductInformationProvider>.WriteError(releaseEx);
                    }
                }
                
                this.cdmaInformation = null;
            }
        }

        /// <summary>
        /// Releases any resources acquired by this instance of the class.
        /// </summary>
        public void Dispose()
        {
            if (this.information != null)
            {
                this.information.Release();
            }

            if (this.cdmaInformation != null)
            {
                this.cdmaInformation.Release();
            }
        }

        /// <summary>
        /// Retrieves the IMEI code from the DAU connection.
        /// </summary>
        /// <returns>The IMEI code if found; null otherwise.</returns>
        internal string GetImei()
        {
            if (this.information != null)
            {
                try
                {
                    return this.information.GetImei();
                }
                catch (Exception ex)
                {
                    Tracer<WezenProductInformationProvider>.WriteError(ex);
                    
                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Retrieves the PSN code from the DAU connection.
        /// </summary>
        /// <returns>The PSN code if found; null otherwise.</returns>
        internal string GetPsn()
        {
            if (this.information != null)
            {
                try
                {
                    return this.information.GetPsn();
                }
                catch (Exception ex)
                {
                    Tracer<WezenProductInformationProvider>.WriteError(ex);

                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Retrieves the model name from the DAU connection.
        /// </summary>
        /// <returns>The model name if found; null otherwise.</returns>
        internal string GetModelName()
        {
            if (this.information != null)
            {
                try
                {
                    return this.information.GetModelName();
                }
                catch (Exception ex)
                {
                    Tracer<WezenProductInformationProvider>.WriteError(ex);

                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Retrieves the type designator from the DAU connection.
        /// </summary>
        /// <returns>The type designator if found; null otherwise.</returns>
        internal string GetTypeDesignator()
        {
            if (this.information != null)
            {
                try
                {
                    return this.information.GetTypeDesignator();
                }
                catch (Exception ex)
                {
                    Tracer<WezenProductInformationProvider>.WriteError(ex);

                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Retrieves the ESN code from the DAU connection.
        /// </summary>
        /// <returns>The ESN code if found; null otherwise.</returns>
        internal string GetEsn()
        {
            if (this.cdmaInformation != null)
            {
                try
                {
                    return this.cdmaInformation.GetEsn();
                }
                catch (Exception ex)
                {
                    Tracer<WezenProductInformationProvider>.WriteError(ex);

                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Retrieves the MEID code from the DAU connection.
        /// </summary>
        /// <returns>The MEID code if found; null otherwise.</returns>
        internal string GetMeid()
        {
            if (this.cdmaInformation != null)
            {
                try
                {
                    return this.cdmaInformation.GetMeid();
                }
                catch (Exception ex)
                {
                    Tracer<WezenProductInformationProvider>.WriteError(ex);

                    return null;
                }
            }

            return null;
        }
    }
}
