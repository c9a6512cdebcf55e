/*
 * A text input whose label acts as a placeholder over an empty field and animates up to float
 * above it once text is present. Text flows both ways: the bindable Text property pushes into the
 * inner Entry, and typing in the Entry writes back to Text and then runs CheckStatus to move the
 * label. Label colour follows the same empty-or-filled rule, and CheckColors reapplies it without
 * animating when a colour property changes. Setting IsPassword adds or removes a tappable eye
 * image that switches the inner Entry's masking.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.CustomControls
{
    public partial class FloatingEntry : ContentView
    {
        /// <summary>
        /// Vertical offset the label drops to when it acts as a placeholder; the floating position
        /// is offset 0.
        /// </summary>
        private const int YAmount = 35;
        private const int AnimationTime = 250;

        private static readonly Easing Easing = Easing.SinIn;

        public static BindableProperty TextProperty =
            BindableProperty.Create("Text", typeof(string), typeof(FloatingEntry), string.Empty, BindingMode.TwoWay,
                propertyChanged: OnTextChanged);

        public static BindableProperty PlaceholderProperty =
            BindableProperty.Create("Placeholder", typeof(string), typeof(FloatingEntry), string.Empty,
                BindingMode.OneWay, propertyChanged: OnPlaceholderChanged);

        public static BindableProperty PlaceholderColorProperty =
            BindableProperty.Create("PlaceholderColor", typeof(Color), typeof(FloatingEntry), Color.Black,
                BindingMode.OneWay, propertyChanged: OnColorChanged);

        public static BindableProperty LabelColorProperty =
            BindableProperty.Create("LabelColor", typeof(Color), typeof(FloatingEntry), Color.Blue,
                BindingMode.OneWay, propertyChanged: OnColorChanged);

        public static BindableProperty IsPasswordProperty = BindableProperty.Create("IsPassword", typeof(bool),
            typeof(FloatingEntry), false, BindingMode.OneWay, propertyChanged: OnIsPasswordChanged);

        /// <summary>
        /// Each flag makes a repeat call return early while its own animation runs; keeping them
        /// separate lets a descend interrupt a float and the reverse.
        /// </summary>
        private bool _isDescending;
        private bool _isFloating;
        private Image _showPasswordImage;
        private TapGestureRecognizer _showPasswordRecognizer;

        public FloatingEntry()
        {
            InitializeComponent();

            var keyboard = Keyboard.Create(KeyboardFlags.None);
            Entry.Keyboard = keyboard;
            Entry.TextChanged += Entry_TextChanged;

            // Only on iOS are taps on the floating label routed to focus the inner Entry.
            CheckiOsFocusProblem();
        }

        public bool IsPassword
        {
            get { return (bool) GetValue(IsPasswordProperty); }
            set { SetValue(IsPasswordProperty, value); }
        }

        public Color PlaceholderColor
        {
            get { return (Color) GetValue(PlaceholderColorProperty); }
            set { SetValue(PlaceholderColorProperty, value); }
        }

        public Color LabelColor
        {
            get { return (Color) GetValue(LabelColorProperty); }
            set { SetValue(LabelColorProperty, value); }
        }

        public string Placeholder
        {
            get { return GetValue(PlaceholderProperty) as string; }
            set { SetValue(PlaceholderProperty, value); }
        }

        public string Text
        {
            get { return GetValue(TextProperty) as string; }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Reads the inner Entry's masking, not the IsPassword property, so it follows the eye
        /// toggle while IsPassword stays true.
        /// </summary>
        public bool IsPasswordShowing => !Entry.IsPassword;

        private void CheckiOsFocusProblem()
        {
            if (Device.RuntimePlatform != Device.iOS)
                return;

            var labelFocusRecognizer = new TapGestureRecognizer();
            labelFocusRecognizer.Tapped += LabelTapped;
            FloatingLabel.GestureRecognizers.Add(labelFocusRecognizer);
        }

        private void LabelTapped(object sender, EventArgs e)
        {
            Entry.Focus();
        }

        private static void OnTextChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (bindable is FloatingEntry floatingEntry)
                floatingEntry.Entry.Text = newvalue as string;
        }

        private static void OnPlaceholderChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (bindable is FloatingEntry floatingEntry)
                floatingEntry.FloatingLabel.Text = newvalue as string;
        }

        private static void OnColorChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            (bindable as FloatingEntry)?.CheckColors();
        }

        private static void OnIsPasswordChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (oldvalue == newvalue) return;

            // True builds the eye control, which does nothing if one already exists; false removes
            // it.
            if ((bool) newvalue)
            {
                if (bindable is FloatingEntry fe)
                    fe.CreateShowPasswordControl();
            }
            else
            {
                (bindable as FloatingEntry)?.CleanupPasswordControl();
            }
        }

        private async Task CheckStatus()
        {
            // Whitespace-only text counts as empty, so typing "  " keeps the label down as a
            // placeholder.
            if (string.IsNullOrWhiteSpace(Entry.Text))
                await MakeLabelPlaceholder();
            else
                await MakeLabelFloating();
        }

        private async void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The Entry already holds this value, so the push back from OnTextChanged leaves it
            // unchanged.
            Text = e.NewTextValue;
            await CheckStatus();
        }

        private async Task MakeLabelPlaceholder()
        {
            if (_isDescending)
                return;

            _isDescending = true;
            // Stops a float still in progress so the label turns around from its current position.
            FloatingLabel.CancelAnimations();
            await FloatingLabel.TranslateTo(0, YAmount, AnimationTime, Easing);
            // The placeholder colour is applied only after the move finishes.
            FloatingLabel.TextColor = PlaceholderColor;
            _isDescending = false;
        }

        private async Task MakeLabelFloating()
        {
            if (_isFloating)
                return;

            _isFloating = true;
            // Stops a descend still in progress so the label turns around from its current
            // position.
            FloatingLabel.CancelAnimations();
            await FloatingLabel.TranslateTo(0, 0, AnimationTime, Easing);
            FloatingLabel.TextColor = LabelColor;
            _isFloating = false;
        }

        private void CheckColors()
        {
            // Uses the same emptiness test as CheckStatus, so the colour matches the label's
            // position without moving it.
            FloatingLabel.TextColor =
                string.IsNullOrWhiteSpace(Entry.Text) ? PlaceholderColor : LabelColor;
        }

        private void CreateShowPasswordControl()
        {
            // Guard keeps a second true value from adding a second eye image.
            if (_showPasswordImage != null)
                return;

            _showPasswordImage = new Image
            {
                Source = ImageSource.FromFile(GetFileNameFromPaswordStatus()),
                HeightRequest = 20,
                WidthRequest = 20,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Aspect = Aspect.AspectFill,
                Margin = new Thickness(5, 5, 5, 5)
            };
            _showPasswordRecognizer = new TapGestureRecognizer();
            _showPasswordRecognizer.Tapped += OnShowPasswordTapped;
            _showPasswordImage.GestureRecognizers.Add(_showPasswordRecognizer);
            // The image goes in row 1 of MainGrid, end-aligned, so it sits at the right edge of
            // that row.
            Grid.SetRow(_showPasswordImage, 1);
            MainGrid.Children.Add(_showPasswordImage);
        }

        private void OnShowPasswordTapped(object sender, EventArgs e)
        {
            // Switches only the inner Entry's masking; IsPassword stays set, so the eye control
            // remains.
            Entry.IsPassword = !Entry.IsPassword;
            _showPasswordImage.Source = ImageSource.FromFile(GetFileNameFromPaswordStatus());
        }

        private string GetFileNameFromPaswordStatus()
        {
            // A masked field shows eye_enabled and an unmasked field shows eye_disabled.
            return IsPasswordShowing ? "eye_disabled.png" : "eye_enabled.png";
        }

        private void CleanupPasswordControl()
        {
            // Detaches the handler and clears the fields so a later true value builds a fresh
            // control.
            _showPasswordRecognizer.Tapped -= OnShowPasswordTapped;
            _showPasswordImage.GestureRecognizers.Clear();
            _showPasswordRecognizer = null;
            MainGrid.Children.Remove(_showPasswordImage);
            _showPasswordImage = null;
        }
    }
}
