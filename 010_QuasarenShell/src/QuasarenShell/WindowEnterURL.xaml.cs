using System;
using System.Windows;
using System.Windows.Input;

namespace QuasarenShell
{
    /// <summary>
    /// Asks for the address of another update server; WindowUpdate opens it for Ctrl+Alt+Online.
    /// </summary>
    public partial class WindowEnterURL : Window
    {
        public WindowEnterURL()
        {
            InitializeComponent();
            btnCancel.Content = Quasaren.Common.Static.StaticTexts.text_Cancel;
            btnOK.Content = Quasaren.Common.Static.StaticTexts.text_OK;
        }

        /// <summary>
        /// The address entered, without surrounding spaces.
        /// </summary>
        public string Url
        {
            get { return textURL.Text.Trim(); }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // An empty address keeps the window open.
            if (String.IsNullOrEmpty(Url))
            {
                textURL.Focus();
                return;
            }
            DialogResult = true;
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            textURL.Focus();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                DialogResult = false;
                Close();
            }
        }
    }
}
