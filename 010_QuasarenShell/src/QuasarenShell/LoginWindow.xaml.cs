/*
 * Asks for a user name and password with localized labels. In authorize mode it accepts them only
 * if WindowsLogon.CheckIsAdminLogin approves, records the name in the shared CurrentUser and
 * closes with a true result. Without authorize the window is a plain confirmation: Cancel is
 * hidden, the button reads OK, and the button or Enter closes it with true. A failed attempt shows
 * a wrong-credentials label that the next ordinary key press hides, and a tooltip under the
 * focused box warns while Caps Lock is on.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QuasarenShell
{
    /// <summary>
    /// Логика взаимодействия для LoginWindow.xaml
    /// </summary>
    public partial class LoginWindow : Window
    {
        /// <summary>
        /// Static, so it is shared by all instances and kept between logins; it starts as the
        /// Windows account name, becomes the typed name after a successful check and empty after a
        /// failed one.
        /// </summary>
        static string currentUser= Environment.UserName;
        private bool _authorize;

        private ToolTip tip = new ToolTip();

        public LoginWindow(bool authorize=true, string title = null)
        {
            InitializeComponent();
            btnCancel.Content = Quasaren.Common.Static.StaticTexts.text_Cancel;
            btnLogin.Content = Quasaren.Common.Static.StaticTexts.text_LogIn;
            labWrong.Content = Quasaren.Common.Static.StaticTexts.text_WrongUserOrPassword;
            labUser.Content = Quasaren.Common.Static.StaticTexts.text_user;
            labPass.Content = Quasaren.Common.Static.StaticTexts.text_password;

            // A null title falls back to the localized login title.
            labelTitle.Content = title == null ? Quasaren.Common.Static.StaticTexts.text_LoginTitle : title;
            tip.IsOpen = false;

            _authorize = authorize;
            if (!_authorize)
            {
                btnCancel.Visibility = Visibility.Hidden;
                btnLogin.Content = Quasaren.Common.Static.StaticTexts.text_OK;
            }
        }

        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            // On failure, focus goes to the user box if it is empty; otherwise the password is
            // selected so retyping replaces it.
            if (!Login())
            {
                if (String.IsNullOrEmpty(textUser.Text))
                    textUser.Focus();
                else
                {
                    textPass.Focus();
                    textPass.SelectAll();
                }
            }
        }

        bool Login()
        {
            if (_authorize)
            {
                // The user name and password are checked together, and CurrentUser takes the typed
                // name through User only on success.
                if (Quasaren.Common.WindowsLogon.CheckIsAdminLogin(textUser.Text, textPass.Password))
                {
                    currentUser = User;
                    DialogResult = true;
                    Close();
                    return true;
                }
                else
                {
                    currentUser = "";
                    labWrong.Visibility = Visibility.Visible;
                    return false;
                }
            }
            else
            {
                DialogResult = true;
                Close();
                return true;
            }
        }

        public static string CurrentUser
        { get { return currentUser; } }

        public String User
        {
            get { return textUser.Text; }
        }

        public String Passsword
        {
            get { return textPass.Password; }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Escape closes without setting DialogResult, so ShowDialog returns false; any key other
        /// than Enter and Escape hides the wrong-credentials label.
        /// </summary>
        private void textUser_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                if (!Login())
                {
                    textUser.Focus();
                    textUser.SelectAll();
                }
            }
            else if (e.Key == Key.Escape)
                Close();
            else
                labWrong.Visibility = Visibility.Collapsed;
        }

        private void textPass_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Caps Lock re-reads its state, and any other key hides the warning tooltip
            // before the Enter and Escape handling below.
            if (e.Key == Key.CapsLock)
                CheckCapsLock();
            else
                HideTooltip();

            if (e.Key == Key.Enter)
            {
                if (!Login())
                {
                    textPass.Focus();
                    textPass.SelectAll();
                }
            }
            else if (e.Key == Key.Escape)
                Close();
            else
                labWrong.Visibility = Visibility.Collapsed;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            labWrong.Visibility = Visibility.Collapsed;
            textUser.Focus();
        }

        //Теперь можно изменить текст подсказки
        private void ShowTooltip()
        {
            if (tip != null)
            {
                tip.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom; // Точка в которой появится сообщение 
                // The tooltip attaches to whatever element has keyboard focus, which is the
                // password box when it is called from that box's handlers.
                tip.PlacementTarget = Keyboard.FocusedElement as UIElement;
                tip.Content = Quasaren.Common.Static.StaticTexts.text_WarningCapsLockIsOn;
                tip.IsOpen = true;
            }
        }

        private void HideTooltip()
        {
            if (tip != null)
            {
                tip.IsOpen = false; //Скрываем подсказку
            }
        }

        private void CheckCapsLock()
        {
            // Console.CapsLock reads the keyboard's Caps Lock toggle state.
            if (Console.CapsLock)
                ShowTooltip();
            else
                HideTooltip();

        }

        private void textPass_GotFocus(object sender, RoutedEventArgs e)
        {
            CheckCapsLock();
        }

        private void textPass_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
         }

        private void textPass_LostFocus(object sender, RoutedEventArgs e)
        {
            HideTooltip();   // При потере фокуса подсказка скроется
        }

        protected override void OnClosed(EventArgs e)
        {
            // Clearing PlacementTarget drops the tooltip's reference to the focused element once
            // the window closes.
            tip.PlacementTarget = null;
            base.OnClosed(e);
        }
    }
}
