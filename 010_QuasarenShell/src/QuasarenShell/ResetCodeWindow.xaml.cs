using System;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Input;
using Quasaren.Common.Static;

namespace QuasarenShell
{
    /// <summary>
    /// Unlocks the service menu. The window shows a request code made for this opening; the
    /// maker's support answers it with a reset code. Here that support service is a refusing
    /// stand-in: no code is accepted.
    /// </summary>
    public partial class ResetCodeWindow : Window
    {
        private readonly string requestCode;

        public ResetCodeWindow()
        {
            InitializeComponent();
            btnCancel.Content = StaticTexts.text_Cancel;
            btnOK.Content = StaticTexts.text_OK;
            requestCode = RandomNumberGenerator.GetInt32(100000000).ToString("D8");
            labRequestCode.Content = Environment.MachineName + " " + requestCode;
        }

        /// <summary>
        /// Reset codes are issued by the maker's support service for the request code shown;
        /// that service is not part of this build (a refusing stand-in), so no code is accepted
        /// and the service menu stays locked.
        /// </summary>
        private bool CheckCode(string entered)
        {
            return false;
        }

        private void Apply()
        {
            if (CheckCode(textCode.Text))
            {
                DialogResult = true;
                Close();
                return;
            }
            Log.Info("Service menu: wrong reset code");
            labWrong.Visibility = Visibility.Visible;
            textCode.Focus();
            textCode.SelectAll();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            Apply();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void textCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                Apply();
            else
                labWrong.Visibility = Visibility.Collapsed;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            textCode.Focus();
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
