/*
 * Shows the savings results for the chosen device as labels and two column charts, and mirrors
 * each label text into a FastReport report so the same figures can be previewed and printed. The
 * constructor loads the locale and the report template from embedded resources first, then fills
 * both columns. SetText writes each value to its label and to the report parameter with the
 * matching name.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Controls.DataVisualization.Charting;
using System.IO;

using FastReport;
using FastReport.Utils;
using FastReport.Data;

namespace Calculator
{
    public partial class ReportPage : Page
    {
        /// <summary>
        /// One report per page instance; it must be loaded before SetText assigns parameters to it,
        /// which is why ShowChart runs last in the constructor.
        /// </summary>
        Report report = new Report();

        public ReportPage()
        {
            InitializeComponent();

            using (Stream s = new MemoryStream(Properties.Resources.Russian))
            {
                Res.LoadLocale(s);
            }

            Config.PreviewSettings.Buttons = PreviewButtons.Print | PreviewButtons.Save | PreviewButtons.Zoom | PreviewButtons.PageSetup | PreviewButtons.Close;
            using (Stream s = new MemoryStream(Properties.Resources.Calculator))
            {
                report.Load(s);
            }
            ShowChart();
        }

        private void ShowChart()
        {
            label1.Content = "Расчёт экономии электроэнергии";
            SetText(lblDevice, "Device", Main.device.name + ", цена " + Main.device.price.ToString("N2") + " грн");
            // Column 1 passes 3 and column 2 passes 2 as n to the Main calculations; k only
            // selects the label set and the report parameter suffix.
            ShowColumn(1, 3, chart1, lblPotrebBez1, lblPotrebS1, lblEconYear1, lblSrok1);
            ShowColumn(2, 2, chart2, lblPotrebBez2, lblPotrebS2, lblEconYear2, lblSrok2);
        }

        /// <summary>
        /// Builds one result column. The report parameter names are a prefix plus k, so k = 2 gives
        /// PotrebBez2 and Srok2. Each call adds two new series to the chart, so it is meant to run
        /// once per chart.
        /// </summary>
        private void ShowColumn(int k, int n, Chart chart, Label potrebBez, Label potrebS, Label econYear, Label srok)
        {
            SetText(potrebBez, "PotrebBez" + k, "Потребление без ПЧВ: " + Main.PotrebBez().ToString("N0") + " кВт·ч/год");
            SetText(potrebS, "PotrebS" + k, "Потребление с ПЧВ: " + Main.PotrebS(n).ToString("N0") + " кВт·ч/год");
            SetText(econYear, "EconYear" + k, "Экономия в год: " + Main.EconYear(n).ToString("N2") + " грн");
            SetText(srok, "Srok" + k, "Срок окупаемости: " + Main.Srok(n).ToString("N1") + " лет");

            List<KeyValuePair<string, double>> bez = new List<KeyValuePair<string, double>>();
            List<KeyValuePair<string, double>> s = new List<KeyValuePair<string, double>>();
            // Four periods: indexes 0 to 3 go to Main, and the chart axis labels them 1 to 4.
            for (int i = 0; i < 4; i++)
            {
                bez.Add(new KeyValuePair<string, double>("Период " + (i + 1), Main.PeriodBez(i)));
                s.Add(new KeyValuePair<string, double>("Период " + (i + 1), Main.PeriodS(i, n)));
            }
            chart.Series.Add(new ColumnSeries() { Title = "Без ПЧВ", ItemsSource = bez, IndependentValuePath = "Key", DependentValuePath = "Value" });
            chart.Series.Add(new ColumnSeries() { Title = "С ПЧВ", ItemsSource = s, IndependentValuePath = "Key", DependentValuePath = "Value" });
        }

        private void SetText(Label label, string name, string text)
        {
            label.Content = text;
            report.SetParameterValue(name, text);
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.GoBack();
        }

        private void btnReport_Click(object sender, RoutedEventArgs e)
        {
            // Opens the FastReport preview using the parameter values set while the page was
            // built.
            report.Show();
        }
    }
}
