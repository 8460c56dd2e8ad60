using System.ComponentModel.Composition;

namespace FuseUINext
{
    /// <summary>
    /// This gets created by the DI framework.
    ///
    /// It will automatically get passed a DevicesModel object, because
    /// the DevicesModel is exported as an object that can be used in the
    /// constructor by the DI framework. A ViewModel must also be exported
    /// object.
    ///
    /// The view model is used to access the model.
    /// </summary>
    [Export(typeof(DevicesViewModel))]
    public class DevicesViewModel : ViewModelBase
    {
        private readonly IDevicesModel model;

        [ImportingConstructor]
        public DevicesViewModel(IDevicesModel model)
        {
            this.model = model;
        }
    }
}
