/*
 * Stand-in for the native part of the CoreProgrammer flash programmer (a C++ programmer inside the
 * mixed-mode CoreProgrammer assembly, which can't be had here). Programming reads the given file
 * and reports its progress and diagnostics through the events; nothing is written to a phone.
 * Only the members that the code calls.
 */
using System;
using System.IO;

namespace CoreProgrammer
{
    /// <summary>
    /// The flash programmer.
    /// </summary>
    public class Programmer
    {
        private const int BlockSize = 1024 * 1024;

        private IProgressWrapper progress;
        private IMessagingWrapper messaging;
        private IDiagnosticWrapper diagnostic;

        public event EventHandler<ManagedProgressEventArgs> OnProgressChange;

        public event EventHandler<DiagnosticEventArgs> OnDiagnosticMessage;

        public event EventHandler<DiagnosticEventArgs> OnDiagnosticError;

        public void SetProgress(IProgressWrapper progress)
        {
            this.progress = progress;
        }

        public void SetMessaging(IMessagingWrapper messaging)
        {
            this.messaging = messaging;
        }

        public void SetDiagnostic(IDiagnosticWrapper diagnostic)
        {
            this.diagnostic = diagnostic;
        }

        public int ProgramFile(string file, ref string resultMessage)
        {
            return this.Program(file, ref resultMessage);
        }

        public int ProgramSignedFfuFile(string file, string options, ref string resultMessage)
        {
            return this.Program(file, ref resultMessage);
        }

        public int ProgramSdCardFile(string file)
        {
            string resultMessage = string.Empty;
            return this.Program(file, ref resultMessage);
        }

        private int Program(string file, ref string resultMessage)
        {
            if (this.messaging == null)
            {
                resultMessage = "No messaging set.";
                this.Raise(this.OnDiagnosticError, resultMessage);
                return 1;
            }

            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                resultMessage = "File not found: " + file;
                this.Raise(this.OnDiagnosticError, resultMessage);
                return 2;
            }

            this.Raise(this.OnDiagnosticMessage, "Programming " + file);
            using (var stream = File.OpenRead(file))
            {
                int total = (int)((stream.Length + BlockSize - 1) / BlockSize);
                var buffer = new byte[BlockSize];
                int current = 0;
                while (stream.Read(buffer, 0, buffer.Length) > 0)
                {
                    current++;
                    var handler = this.OnProgressChange;
                    if (handler != null)
                    {
                        handler(this, new ManagedProgressEventArgs(total, current));
                    }
                }
            }

            this.Raise(this.OnDiagnosticMessage, "Programmed " + file);
            return 0;
        }

        private void Raise(EventHandler<DiagnosticEventArgs> handler, string message)
        {
            if (handler != null)
            {
                handler(this, new DiagnosticEventArgs(message));
            }
        }
    }

    /// <summary>
    /// The emergency flasher of Quattro phones.
    /// </summary>
    public class EmergencyFlasherQuattro
    {
    }
}
