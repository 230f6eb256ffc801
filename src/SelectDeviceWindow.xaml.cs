/*
 * Modal picker for up to four device options. The caller sets first to fourth after construction,
 * and Window_Activated puts them on the radio buttons. OK stores the index of the checked button
 * in selected and returns true; Cancel returns false and leaves selected unchanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Calculator
{
    public partial class SelectDeviceWindow : Window
    {
        public string first;
        public string second;
        public string third;
        public string fourth;
        /// <summary>
        /// Index 0 to 3 of the chosen option, read by the caller after ShowDialog returns true.
        /// </summary>
        public int selected = 0;

        public SelectDeviceWindow()
        {
            InitializeComponent();
            label1.Content = "Для заданной конфигурации доступны следующие ПЧВ.\nПожалуйста выберите предпочтительный:";
            // The first option starts checked, so pressing OK without changing anything gives
            // index 0.
            rbFirst.IsChecked = true;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            if (rbFirst.IsChecked == true)
            {
                selected = 0;
            }
            else if (rbSecond.IsChecked == true)
            {
                selected = 1;
            }
            else if (rbThird.IsChecked == true)
            {
                selected = 2;
            }
            else if (rbFourth.IsChecked == true)
            {
                selected = 3;
            }
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Runs on each activation, after the caller has set the fields. Options fill in order, and
        /// the first empty one is hidden together with every option after it. For example, with
        /// first and second set and third empty, only two buttons show, even if fourth has text.
        /// </summary>
        private void Window_Activated(object sender, EventArgs e)
        {
            rbFirst.Content = first;
            if (string.IsNullOrEmpty(second) == false)
            {
                rbSecond.Content = second;
                if (string.IsNullOrEmpty(third) == false)
                {
                    rbThird.Content = third;
                    if (string.IsNullOrEmpty(fourth) == false)
                    {
                        rbFourth.Content = fourth;
                    }
                    else
                    {
                        rbFourth.Visibility = Visibility.Hidden;
                    }
                }
                else
                {
                    rbThird.Visibility = Visibility.Hidden;
                    rbFourth.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                rbSecond.Visibility = Visibility.Hidden;
                rbThird.Visibility = Visibility.Hidden;
                rbFourth.Visibility = Visibility.Hidden;
            }
        }
    }
}
