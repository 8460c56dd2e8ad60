/*
 * Adds the variant being downloaded to a BatchProgress report, which carries the byte counts and
 * per-file progress. The type is generic so the same report works for any variant and file type.
 * Both type parameters are limited to reference types, which lets the variant be checked against
 * null.
 */
namespace Nokia.FiRe.Download {
    using System;

    /// <typeparam name="TVariant">The type of the variants.</typeparam>
    /// <typeparam name="TFile">The type of the file.</typeparam>
    public sealed class VariantProgress<TVariant, TFile> : BatchProgress<TFile>
            where TVariant : class
            where TFile : class {
        private readonly TVariant variant;

        /// <summary>
        /// Initializes a new instance of the <see cref="VariantProgress&lt;TVariant, TFile&gt;"/> class.
        /// </summary>
        /// <param name="variant">The variant for which progress information is available.</param>
        /// <param name="bytesReceived">The bytes received.</param>
        /// <param name="totalBytesToReceive">The total bytes to receive.</param>
        /// <param name="fileProgress">The progress of files in this variant.</param>
        public VariantProgress(TVariant variant, long bytesReceived, long totalBytesToReceive,
                               FileProgress<TFile> fileProgress)
            : base(bytesReceived, totalBytesToReceive, fileProgress) {
            // Runs after the base constructor and rejects a null variant, so Variant is never null
            // on a created instance.
            if (variant == null) {
                throw new ArgumentNullException("variant");
            }
            this.variant = variant;
        }

        /// <summary>
        /// Gets the variant for which progress information is available.
        /// </summary>
        public TVariant Variant {
            get { return this.variant; }
        }
    }
}
