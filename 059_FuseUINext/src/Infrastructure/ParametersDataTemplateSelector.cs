/*
 * Chooses how a MediaParameter row is shown. Read-only parameters get TextBlockTemplate, those
 * with AvailableValues get ComboBoxTemplate, and everything else, including items that are not a
 * MediaParameter, gets StringTemplate.
 */
using System.Windows;
using System.Windows.Controls;

// ReSharper disable CheckNamespace
namespace FuseUINext.Infrastructure
// ReSharper restore CheckNamespace
{
    public class ParametersDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ComboBoxTemplate { get; set; }

        public DataTemplate StringTemplate { get; set; }

        public DataTemplate TextBlockTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var param = item as MediaParameter;

            if (param != null)
            {
                // Read-only is tested first, so a parameter on a USB bus shows as text even when
                // it has a list of values.
                if (param.IsReadOnly)
                {
                    return this.TextBlockTemplate;
                }

                if (param.AvailableValues != null)
                {
                    return this.ComboBoxTemplate;
                }
            }

            return this.StringTemplate;
        }
    }
}
