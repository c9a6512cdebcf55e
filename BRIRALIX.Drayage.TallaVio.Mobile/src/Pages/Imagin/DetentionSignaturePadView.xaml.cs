/*
 * Renders the strokes drawn on the signature pad to a PNG stream and hands it to the view model
 * that the hosting page supplies through ParentBindingContext. A static flag keeps taps from
 * starting a second submission while one is running.
 */
using SignaturePad.Forms;

using System;
using System.IO;

using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Imagin;

using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Imagin
{
    public partial class DetentionSignaturePadView : ContentView, IPersistentView
    {
        public static BindableProperty ParentBindingContextProperty =
            BindableProperty.Create("ParentBindingContext", typeof(object), typeof(Page));

        /// <summary>
        /// The as-cast yields null when ParentBindingContext is unset or holds another type.
        /// </summary>
        public DetentionESignatureViewModel ViewModel => ParentBindingContext as DetentionESignatureViewModel;

        /// <summary>
        /// Static, so it is shared by every instance of this view: a submission in one blocks
        /// submit taps in the others until it finishes.
        /// </summary>
        private static bool IsBusy;

        public DetentionSignaturePadView()
        {
            InitializeComponent();
        }

        public object ParentBindingContext
        {
            get { return GetValue(ParentBindingContextProperty); }
            set { SetValue(ParentBindingContextProperty, value); }
        }

       

        private async void OnSubmitButton(object sender, EventArgs e)
        {
            if (IsBusy)
            {
                return;
            }
            // Set before the first await so a second tap during image capture or sending returns
            // early. The finally block resets it even if either call throws.
            IsBusy = true;

            try
            {
            var imageConstructionSettings = new ImageConstructionSettings()
            {
                Padding = 12,
                StrokeColor = Color.FromRgb(25, 25, 25),
                BackgroundColor = Color.FromRgb(225, 225, 225),
                DesiredSizeOrScale = 1f,
            };
            Stream stream = await this.PadView.GetImageStreamAsync(SignatureImageFormat.Png, imageConstructionSettings);
            // If ViewModel is null this call throws, and the finally block still clears the flag.
            await this.ViewModel.SendSignature(stream);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
