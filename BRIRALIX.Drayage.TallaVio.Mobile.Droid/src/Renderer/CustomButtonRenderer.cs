/*
 * Centres a button's left-hand image horizontally after each layout pass in which the button's
 * size or position changed.
 */
using Xamarin.Forms.Platform.Android;
namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid.Renderer
{
    internal class CustomButtonRenderer : ButtonRenderer
    {
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);
            // GetCompoundDrawables returns the left, top, right and bottom drawables; index 0 is
            // the left one, null when the button has none.
            if (changed)
            {
                // center image inside button
                var drawable = Control.GetCompoundDrawables()[0];
                if (drawable != null)
                {
                    var bounds = new Android.Graphics.Rect();
                    drawable.CopyBounds(bounds);
                    var imageWidth = bounds.Right - bounds.Left;
                    var imageHeight = bounds.Bottom - bounds.Top;
                    var buttonWidth = Control.Width;
                    var buttonPaddingLeft = Control.PaddingLeft;
                    var buttonPaddingRight = Control.PaddingRight;
                    var buttonPaddingTop = Control.PaddingTop;
                    var buttonPaddingBottom = Control.PaddingBottom;
                    var buttonHeight = Control.Height;
                    // An image larger than the button in either dimension is stretched to the
                    // control's bounds minus its padding.
                    if (imageWidth > buttonWidth || imageHeight > buttonHeight)
                    {
                        drawable.SetBounds(Control.Left, Control.Top, Control.Right - Control.PaddingLeft - Control.PaddingRight, Control.Bottom - Control.PaddingTop - Control.PaddingBottom);
                    }
                    else
                    {
                        var buttonWidthMinusPadding = buttonWidth - buttonPaddingLeft - buttonPaddingRight;
                        // Example: a 200 px wide button with 10 px padding on each side leaves 180
                        // px; a 40 px image gets (180 - 40) / 2 = 70, and its bounds are shifted
                        // 70 px right of their current left edge.
                        var newPaddingLeft = (buttonWidthMinusPadding - imageWidth) / 2;
                        bounds.Offset(newPaddingLeft, 0);
                        drawable.SetBounds(bounds.Left,
                            bounds.Top,
                            bounds.Right,
                            bounds.Bottom);
                    }
                }
            }
        }
    }
}
