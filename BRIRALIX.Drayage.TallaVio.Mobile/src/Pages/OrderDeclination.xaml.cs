/*
 * Shows a picker of decline reasons and keeps the key of the chosen reason in CurrentReason. One
 * resource string is parsed into a key-to-text dictionary, and its texts fill the picker. Each
 * selection maps the shown text back to its key.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using System.Linq;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService;


namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages
{
	public partial class OrderDeclination : ContentPage , IPersistentView
	{
		private string CurrentReason;
        readonly Dictionary<string, string> DicDeclineReasons = new Dictionary<string, string>() { };

        public OrderDeclination()
        {
            InitializeComponent();

            setPickerData(PickerReason);
        }

        private void setPickerData(Picker picker)
        {
            var list = AppResources.ArrDeclineReasons.Split('%').ToList();
            DicDeclineReasons.Clear();

            foreach (var item in list)
            {
                // Entries are split on '%', then at '|' into key and text, so "a|Far%b|Low" gives
                // keys a and b. Each entry needs a '|', and Add throws on a repeated key.
                var key = item.Split('|')[0];
                var val = item.Split('|')[1];

                DicDeclineReasons.Add(key, val);
            }

            picker.Items.Clear();

            foreach (var item in DicDeclineReasons.Values)
            {
                picker.Items.Add(item);
            }

            // The handler is attached only after this line, so the first key is set here by hand.
            picker.SelectedIndex = 0;

            var Value = picker.Items[picker.SelectedIndex];
            CurrentReason = DicDeclineReasons.FirstOrDefault(x => x.Value == Value).Key;

            picker.SelectedIndexChanged += PickerReason_SelectedIndexChanged;
        }

        void PickerReason_SelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = (Picker)sender;

            var Value = picker.Items[picker.SelectedIndex];
            // If two texts are equal, FirstOrDefault returns the first matching key.
            CurrentReason = DicDeclineReasons.FirstOrDefault(x => x.Value == Value).Key;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            DependencyService.Get<IAppseeService>().RecordScreenName("ORDERDECLINATION_PAGE");
        }

    }
}
