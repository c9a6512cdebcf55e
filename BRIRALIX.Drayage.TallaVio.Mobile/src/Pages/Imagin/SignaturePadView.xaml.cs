/*
 * Hosts a signature pad whose submit handler renders the drawn strokes to a PNG stream and hands
 * it to the view model taken from the bindable ParentBindingContext. A static flag blocks a second
 * submit while one is still rendering or sending.
 */
using System;
using System.IO;
using Xamarin.Forms;
using SignaturePad.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Imagin;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Imagin
{
    public partial class SignaturePadView : ContentView, IPersistentView
    {
        /// <summary>
        /// Static, so every instance shares it: while any pad is submitting, submit taps on all
        /// pads are ignored.
        /// </summary>
        static bool IsBusy = false;
        public static BindableProperty ParentBindingContextProperty =
            BindableProperty.Create("ParentBindingContext", typeof(object), typeof(Xamarin.Forms.Page), null);

        public SignaturePadView()
        {
            InitializeComponent();
        }
        public SignatureCaptureViewModel ViewModel
        {
            get
            {
                // Yields null when the bound context is not a SignatureCaptureViewModel.
                return this.ParentBindingContext as SignatureCaptureViewModel;
            }
        }
        public object ParentBindingContext
        {
            get { return GetValue(ParentBindingContextProperty); }
            set { SetValue(ParentBindingContextProperty, value); }
        }
        async void OnSubmitButton(object sender, EventArgs e)
        {
            if (IsBusy)
            {
                return;
            }
            // Set before the try, so the finally clears only a flag that this call set.
            IsBusy = true;
            try
            {
            var settings = new ImageConstructionSettings
            {
                Padding = 12,
                StrokeColor = Color.FromRgb(25, 25, 25),
                BackgroundColor = Color.FromRgb(225, 225, 225),
                DesiredSizeOrScale = 1f
            };

            Stream stream = await PadView.GetImageStreamAsync(SignatureImageFormat.Png, settings);

            // IsBusy is cleared whether or not the signature is sent.
            await ViewModel.SendSignature(stream);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
