/*
 * Main application window: it loads the parameter file from the user's documents folder, fills the
 * contact labels and opens MainPage in its frame. It then watches frame navigation and refreshes
 * the power values on PeriodsPage when the shared Main flag says they changed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Calculator
{
    public partial class MainWindow : Window
    {        
        public MainWindow()
        {
            // The parameters load before InitializeComponent, so they are in place before the
            // controls and the first page are created.
            Main.LoadParameters(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Calculator FVC\\parameters.xml");

            InitializeComponent();

            label2.Content = "тел (000)555-01-01;\nфакс (000)555-01-02";
            label5.Content = "00000, г.Примерный,\nул.Примерная-1";

            mainFrame.NavigationService.Navigate(new Uri("MainPage.xaml", UriKind.Relative));
        }

        private void mainFrame_Navigated(object sender, NavigationEventArgs e)
        {
            if (mainFrame.NavigationService.Content is PeriodsPage periods)
            {
                // The flag is cleared before ResetPower, so the reset runs once per change and not
                // on every later visit to the page.
                if (Main.avgPowerHourChanged == true)
                {
                    Main.avgPowerHourChanged = false;
                    periods.ResetPower();
                }
            }
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
            // Marking the event handled keeps the frame from navigating to the link itself;
            // Process.Start hands the URI to the system instead.
            e.Handled = true;
        }
    }
}
