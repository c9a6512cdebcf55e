/*
 * Gives every view cell the CustomViewCellLines drawable as its background, each time the list
 * asks for a cell, including when a recycled view is reused.
 */
using Android.Content;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using BRIRALIX.Drayage.TallaVio.Mobile.CustomControls;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid.Renderer
{
    public class CustomViewCellRenderer : ViewCellRenderer
    {
        protected override Android.Views.View GetCellCore(Cell item, Android.Views.View convertView, ViewGroup parent, Context context)
        {
            var cell = base.GetCellCore(item, convertView, parent, context);
            cell.SetBackgroundResource(Resource.Drawable.CustomViewCellLines);
            return cell;
        }
    }
}
