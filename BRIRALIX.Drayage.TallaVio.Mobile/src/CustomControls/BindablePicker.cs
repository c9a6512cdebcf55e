using System.Collections;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.CustomControls
{
    /// <summary>
    /// A Picker filled from any list of objects: DisplayMemberPath names the property shown for each
    /// item, and SelectedValue (two-way) carries the SelectedValuePath property of the chosen item.
    /// Either path left empty means the item itself.
    /// </summary>
    public class BindablePicker : Picker
    {
        /// <summary>
        /// Hides Picker.ItemsSource, which needs an IList; the view models hand over IEnumerable.
        /// </summary>
        public static new readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(BindablePicker), null,
                propertyChanged: (bindable, oldValue, newValue) => ((BindablePicker)bindable).LoadItems());

        public static readonly BindableProperty SelectedValueProperty =
            BindableProperty.Create(nameof(SelectedValue), typeof(object), typeof(BindablePicker), null, BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((BindablePicker)bindable).SelectValue());

        private string _displayMemberPath;
        private string _selectedValuePath;

        /// <summary>
        /// Set while the items or the index are changed from code, so that the index change it
        /// causes is not written back to SelectedValue.
        /// </summary>
        private bool _updating;

        public BindablePicker()
        {
            SelectedIndexChanged += (sender, e) => OnSelectedIndexChanged();
        }

        public new IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public object SelectedValue
        {
            get => GetValue(SelectedValueProperty);
            set => SetValue(SelectedValueProperty, value);
        }

        public string DisplayMemberPath
        {
            get => _displayMemberPath;
            set { _displayMemberPath = value; LoadItems(); }
        }

        public string SelectedValuePath
        {
            get => _selectedValuePath;
            set { _selectedValuePath = value; SelectValue(); }
        }

        private void LoadItems()
        {
            _updating = true;
            Items.Clear();
            if (ItemsSource != null)
            {
                foreach (var item in ItemsSource)
                {
                    Items.Add(ReadPath(item, DisplayMemberPath)?.ToString() ?? string.Empty);
                }
            }
            _updating = false;
            SelectValue();
        }

        /// <summary>
        /// Shows the item whose value equals SelectedValue; none (index -1) when no item matches.
        /// </summary>
        private void SelectValue()
        {
            var index = -1;
            if (ItemsSource != null && SelectedValue != null)
            {
                var values = ItemsSource.Cast<object>().Select(item => ReadPath(item, SelectedValuePath)).ToList();
                index = values.FindIndex(value => Equals(value, SelectedValue));
            }
            _updating = true;
            SelectedIndex = index;
            _updating = false;
        }

        private void OnSelectedIndexChanged()
        {
            if (_updating || ItemsSource == null || SelectedIndex < 0)
                return;
            SelectedValue = ReadPath(ItemsSource.Cast<object>().ElementAtOrDefault(SelectedIndex), SelectedValuePath);
        }

        private static object ReadPath(object item, string path)
        {
            if (item == null || string.IsNullOrEmpty(path))
                return item;
            return item.GetType().GetRuntimeProperty(path)?.GetValue(item);
        }
    }
}
