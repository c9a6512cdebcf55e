/*
 * A behavior on any InputView that keeps its text no longer than a bindable limit by truncating on
 * every text change.
 */
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.CustomControls
{
    /// <summary>
    /// Cuts the text of the Entry or Editor it is attached to at MaxLength characters.
    /// </summary>
    public class LengthValidationBehavior : Behavior<InputView>
    {
        /// <summary>
        /// The default of int.MaxValue means no cut happens until a limit is set.
        /// </summary>
        public static readonly BindableProperty MaxLengthProperty =
            BindableProperty.Create(nameof(MaxLength), typeof(int), typeof(LengthValidationBehavior), int.MaxValue);

        public int MaxLength
        {
            get => (int)GetValue(MaxLengthProperty);
            set => SetValue(MaxLengthProperty, value);
        }

        protected override void OnAttachedTo(InputView bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += OnTextChanged;
        }

        protected override void OnDetachingFrom(InputView bindable)
        {
            bindable.TextChanged -= OnTextChanged;
            base.OnDetachingFrom(bindable);
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Assigning the shorter text raises TextChanged again, and that second pass stops
            // because the length now equals MaxLength. For example, with MaxLength 5, "ABCDEF"
            // becomes "ABCDE". MaxLength must be zero or more, since Substring throws on a
            // negative length.
            if (e.NewTextValue != null && e.NewTextValue.Length > MaxLength)
            {
                ((InputView)sender).Text = e.NewTextValue.Substring(0, MaxLength);
            }
        }
    }
}
