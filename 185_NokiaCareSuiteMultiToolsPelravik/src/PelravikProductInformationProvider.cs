/*
 * Wraps one NCSD instance, created and initialized in the constructor, and exposes its IMEI, PSN,
 * MEID, model name and type designator reads. If creation or initialization fails, the error is
 * traced, a partly created instance is released, and the field is set to null. Every getter then
 * returns null instead of throwing. Getters also trace and return null when a read throws, and
 * Dispose releases the instance.
 */
using System;
using Nokia.CareSuite.Diagnostics;
using Nokia.Pelravik;
using Nokia.Pelravik.Connectivity;
using Nokia.Pelravik.Ncsd;

namespace Nokia.CareSuite.MultiTools.Pelravik
{
    /// <summary />
    public class PelravikProductInformationProvider : IDisposable
    {
        /// <summary />
        private readonly IPelravikNcsd ncsd;

        /// <summary>
        /// The constructor does not rethrow NCSD failures; callers see them only as null results.
        /// </summary>
        internal PelravikProductInformationProvider(
            IPelravikFactory pelravikFactory,
            IPelravikConnection pelravikConnection)
        {
            try
            {
                this.ncsd = pelravikFactory.CreateNcsd(pelravikConnection);
                this.ncsd.Initialize();
            }
            catch (Exception ex)
            {
                Tracer<PelravikProductInformationProvider>.WriteError(ex);
                if (this.ncsd != null)
                {
                    // Release is wrapped so that a second failure cannot escape the constructor
                    // after the first was traced.
                    try
                    {
                        this.ncsd.Release();
                    }
                    catch (Exception releaseEx)
                    {
                        Tracer<PelravikProductInformationProvider>.WriteError(releaseEx);
                    }
                }

                // The field is cleared so that getters and Dispose skip an instance that failed or
                // was already released.
                this.ncsd = null;
            }
        }

        /// <summary />
        public void Dispose()
        {
            // Does nothing if construction failed. Exceptions from Release are not caught here,
            // unlike in the getters.
            if (this.ncsd != null)
            {
                this.ncsd.Release();
            }
        }

        /// <summary />
        internal string GetImei()
        {
            // All five getters follow this pattern, so null means either no instance or a failed
            // read.
            if (this.ncsd != null)
            {
                try
                {
                    return this.ncsd.ReadImei();
                }
                catch (Exception ex)
                {
                    Tracer<PelravikProductInformationProvider>.WriteError(ex);
                    return null;
                }
            }

            return null;
        }

        /// <summary />
        internal string GetPsn()
        {
            if (this.ncsd != null)
            {
                try
                {
                    return this.ncsd.ReadPsn();
                }
                catch (Exception ex)
                {
                    Tracer<PelravikProductInformationProvider>.WriteError(ex);
                    return null;
                }
            }

            return null;
        }

        /// <summary />
        internal string GetMeid()
        {
            if (this.ncsd != null)
            {
                try
                {
                    return this.ncsd.ReadMeid();
                }
                catch (Exception ex)
                {
                    Tracer<PelravikProductInformationProvider>.WriteError(ex);
                    return null;
                }
            }

            return null;
        }

        /// <summary />
        internal string GetModelName()
        {
            if (this.ncsd != null)
            {
                try
                {
                    return this.ncsd.ReadModelName();
                }
                catch (Exception ex)
                {
                    Tracer<PelravikProductInformationProvider>.WriteError(ex);
                    return null;
                }
            }

            return null;
        }

        /// <summary />
        internal string GetTypeDesignator()
        {
            if (this.ncsd != null)
            {
                try
                {
                    return this.ncsd.ReadTypeDesignator();
                }
                catch (Exception ex)
                {
                    Tracer<PelravikProductInformationProvider>.WriteError(ex);
                    return null;
                }
            }

            return null;
        }
    }
}
