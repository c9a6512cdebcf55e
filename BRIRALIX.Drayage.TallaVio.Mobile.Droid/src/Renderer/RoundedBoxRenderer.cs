/*
 * Draws a RoundedBox as a filled, anti-aliased rounded rectangle in its background colour, and
 * redraws it when CornerRadius changes.
 */
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using System.ComponentModel;
using BRIRALIX.Drayage.TallaVio.Mobile.CustomControls;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid.Renderer
{
    public class RoundedBoxRenderer : BoxRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<BoxView> e)
        {
            base.OnElementChanged(e);
            // Clears the will-not-draw flag so Android calls the Draw override below.
            this.SetWillNotDraw(false);
            this.Invalidate();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == RoundedBox.CornerRadiusProperty.PropertyName)
            {
                this.Invalidate();
            }
        }

        public override void Draw(Canvas canvas)
        {
            var roundedBoxView = Element as RoundedBox;
            var rect = new Rect();
            var paint = new Paint
            {
                Color = roundedBoxView.BackgroundColor.ToAndroid(),
                AntiAlias = true

            };
            this.GetDrawingRect(rect);
            // CornerRadius is in Forms units; multiplying it by pixel width over element width
            // scales it to pixels, e.g. 300 px / 100 units * 5 = 15 px.
            var scaledCornerRadius = (float)((rect.Width() / roundedBoxView.Width) * roundedBoxView.CornerRadius);
            canvas.DrawRoundRect(new RectF(rect), scaledCornerRadius, scaledCornerRadius, paint);
        }
    }
}
