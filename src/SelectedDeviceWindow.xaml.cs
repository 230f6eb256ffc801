/*
 * Confirmation dialog that shows the device text set by the caller and returns true for OK or
 * false for Cancel.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Calculator
{
    public partial class SelectedDeviceWindow : Window
    {
        public string device;

        public SelectedDeviceWindow()
        {
            InitializeComponent();
            label1.Content = "";
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            // device is assigned after construction, so it is copied to the label here on
            // activation rather than in the constructor.
            label1.Content = device;
        }
    }
}
