/*
 * The user's agreements on the data that a refurbish hands to the firmware repository (FiRe), which
 * the refurbish parameters carry. No agreement value is read yet.
 */
namespace Nokia.CareSuite.PlugIns.WezenRefurbish.FiRe
{
    /// <summary>
    /// The agreement to the processing of the product's data in the firmware repository.
    /// </summary>
    public enum FiReDataProcessingAgreement
    {
    }

    /// <summary>
    /// The agreement to the submission of the product's data to the firmware repository.
    /// </summary>
    public enum FiReDataSubmissionAgreement
    {
    }
}
