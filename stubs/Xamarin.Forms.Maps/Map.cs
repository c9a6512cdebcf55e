// Stand-in for Xamarin.Forms.Maps' Map: holds its pins (also made from ItemsSource through ItemTemplate), elements and visible region.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Xamarin.Forms.Maps
{
    public enum MapType
    {
        Street,
        Satellite,
        Hybrid
    }

    public class Map : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(Map), null, propertyChanged: OnItemsSourceChanged);

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(Map), null, propertyChanged: (b, o, n) => ((Map)b).CreatePins());

        public MapType MapType { get; set; }
        public bool IsShowingUser { get; set; }
        public bool MoveToLastRegionOnLayoutChange { get; set; } = true;
        public IList<Pin> Pins { get; } = new ObservableCollection<Pin>();
        public IList<MapElement> MapElements { get; } = new ObservableCollection<MapElement>();
        public MapSpan VisibleRegion { get; private set; }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public void MoveToRegion(MapSpan mapSpan)
        {
            // In this stub MoveToRegion sets VisibleRegion at once. In Xamarin.Forms.Maps it only
            // asks the renderer to move, and VisibleRegion changes when the native map reports its
            // new region.
            VisibleRegion = mapSpan;
            OnPropertyChanged(nameof(VisibleRegion));
        }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var map = (Map)bindable;
            if (oldValue is INotifyCollectionChanged oldItems)
                oldItems.CollectionChanged -= map.OnItemsChanged;
            if (newValue is INotifyCollectionChanged newItems)
                newItems.CollectionChanged += map.OnItemsChanged;
            map.CreatePins();
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            CreatePins();
        }

        /// <summary>
        /// One pin per item, from the template with the item as its binding context.
        /// </summary>
        private void CreatePins()
        {
            if (ItemsSource == null || ItemTemplate == null)
                return;
            // Any change rebuilds every pin. Xamarin.Forms.Maps adds or removes only the pins of
            // the changed items.
            Pins.Clear();
            foreach (var item in ItemsSource)
            {
                var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
                var pin = (Pin)template.CreateContent();
                pin.BindingContext = item;
                Pins.Add(pin);
            }
        }
    }
}
