/*
 * Turns one pipe-separated string into numbered radio options and tracks which option is selected.
 * The options are loaded once in the constructor, and each change to MyList or SelectedIndex
 * raises PropertyChanged for bindings.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel
{
    public class RadioGroupViewModel : INotifyPropertyChanged
    {
        public RadioGroupViewModel(string strValues)
        {
            myList = new Dictionary<int, string>();
            // Starts at -1, which lies outside the keys 0 to n-1, so at first no option matches.
            selectedIndex = -1;
            LoadData(strValues);
        }

        private Dictionary<int, string> myList;

        public Dictionary<int, string> MyList
        {
            get { return myList; }
            set
            {
                myList = value;
                NotifyPropertyChanged("MyList");
            }
        }

        private int selectedIndex;

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                // Setting the current value again raises no event.
                if (value == selectedIndex)
                    return;

                selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
            }
        }

        private void LoadData(string strValues)
        {
            // For example, "A|B|C" gives keys 0, 1 and 2 mapped to "A", "B" and "C". A null string
            // throws here.
            var strList = strValues.Split(new[] { '|' }).ToList();
            for (int i = 0; i < strList.Count; i++)
            {
                // Writes through the getter into the dictionary made in the constructor, so
                // loading raises no MyList notification.
                MyList.Add(i, strList[i]);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string propertyName)
        {
            // The handler is copied first, so a listener that unsubscribes between the null check
            // and the call cannot cause a null call.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
