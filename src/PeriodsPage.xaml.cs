/*
 * Second step of the calculation. It collects hours and power for four periods of the day and
 * checks them against each other and against the motor power that MainPage stored in Main. Only if
 * every check passes does it replace Main's arrays and open a new ReportPage. Back returns through
 * the navigation history.
 */
using System.Windows;
using System.Windows.Controls;

namespace Calculator
{
    public partial class PeriodsPage : Page
    {
        public PeriodsPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Box order matches index 0 to 3 of Main.hours and Main.powers.
        /// </summary>
        private TextBox[] HoursBoxes()
        {
            return new TextBox[] { txtHours1, txtHours2, txtHours3, txtHours4 };
        }

        private TextBox[] PowerBoxes()
        {
            return new TextBox[] { txtPower1, txtPower2, txtPower3, txtPower4 };
        }

        public void ResetPower()
        {
            foreach (TextBox box in PowerBoxes())
            {
                // Every period box gets the same average, formatted in the current culture, so the
                // current-culture TryParse in btnNext_Click reads it back.
                box.Text = Main.avgPowerHour.ToString();
            }
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.GoBack();
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            TextBox[] hoursBoxes = HoursBoxes();
            TextBox[] powerBoxes = PowerBoxes();
            double[] hours = new double[4];
            double[] powers = new double[4];
            double sum = 0;
            for (int i = 0; i < 4; i++)
            {
                // Unlike MainPage, zero is accepted here; a period with 0 hours or 0 power adds
                // nothing.
                if (double.TryParse(hoursBoxes[i].Text, out hours[i]) == false || hours[i] < 0
                    || double.TryParse(powerBoxes[i].Text, out powers[i]) == false || powers[i] < 0)
                {
                    ErrorWindow.ShowError("Период " + (i + 1) + ": часы и мощность должны быть числами не меньше 0");
                    return;
                }
                sum += hours[i];
            }
            // For example, 8 + 8 + 4 + 4 = 24 passes and 25 fails. Totals under 24 are allowed,
            // and the leftover hours are simply not counted.
            if (sum > 24)
            {
                ErrorWindow.ShowError("Всего часов в сутки больше 24");
                return;
            }
            for (int i = 0; i < 4; i++)
            {
                // This runs after every field has parsed, so format errors are reported before
                // power errors. A power equal to the motor power is allowed.
                if (powers[i] > Main.power)
                {
                    ErrorWindow.ShowError("Период " + (i + 1) + ": мощность больше мощности двигателя");
                    return;
                }
            }

            // The fresh arrays replace Main's only here, so any rejected input leaves the previous
            // arrays in place.
            Main.hours = hours;
            Main.powers = powers;
            NavigationService.Navigate(new ReportPage());
        }
    }
}
