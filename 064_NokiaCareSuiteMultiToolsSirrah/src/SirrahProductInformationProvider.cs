/*
 * Wraps one phone information object, made by the given delegate from an ISI connection and
 * initialized once in the constructor, and reads the IMEI, PSN and type designator from it on
 * request. Construction fails loudly, since create or initialize errors are logged and rethrown,
 * while each reader logs its own errors and returns null instead.
 */
using System;
using Nokia.CareSuite.Diagnostics;
using Nokia.Sirrah.Info;
using Nokia.Sirrah.Connectivity.Isi;

namespace Nokia.CareSuite.MultiTools.Sirrah
{
    /// <summary>
    /// A class to handle a sirrah phone for refurbish
    /// </summary>
    internal class SirrahProductInformationProvider
    {
        #region Data Members
        
        private readonly ISirrahInfoIsi infoIsi;
        
        #endregion     
        
        #region Constructors

        public SirrahProductInformationProvider(CreateSirrahInfoIsiInformationDelegate createSirrahInfoIsiInformationDelegate, ISirrahIsiConnectivity connection)
        {
            try
            {
                infoIsi = createSirrahInfoIsiInformationDelegate(connection);
                // Initialize must succeed before any Read call; the getters rely on it having run
                // here.
                infoIsi.Initialize();
            }
            catch (Exception exception)
            {
                infoIsi = null;
                Tracer<SirrahProductInformationProvider>.WriteError(exception);
                // Rethrowing with a bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        #endregion

        /// <summary>
        /// Returns the IMEI
        /// </summary>
        /// <returns>string.</returns>
        internal string GetImei()
        {
            try
            {
                return infoIsi != null ? infoIsi.ReadImei() : null;
            }
            catch (Exception exception)
            {
                Tracer<SirrahProductInformationProvider>.WriteError(exception);
                return null;
            }
        }

        internal string GetPsn()
        {
            try
            {
                // As in GetImei, null means the value could not be read, not an empty serial.
                return infoIsi != null ? infoIsi.ReadPsn() : null;
            }
            catch (Exception exception)
            {
                Tracer<SirrahProductInformationProvider>.WriteError(exception);
                return null;
            }
        }

        internal string GetTypeDesignator()
        {
            try
            {
                return infoIsi != null ? infoIsi.ReadTypeDesignator() : null;
            }
            catch (Exception exception)
            {
                Tracer<SirrahProductInformationProvider>.WriteError(exception);
                return null;
            }
        }
    }
}
