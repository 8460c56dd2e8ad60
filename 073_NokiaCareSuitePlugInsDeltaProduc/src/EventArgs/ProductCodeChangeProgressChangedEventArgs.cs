/*
 * Event data of the product code change progress: percentage, message and progress type.
 */
namespace Nokia.CareSuite.PlugIns.DeltaProductCodeChange.EventArgs
{
    public class ProductCodeChangeProgressChangedEventArgs : System.EventArgs
    {
        public ProductCodeChangeProgressChangedEventArgs(int progressPercentage, string message, ProgressType progressType)
        {
            this.ProgressPercentage = progressPercentage;
            this.Message = message;
            this.ProgressType = progressType;
        }

        public int ProgressPercentage { get; private set; }

        public string Message { get; private set; }

        public ProgressType ProgressType { get; private set; }
    }
}
