// Stand-in for the WPF Toolkit charting (System.Windows.Controls.DataVisualization.Toolkit), which no
// package registry serves here. Only what Calculator calls: a Chart drawing its ColumnSeries as plain bars,
// with no axes, legend or styles.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;

namespace System.Windows.Controls.DataVisualization.Charting
{
    public class ColumnSeries
    {
        public string Title { get; set; }
        public IEnumerable ItemsSource { get; set; }
        public string IndependentValuePath { get; set; }
        public string DependentValuePath { get; set; }

        /// <summary>
        /// In this stub, IndependentValuePath and Title are never read. The toolkit's ColumnSeries
        /// uses the independent value to place and label each column's category. Here a column's
        /// position comes only from its index in ItemsSource.
        /// </summary>
        internal List<double> Values()
        {
            List<double> values = new List<double>();
            foreach (object item in ItemsSource)
            {
                values.Add(Convert.ToDouble(item.GetType().GetProperty(DependentValuePath).GetValue(item, null)));
            }
            return values;
        }
    }

    public class Chart : FrameworkElement
    {
        private static readonly Brush[] brushes = { Brushes.SteelBlue, Brushes.OrangeRed };

        public Chart()
        {
            Series.CollectionChanged += (s, e) => InvalidateVisual();
        }

        public ObservableCollection<ColumnSeries> Series { get; } = new ObservableCollection<ColumnSeries>();

        protected override void OnRender(DrawingContext dc)
        {
            List<List<double>> series = Series.Select(s => s.Values()).ToList();
            int groups = series.Count == 0 ? 0 : series.Max(v => v.Count);
            double max = series.SelectMany(v => v).DefaultIfEmpty(0).Max();
            if (groups == 0 || max <= 0)
            {
                return;
            }
            double groupWidth = ActualWidth / groups;
            double barWidth = groupWidth * 0.8 / series.Count;
            for (int s = 0; s < series.Count; s++)
            {
                for (int i = 0; i < series[s].Count; i++)
                {
                    double height = series[s][i] / max * ActualHeight;
                    double x = i * groupWidth + groupWidth * 0.1 + s * barWidth;
                    dc.DrawRectangle(brushes[s % brushes.Length], null, new Rect(x, ActualHeight - height, barWidth, height));
                }
            }
        }
    }
}
