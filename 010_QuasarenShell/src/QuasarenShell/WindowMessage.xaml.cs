/*
 * A modal message dialog used in place of the standard message box. ShowMessage builds the window
 * with a text and a button set, hides the buttons outside that set, shows it modally and returns
 * the MessageBoxResult that the closing button handler recorded. Escape closes the window with the
 * result None. Enter acts as OK only when OK is the sole button, and only if this window also saw
 * that key's key-down.
 */
using Quasaren.Common.Controls;
using System.Windows;
using System.Windows.Input;



namespace QuasarenShell
{

    public partial class WindowMessage : Window
    {


        MessageBoxButton buttons;
        /// <summary>
        /// Stays None when the window closes without a button click, e.g. by Escape or the title
        /// bar.
        /// </summary>
        MessageBoxResult result = MessageBoxResult.None;
        /// <summary>
        /// Set on each key-down and cleared on each key-up, so a key-up whose key-down went to
        /// another window (such as the Enter that opened this dialog) does not click OK.
        /// </summary>
        bool keyDown = false;

        public WindowMessage()
        {
            InitializeComponent();            
        }

        /// <summary>
        /// With no owner the dialog centers on the screen instead of on the owner.
        /// </summary>
        private WindowMessage(string message, MessageBoxButton button, Window owner = null) : this()
        {
            Message = message;
            buttons = button;
            if (owner != null)
            {
                Owner = owner;
                WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
                WindowStartupLocation = WindowStartupLocation.CenterScreen;

            btnCancel.Content = Quasaren.Common.Static.StaticTexts.text_Cancel;
            btnNo.Content = Quasaren.Common.Static.StaticTexts.text_No;
            btnYes.Content = Quasaren.Common.Static.StaticTexts.text_Yes;
            btnOK.Content = Quasaren.Common.Static.StaticTexts.text_OK;


            // A value not listed here leaves all four buttons visible.
            switch (buttons)
            {
                case MessageBoxButton.OK:
                    btnCancel.Visibility = Visibility.Collapsed;
                    btnNo.Visibility = Visibility.Collapsed;
                    btnYes.Visibility = Visibility.Collapsed;
                    break;
                case MessageBoxButton.OKCancel:
                    btnNo.Visibility = Visibility.Collapsed;
                    btnYes.Visibility = Visibility.Collapsed;
                    break;
                case MessageBoxButton.YesNo:
                    btnCancel.Visibility = Visibility.Collapsed;
                    btnOK.Visibility = Visibility.Collapsed;
                    break;
                case MessageBoxButton.YesNoCancel:
                    btnOK.Visibility = Visibility.Collapsed;
                    break;
            }


        }


        public string Message { get => textMessage.Text; set => textMessage.Text = value; }



        
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult is false for Cancel and No and true for Yes and OK, but ShowMessage
            // returns only the finer-grained result field.
            DialogResult = false;           
            result = MessageBoxResult.Cancel;
            Close();
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;            
            result = MessageBoxResult.Yes;
            Close();
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;           
            result = MessageBoxResult.No;
            Close();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;            
            result = MessageBoxResult.OK;
            Close();
        }



        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);            
            if (e.Key == Key.Escape)            
                Close();         
            keyDown = true;
        }
      
       
        
        protected override void OnPreviewKeyUp(KeyEventArgs e)
        {
            base.OnPreviewKeyUp(e);

            // Enter is handled only in the OK-only layout; other layouts must be answered with a
            // button.
            if (keyDown)            
                if (e.Key == Key.Enter && buttons == MessageBoxButton.OK)                
                    btnOK_Click(this, new RoutedEventArgs());              

            keyDown = false;
        }



        /// <summary>
        /// With the defaults, this shows a single OK button centered on the screen and returns OK
        /// or None.
        /// </summary>
        public static MessageBoxResult ShowMessage(string message, MessageBoxButton button = MessageBoxButton.OK, Window owner = null)
        {
           
            WindowMessage mg = new WindowMessage(message, button, owner);
            
            mg.ShowDialog();
            return mg.result;
        }



    }
}
