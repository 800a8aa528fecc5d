/*
 * Lets an operator edit the shell settings in a dialog. On load it reads the settings file, or
 * starts from defaults when nothing loads, and copies the values into the check boxes and text
 * boxes. Confirming parses the fields back into the same settings object and writes it to file,
 * and the dialog closes only when both steps succeed. Escape or Cancel closes with a false result
 * and writes nothing. The timeout boxes accept only typed digits.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QuasarenShell
{
    /// <summary>
    /// Interaction logic for ConfigWindow.xaml
    /// </summary>
    public partial class ConfigWindow : Window
    {
        public static readonly DependencyProperty ConfigProperty =
            DependencyProperty.Register("Config",
            typeof(ShellConfig),
            typeof(ConfigWindow));

        /// <summary>
        /// Settings object filled by Window_Loaded and shared by LoadConfig and SaveConfig; it is
        /// separate from the Config dependency property, which neither method reads.
        /// </summary>
        private ShellConfig config;

        public ConfigWindow()
        {
            InitializeComponent();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                DialogResult = false;
                Close();
            }
        }

        public ShellConfig Config
        {
            get { return (ShellConfig)GetValue(ConfigProperty); }
            set { SetValue(ConfigProperty, value); }
        }

        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            if (SaveConfig())
                Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // A null result from LoadFromFile is replaced with a fresh ShellConfig, so LoadConfig
            // always has an object to read.
            config = ShellConfig.LoadFromFile();
            if (config==null)
                config = new ShellConfig();

            LoadConfig();
        }

        void LoadConfig()
        {
            chbCloseApps.IsChecked = config.KillAppsOnLogout;
            chbEnableAutologout.IsChecked = config.EnableAutoLogout;
            tbAutologoutTimeout.Text = config.AutoLogoutTimeout.ToString();
            tbUnactiveTimeout.Text = config.UnactiveLogoutTimeout.ToString();

            // Each protected app goes on its own line; the newline after the last one is dropped
            // again by the split in SaveConfig.
            tbApps.Clear();
            foreach (var str in config.ProtectedApps)
                tbApps.AppendText(str.ToString() + Environment.NewLine);
        }

        bool SaveConfig()
        {
            try
            {
                config.KillAppsOnLogout = chbCloseApps.IsChecked.Value;
                config.EnableAutoLogout = chbEnableAutologout.IsChecked.Value;
                // int.Parse throws on an empty or out-of-range field, such as an empty box or
                // 99999999999; the catch logs it and returns false, so btnLogin_Click does not
                // close the window.
                config.AutoLogoutTimeout = int.Parse(tbAutologoutTimeout.Text);
                config.UnactiveLogoutTimeout = int.Parse(tbUnactiveTimeout.Text);
                
                // Splitting on the platform newline with empty entries removed turns a.exe,
                // newline, b.exe, two newlines into two entries, so blank lines never become app
                // names.
                var apps = tbApps.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                config.ProtectedApps = apps.ToList<string>();
                DialogResult = true; 
            }
            catch (Exception ex)
            {
                Log.Error("SaveConfig: " + ex.ToString());
                return false;
            }

            // Reached only when every field parsed; the result of the file write becomes the
            // method's result.
            return config.SaveToFile();
        }
        
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            // The pattern matches any run of non-digit characters, so typing 7 is let through
            // while - or a is marked handled and never reaches the box.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }

    }
}
