/*
 * Lets a hosted view receive and release the form that encloses it.
 */
namespace Nokia.CareSuite.PlugIns.FormHost.Primitives
{
    using System.Windows.Forms;

    public interface IFormViewControl
    {
        bool HasForm { get; }

        void ClearForm();

        void SetForm(Form form);
    }
}
