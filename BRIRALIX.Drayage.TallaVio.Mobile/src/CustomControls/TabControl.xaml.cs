/*
 * A two-tab toggle: it paints two elements named Left and Right so that one looks selected and the
 * other looks normal. Taps, or a two-way binding on SelectedTab, choose the selected side. Any
 * change to SelectedTab or to one of the four colors runs CheckSelectedTab, which recolors both
 * sides. The two text properties copy their value straight into the matching element.
 * InitializeComponent must run before anything touches Left or Right.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BRIRALIX.Drayage.TallaVio.Mobile.CustomControls
{
    public partial class TabControl : ContentView
    {
        public static BindableProperty LeftTextProperty = BindableProperty.Create("LeftText", typeof(string), typeof(TabControl), string.Empty, BindingMode.OneWay, null ,OnLeftText);

        public static BindableProperty RightTextProperty = BindableProperty.Create("RightText", typeof(string), typeof(TabControl), string.Empty, BindingMode.OneWay, null,OnRightText);

        public static BindableProperty SelectedBackgroundColorProperty = BindableProperty.Create("SelectedBackgroundColor", typeof(Color), typeof(TabControl), Color.White, BindingMode.OneWay, null,OnVisualPropertiesChanged);

        public static BindableProperty SelectedTextColorProperty = BindableProperty.Create("SelectedTextColor", typeof(Color), typeof(TabControl), Color.Black, BindingMode.OneWay, null,OnVisualPropertiesChanged);

        public static BindableProperty NormalBackgroundColorProperty = BindableProperty.Create("NormalBackgroundColor", typeof(Color), typeof(TabControl), Color.White, BindingMode.OneWay, null,OnVisualPropertiesChanged);

        public static BindableProperty NormalTextColorProperty = BindableProperty.Create("NormalTextColor", typeof(Color), typeof(TabControl), Color.Black, BindingMode.OneWay, null, OnVisualPropertiesChanged);

        /// <summary>
        /// TwoWay, so a value set by a tap flows back to a bound source; the default is LeftTab.
        /// </summary>
        public static BindableProperty SelectedTabProperty = BindableProperty.Create("SelectedTab", typeof(TabSelected), typeof(TabControl), TabSelected.LeftTab, BindingMode.TwoWay, null,OnVisualPropertiesChanged);

        public TabControl()
        {
            InitializeComponent();
            // The inner content binds to this control's own properties rather than to an inherited
            // context.
            Content.BindingContext = this;
            // Paints the starting colors from the registered defaults, before the two overrides
            // below repaint again.
            CheckSelectedTab();
            NormalTextColor = Color.FromHex("bdbdbd");
            SelectedBackgroundColor = Color.Transparent;
        }

        public TabSelected SelectedTab
        {
            get { return (TabSelected) GetValue(SelectedTabProperty); }
            set{SetValue(SelectedTabProperty, value);}
        }

        public string LeftText
        {
            get { return GetValue(LeftTextProperty) as string; }
            set { SetValue(LeftTextProperty, value); }
        }

        public string RightText
        {
            get { return GetValue(RightTextProperty) as string; }
            set { SetValue(RightTextProperty, value); }
        }

        public Color SelectedBackgroundColor
        {
            get { return (Color) GetValue(SelectedBackgroundColorProperty); }
            set
            {
                // Bindings and XAML call SetValue directly and skip this setter, so the
                // property-changed callback repaints in those cases. The call below repaints again
                // whenever the setter itself is used.
                SetValue(SelectedBackgroundColorProperty, value);
                CheckSelectedTab();
            }
        }

        public Color SelectedTextColor
        {
            get { return (Color) GetValue(SelectedTextColorProperty); }
            set
            {
                SetValue(SelectedTextColorProperty, value);
                CheckSelectedTab();
            }
        }

        public Color NormalBackgroundColor
        {
            get { return (Color) GetValue(NormalBackgroundColorProperty); }
            set
            {
                SetValue(NormalBackgroundColorProperty, value);
                CheckSelectedTab();
            }
        }

        public Color NormalTextColor
        {
            get { return (Color) GetValue(NormalTextColorProperty); }
            set
            {
                SetValue(NormalTextColorProperty, value);
                CheckSelectedTab();
            }
        }

        /// <summary>
        /// The side that equals SelectedTab gets the selected colors and the other side gets the
        /// normal colors. Example after construction with SelectedTab = RightTab: Left gets a white
        /// background and text colored bdbdbd, while Right gets a transparent background and black
        /// text.
        /// </summary>
        private void CheckSelectedTab()
        {
            Left.BackgroundColor = GetBackColorFor(TabSelected.LeftTab);
            Left.TextColor = GetTextColorFor(TabSelected.LeftTab);
            Right.BackgroundColor = GetBackColorFor(TabSelected.RightTab);
            Right.TextColor = GetTextColorFor(TabSelected.RightTab);
        }

        private Color GetTextColorFor(TabSelected tab)
        {
            return SelectedTab != tab
                       ? NormalTextColor
                       : SelectedTextColor;
        }

        private Color GetBackColorFor(TabSelected tab)
        {
            return SelectedTab != tab
                       ? NormalBackgroundColor
                       : SelectedBackgroundColor;
        }

        /// <summary>
        /// Shared by SelectedTab and all four color properties; the cast skips any bindable object
        /// that is not a TabControl.
        /// </summary>
        private static void OnVisualPropertiesChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            (bindable as TabControl)?.CheckSelectedTab();
        }

        /// <summary>
        /// The text is pushed into Left by hand rather than bound, and a value that is not a string
        /// becomes null.
        /// </summary>
        private static void OnLeftText(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (!(bindable is TabControl c)) return;
            c.Left.Text = newvalue as string;
        }

        private static void OnRightText(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (!(bindable is TabControl c)) return;
            c.Right.Text = newvalue as string;
        }

        /// <summary>
        /// Goes through the bindable property, so the change callback repaints and the two-way
        /// binding updates its source. Tapping the already selected side raises no change.
        /// </summary>
        private void OnLeftTapped(object sender, EventArgs e)
        {
            SelectedTab = TabSelected.LeftTab;
        }

        private void OnRightTapped(object sender, EventArgs e)
        {
            SelectedTab = TabSelected.RightTab;
        }
    }
}
