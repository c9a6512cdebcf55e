/*
 * Hosts a signature pad whose Submit handler renders the drawn strokes to a PNG stream and hands
 * it to the view model taken from the bound parent context. A static busy flag drops repeated taps
 * while one submission is still rendering or sending.
 */
using System;
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SignaturePad.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Imagin;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using PCLStorage;
using Xamarin.Forms;
using System;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain;
using System.IO;


namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Imagin
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RetailESignaturePadView : ContentView,  IPersistentView
	{
        public static BindableProperty ParentBindingContextProperty = BindableProperty.Create("ParentBindingContext", typeof(Object), typeof(Page), default(object), BindingMode.OneWay, null, null, null, null);

        /// <summary>
        /// Null when the parent context is any other type, because the cast uses as.
        /// </summary>
        public RetailESignatureDocumentViewModel ViewModel => ParentBindingContext as RetailESignatureDocumentViewModel;

        public Object ParentBindingContext
        {
            get { return (Object)GetValue(ParentBindingContextProperty); }
            set { SetValue(ParentBindingContextProperty, value); }
        }

        /// <summary>
        /// Static, so the flag is shared by every instance of this view: while one instance is
        /// submitting, Submit taps on any other instance are ignored too.
        /// </summary>
        static bool IsBusy;

        public RetailESignaturePadView ()
		{
			InitializeComponent ();
		}

        private async void OnSubmitButton(object sender, System.EventArgs e)
        {
            if (IsBusy)
                return;
            IsBusy = true;
            try
            {
            ImageConstructionSettings set = new ImageConstructionSettings()
            {
                Padding = 12f,
                StrokeColor = Color.FromRgb(25, 25, 25),
                BackgroundColor = Color.FromRgb(225, 225, 225),                
                DesiredSizeOrScale = 1
            };
            // The image uses the padding and colors set above rather than the pad's own on-screen
            // colors.
            Stream imageStream = await PadView.GetImageStreamAsync(SignatureImageFormat.Png,set);
            await ViewModel.SendSignature(imageStream);           
            }
            finally
            {
                // Reached whether or not either await throws, so later Submit taps are accepted.
                IsBusy = false;
            }
        }

    }
}
