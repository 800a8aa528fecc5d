using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Input;
using Quasaren.Common.Static;

namespace QuasarenShell
{
    /// <summary>
    /// Unlocks the service menu. The window shows a request code made for this opening; the
    /// maker's support answers it with the reset code computed from the device's service key.
    /// Without a service key file on the device no code is accepted.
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
        /// The service key the maker installs on the device and keeps for its support.
        /// </summary>
        public static string ServiceKeyFile
        {
            get { return Paths.GetConfigurationPath("ServiceKey.txt"); }
        }

        /// <summary>
        /// The reset code for a request code of this device: the first four bytes of
        /// HMAC-SHA256(service key, machine name + request code) as eight digits.
        /// </summary>
        public static string ComputeResetCode(string serviceKey, string machineName, string request)
        {
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(serviceKey)))
            {
                var hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(machineName.ToUpperInvariant() + request));
                uint value = ((uint)hash[0] << 24) | ((uint)hash[1] << 16) | ((uint)hash[2] << 8) | hash[3];
                return (value % 100000000).ToString("D8");
            }
        }

        /// <summary>
        /// Only the digits of the entry count, so "1234 5678" and "1234-5678" are the same code.
        /// </summary>
        private bool CheckCode(string entered)
        {
            try
            {
                if (!File.Exists(ServiceKeyFile))
                    return false;
                var key = File.ReadAllText(ServiceKeyFile).Trim();
                if (key.Length == 0)
                    return false;
                var digits = new string(entered.Where(char.IsDigit).ToArray());
                return digits == ComputeResetCode(key, Environment.MachineName, requestCode);
            }
            catch (Exception e)
            {
                Log.Error("ResetCodeWindow: " + e.ToString());
                return false;
            }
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
