// Stand-in for SignaturePad.Forms' SignaturePadView: holds the strokes a finger draws and renders them to an image stream.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SkiaSharp;
using Xamarin.Forms;

namespace SignaturePad.Forms
{
    public class SignaturePadView : ContentView
    {
        private readonly List<List<Point>> _strokes = new List<List<Point>>();

        /// <summary>
        /// These caption, clear, prompt and line settings are only stored, because this stub draws
        /// no caption, clear button, prompt or signature line as SignaturePad.Forms does.
        /// </summary>
        public string CaptionText { get; set; }
        public Color CaptionTextColor { get; set; }
        public string ClearText { get; set; }
        public Color ClearTextColor { get; set; }
        public string PromptText { get; set; }
        public Color PromptTextColor { get; set; }
        public Color SignatureLineColor { get; set; }
        public Color StrokeColor { get; set; } = Color.Black;
        public float StrokeWidth { get; set; } = 2f;

        public bool IsBlank => _strokes.All(s => s.Count == 0);

        /// <summary>
        /// The strokes drawn, each the points of one touch from down to up.
        /// </summary>
        public IEnumerable<IEnumerable<Point>> Strokes
        {
            get { return _strokes.Select(s => s.ToArray()).ToArray(); }
            set
            {
                _strokes.Clear();
                if (value != null)
                    _strokes.AddRange(value.Select(s => s.ToList()));
            }
        }

        /// <summary>
        /// All points in drawing order, the strokes separated by Point.Zero.
        /// </summary>
        public IEnumerable<Point> Points => _strokes.SelectMany((s, i) => i == 0 ? s : new[] { Point.Zero }.Concat(s)).ToArray();

        /// <summary>
        /// The touch input the platform renderer feeds: a finger goes down, moves, and lifts.
        /// </summary>
        public void TouchDown(Point point)
        {
            _strokes.Add(new List<Point> { point });
        }

        public void TouchMove(Point point)
        {
            if (_strokes.Count == 0)
                TouchDown(point);
            else
                _strokes[_strokes.Count - 1].Add(point);
        }

        public void TouchUp()
        {
        }

        public void Clear()
        {
            _strokes.Clear();
        }

        /// <summary>
        /// The strokes cropped to their bounds plus the padding, or null when nothing is drawn.
        /// </summary>
        public Task<Stream> GetImageStreamAsync(SignatureImageFormat format, ImageConstructionSettings settings)
        {
            if (IsBlank)
                return Task.FromResult<Stream>(null);

            var points = _strokes.SelectMany(s => s).ToList();
            var strokeWidth = settings?.StrokeWidth ?? StrokeWidth;
            var padding = (settings?.Padding ?? 5f) + strokeWidth / 2;
            var scale = settings?.DesiredSizeOrScale ?? 1f;
            var left = points.Min(p => p.X) - padding;
            var top = points.Min(p => p.Y) - padding;
            var width = (int)System.Math.Ceiling((points.Max(p => p.X) + padding - left) * scale);
            var height = (int)System.Math.Ceiling((points.Max(p => p.Y) + padding - top) * scale);

            using (var bitmap = new SKBitmap(System.Math.Max(width, 1), System.Math.Max(height, 1)))
            using (var canvas = new SKCanvas(bitmap))
            using (var paint = new SKPaint { Color = ToSkia(settings?.StrokeColor ?? StrokeColor), StrokeWidth = strokeWidth, Style = SKPaintStyle.Stroke, StrokeCap = SKStrokeCap.Round, StrokeJoin = SKStrokeJoin.Round, IsAntialias = true })
            {
                canvas.Clear(ToSkia(settings?.BackgroundColor ?? (BackgroundColor.IsDefault ? Color.Transparent : BackgroundColor)));
                canvas.Scale(scale);
                canvas.Translate((float)-left, (float)-top);
                foreach (var stroke in _strokes.Where(s => s.Count > 0))
                {
                    using (var path = new SKPath())
                    {
                        path.MoveTo((float)stroke[0].X, (float)stroke[0].Y);
                        foreach (var point in stroke)
                            path.LineTo((float)point.X, (float)point.Y);
                        canvas.DrawPath(path, paint);
                    }
                }
                canvas.Flush();

                var stream = new MemoryStream();
                using (var image = SKImage.FromBitmap(bitmap))
                using (var data = image.Encode(format == SignatureImageFormat.Jpeg ? SKEncodedImageFormat.Jpeg : SKEncodedImageFormat.Png, 100))
                    data.SaveTo(stream);
                stream.Position = 0;
                return Task.FromResult<Stream>(stream);
            }
        }

        private static SKColor ToSkia(Color color)
        {
            return new SKColor((byte)(color.R * 255), (byte)(color.G * 255), (byte)(color.B * 255), (byte)(color.A * 255));
        }
    }
}
