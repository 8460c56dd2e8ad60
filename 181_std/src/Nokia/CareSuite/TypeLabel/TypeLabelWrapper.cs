/*
 * Wraps an unmanaged composer reached through a pointer, turns its status codes into exceptions
 * with localized text, and releases the composer on Dispose. Error text comes from the resource
 * manager field, which must be set before HandleStatusCode runs.
 */
using System;
using System.Linq;
using System.Text;
using System.Resources;
using Microsoft.Win32;

namespace Nokia.CareSuite.TypeLabel
{
    public partial class TypeLabelWrapper : IDisposable
    {
        private unsafe ITypeLabelComposer* m_pComposer;
        private ResourceManager m_resourceManager;

        /// <summary>
        /// Forwards to the Print overload with the argument 1.
        /// </summary>
        public void Print()
        {
            Print(1);
        }

        /// <summary>
        /// Every path throws. The general message is joined directly with a code-specific one, so
        /// TYPELABEL_ERROR_FILE_NOT_FOUND gives the general text followed by the file-not-found
        /// text with no separator. Codes not listed, including any success value, fall to the
        /// default case.
        /// </summary>
        private void HandleStatusCode(ITypeLabelComposer.StatusCode statusCode)
        {
            string mainError = m_resourceManager.GetString("GetSourceFactories_Error_General");

            switch (statusCode)
            {
                case ITypeLabelComposer.StatusCode.TYPELABEL_ERROR_FILTER_FAILED:
                    string filterFailedError = m_resourceManager.GetString("XmlFileFilteringError_Error");
                    throw new Exception(mainError + filterFailedError);

                case ITypeLabelComposer.StatusCode.TYPELABEL_ERROR_FILE_NOT_FOUND:
                    string fileNotFoundError = m_resourceManager.GetString("FileNotFound_Error");
                    throw new Exception(mainError + fileNotFoundError);

                case ITypeLabelComposer.StatusCode.TYPELABEL_ERROR_GENERAL:
                    string generalError = m_resourceManager.GetString("UnspecifiedGeneralError_Error");
                    throw new Exception(mainError + generalError);

                default:
                    string unexpectedError = m_resourceManager.GetString("UnexpectedGeneralError_Error");
                    throw new Exception(mainError + unexpectedError);
            }
        }

        /// <summary>
        /// Only a call with disposing true releases the composer; a false call does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                unsafe
                {
                    // The pointer is cleared after release, so a second Dispose does not pass
                    // it to Module1.xl again.
                    if (m_pComposer != null)
                    {
                        Module1.xl(m_pComposer);
                        m_pComposer = null;
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);

            // Take this object off the finalization queue and prevent finalization code for 
            // this object from executing a second time.
            GC.SuppressFinalize(this);
        }

    }
}
