/*
 * Two template selectors for move lists. Each returns its configured NormalTemplate for every
 * item, so all items, and all headers, share the one template set in markup.
 */
using TELDEVIA.Xamarin.Forms.Mvvm;
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.DataTemplateSelectors
{
    public class MoveItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate NormalTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return NormalTemplate;
        }
    }
    public class MoveHeaderTemplateSelector : DataTemplateSelector
    {
        public DataTemplate NormalTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return NormalTemplate;
        }
    }
}
