// Stand-in for Xamarin.Forms.Maps' map elements: the outlines (Polygon) and lines (Polyline) drawn over a map.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Xamarin.Forms.Maps
{
    public abstract class MapElement : Element
    {
        public Color StrokeColor { get; set; }
        public float StrokeWidth { get; set; }
    }

    public class Polygon : MapElement
    {
        public Color FillColor { get; set; }
        public IList<Position> Geopath { get; } = new ObservableCollection<Position>();
    }

    public class Polyline : MapElement
    {
        public IList<Position> Geopath { get; } = new ObservableCollection<Position>();
    }
}
