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

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.GoBack();
        }

        private void btnReport_Click(object sender, RoutedEventArgs e)
        {
            report.Show();
        }
    }
}
