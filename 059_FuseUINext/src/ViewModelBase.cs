/*
 * Base of the view models: raises PropertyChanged for the property name that a setter passes.
 */
using System.ComponentModel;

namespace FuseUINext
{
    /// <summary>
    /// Base class for the view models, notifying bindings of property changes.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        /// <inheritdoc/>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Generates the PropertyChanged event
        /// </summary>
        /// <param name="propertyName">The name of the changed property</param>
        protected void OnPropertyChanged(string propertyName)
        {
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
