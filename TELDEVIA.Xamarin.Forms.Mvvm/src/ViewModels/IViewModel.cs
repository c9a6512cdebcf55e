namespace TELDEVIA.Xamarin.Forms.Mvvm.ViewModels
{
    /// <summary>
    /// What pages and the navigator tell a view model about its page.
    /// </summary>
    public interface IViewModel
    {
        void OnAppearing();

        void OnDisappearing();

        void OnPushed();

        void OnPopped();
    }
}
