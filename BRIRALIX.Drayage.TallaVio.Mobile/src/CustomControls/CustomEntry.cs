using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.CustomControls
{
    /// <summary>
    /// Entry of the equipment forms. IsDark is read by the platform renderer, which draws the dark
    /// underline; NewMaxLength caps the text like Entry.MaxLength; IsNumericKeyboardDefault asks for
    /// the numeric keyboard when no other keyboard is set.
    /// </summary>
    public class CustomEntry : Entry
    {
        public static readonly BindableProperty IsDarkProperty =
            BindableProperty.Create(nameof(IsDark), typeof(bool), typeof(CustomEntry), false);

        public static readonly BindableProperty IsNumericKeyboardDefaultProperty =
            BindableProperty.Create(nameof(IsNumericKeyboardDefault), typeof(bool), typeof(CustomEntry), false,
                propertyChanged: OnIsNumericKeyboardDefaultChanged);

        public static readonly BindableProperty NewMaxLengthProperty =
            BindableProperty.Create(nameof(NewMaxLength), typeof(int), typeof(CustomEntry), int.MaxValue,
                propertyChanged: (bindable, oldValue, newValue) => ((Entry)bindable).MaxLength = (int)newValue);

        public bool IsDark
        {
            get => (bool)GetValue(IsDarkProperty);
            set => SetValue(IsDarkProperty, value);
        }

        public bool IsNumericKeyboardDefault
        {
            get => (bool)GetValue(IsNumericKeyboardDefaultProperty);
            set => SetValue(IsNumericKeyboardDefaultProperty, value);
        }

        public int NewMaxLength
        {
            get => (int)GetValue(NewMaxLengthProperty);
            set => SetValue(NewMaxLengthProperty, value);
        }

        /// <summary>
        /// A keyboard already chosen (such as Telephone) is kept.
        /// </summary>
        private static void OnIsNumericKeyboardDefaultChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var entry = (Entry)bindable;
            if ((bool)newValue && entry.Keyboard == Keyboard.Default)
            {
                entry.Keyboard = Keyboard.Numeric;
            }
        }
    }
}
