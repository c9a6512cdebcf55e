/*
 * A bindable item with an Id and a Text. Each setter raises PropertyChanged under the property's
 * own name, even when the value has not changed.
 */
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Model
{
    public class Item : BindableObject
    {
        int _id;
        string _text;
        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged();
            }
        }

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                OnPropertyChanged();
            }
        }
    }
}
