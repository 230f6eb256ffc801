/*
 * Checks for a newer parameter file at startup and then opens the main window. Once the native
 * window exists, the system Close command is greyed out and a worker thread downloads the remote
 * file to a temp path. The worker compares the date attribute on the root element of both files
 * and, if the new date is later and the user agrees, copies the new file over the local one. Calls
 * from the worker to the UI go through the dispatcher, and the worker finishes by closing this
 * window, which hides it and shows MainWindow modally.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO;
using System.Net;
using System.Xml;
using System.IO.Compression;

namespace Calculator
{
    public partial class UpdateWindow : Window
    {
        [DllImport("User32")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);
        [DllImport("User32")]
        private static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);

        private const int WM_SHOWWINDOW = 0x00000018;
        private const uint MF_BYCOMMAND = 0x00000000;
        private const uint MF_GRAYED = 0x00000001;
        private const uint SC_CLOSE = 0x0000F060;

        /// <summary>
        /// The window handle exists only from this point, so the menu item can be greyed here; the
        /// worker also starts here so its dispatcher calls reach a live window.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(this);
            IntPtr systemMenuHandle = GetSystemMenu(helper.Handle, false);
            // Greying Close in the system menu keeps the user from closing the window while the
            // check runs.
            EnableMenuItem(systemMenuHandle, SC_CLOSE, MF_GRAYED);

            workerThread = new Thread(DoWork);
            workerThread.Start();
        }

        private Thread workerThread;

        public void DoWork()
        {
            string oldFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Calculator FVC\parameters.xml";
            string newFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Calculator FVC\parameters_temp.xml";
            // An empty result means the download succeeded; any other value is the error message,
            // and the local file is left untouched.
            string result = DownloadFile(newFilePath, @"http://vendor.example/media/wysiwyg/downloads/Parameters_ua.xml");
            try
            {
                if (string.IsNullOrEmpty(result) == true)
                {
                    XmlDocument oldDocument = new XmlDocument();
                    XmlDocument newDocument = new XmlDocument();
                    oldDocument.Load(oldFilePath);
                    newDocument.Load(newFilePath);

                    // Both files need a root element with a date attribute; if either one lacks
                    // it, nothing is copied.
                    XmlElement oldRoot = (XmlElement)oldDocument.SelectSingleNode("//root[@date]");
                    XmlElement newRoot = (XmlElement)newDocument.SelectSingleNode("//root[@date]");
                    if (oldRoot != null && newRoot != null)
                    {
                        // Both dates must be day.month.four-digit year; any other format throws,
                        // and the catch below then skips the update.
                        DateTime oldDate = DateTime.ParseExact(oldRoot.GetAttribute("date"), "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        DateTime newDate = DateTime.ParseExact(newRoot.GetAttribute("date"), "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        if (newDate > oldDate)
                        {
                            // The message box and the file copy run on the UI thread; Invoke
                            // blocks the worker until the user answers.
                            Application.Current.Dispatcher.Invoke(() =>
                                {
                                   if (MessageBox.Show("Выполнить обновление данных?", "Есть обновление", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                                   {
                                       File.Copy(newFilePath, oldFilePath, true);
                                   }
                                });
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Close must run on the UI thread; it raises Window_Closing, which goes on to open
            // MainWindow.
            Application.Current.Dispatcher.Invoke(() =>
                {
                    Close();
                });
        }
        public UpdateWindow()
        {
            InitializeComponent();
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
        }

        private void Window_Closed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Hides this window and removes it from the taskbar, then shows MainWindow modally;
        /// ShowDialog blocks here until the main window is closed.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ShowInTaskbar = false;
            Visibility = System.Windows.Visibility.Hidden;

            MainWindow w = new MainWindow();
            w.ShowDialog();
        }

        /// <summary>
        /// Downloads src to dst and returns an empty string on success or the exception message on
        /// failure.
        /// </summary>
        public static string DownloadFile(string dst, string src)
        {
            string errorMessage = "";
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Headers.Add("Accept: application/zip");
                    client.Headers.Add("User-Agent: Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)");
                    client.DownloadFile(src, dst); 
                }
            }
            catch (Exception e)
            {
                // Removes any partial file; File.Delete does nothing when dst was never created.
                File.Delete(dst);
                errorMessage = e.Message;
            }
            return errorMessage;
        }
    }
}
