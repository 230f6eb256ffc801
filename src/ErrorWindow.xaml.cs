/*
 * Shows a modal message window owned by the main window; ShowError creates it, sets the text and
 * blocks until the user presses OK.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Calculator
{
    public partial class ErrorWindow : Window
    {
        public string text;

        public static void ShowError(string message)
        {
            ErrorWindow w = new ErrorWindow() { Owner = Application.Current.MainWindow, text = message};
            w.ShowDialog();
        }

        public ErrorWindow()
        {
            InitializeComponent();
            // Object initializers run after the constructor returns, so text is still null here;
            // Window_Activated copies it to the label once the window is shown.
            label1.Content = text;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            label1.Content = text;
        }
    }
}
