/*
 * First step of the calculation. It reads motor power, average power and tariff, and checks them.
 * It looks up fitting devices through Main.FindDevices and has the user confirm or choose one in a
 * dialog. Only then does it copy the values into Main and move on to the one PeriodsPage instance
 * it keeps.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Calculator
{
    public partial class MainPage : Page
    {
        /// <summary>
        /// A single instance is reused, so returning to it keeps what the user already typed. A new
        /// page on each click would start empty.
        /// </summary>
        PeriodsPage periodsPage = new PeriodsPage();

        public MainPage()
        {
            InitializeComponent();
        }

        private static bool ReadPositive(TextBox box, string name, out double value)
        {
            // TryParse uses the current culture. Anything that is not a number, or is zero or
            // negative, is rejected with a message naming the field.
            if (double.TryParse(box.Text, out value) == false || value <= 0)
            {
                ErrorWindow.ShowError("Неверно задано поле \"" + name + "\": нужно положительное число");
                return false;
            }
            return true;
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            double power, avgPowerHour, tariff;
            // The || chain stops at the first bad field, so only one error window appears per
            // click.
            if (ReadPositive(txtPower, "Мощность двигателя", out power) == false
                || ReadPositive(txtAvgPowerHour, "Средняя потребляемая мощность", out avgPowerHour) == false
                || ReadPositive(txtTariff, "Тариф", out tariff) == false)
            {
                return;
            }
            // An average equal to the motor power is allowed; only a strictly larger one is
            // refused.
            if (avgPowerHour > power)
            {
                ErrorWindow.ShowError("Средняя потребляемая мощность больше мощности двигателя");
                return;
            }

            List<Device> list = Main.FindDevices(power);
            if (list.Count == 0)
            {
                ErrorWindow.ShowError("Для заданной мощности нет подходящего ПЧВ");
                return;
            }
            if (list.Count == 1)
            {
                SelectedDeviceWindow w = new SelectedDeviceWindow() { Owner = Application.Current.MainWindow, device = list[0].name };
                // ShowDialog returns bool?. Only an explicit false cancels here, so a null result
                // goes on to accept the device.
                if (w.ShowDialog() == false)
                {
                    return;
                }
                Main.device = list[0];
            }
            else
            {
                SelectDeviceWindow w = new SelectDeviceWindow()
                {
                    Owner = Application.Current.MainWindow,
                    first = list[0].name,
                    second = list[1].name,
                    third = list.Count > 2 ? list[2].name : null,
                    fourth = list.Count > 3 ? list[3].name : null
                };
                if (w.ShowDialog() == false)
                {
                    return;
                }
                // The dialog's selected index matches list order, which is the same order as first
                // to fourth, smallest power first.
                Main.device = list[w.selected];
            }

            // Main is written only after a device is accepted, so a cancelled dialog leaves the
            // earlier values in place.
            Main.power = power;
            Main.tariff = tariff;
            // The flag is raised only when the average differs from the stored one. The stored
            // value starts at 0 and input must be positive, so the first pass always sets it.
            if (avgPowerHour != Main.avgPowerHour)
            {
                Main.avgPowerHour = avgPowerHour;
                Main.avgPowerHourChanged = true;
            }
            NavigationService.Navigate(periodsPage);
        }
    }
}
