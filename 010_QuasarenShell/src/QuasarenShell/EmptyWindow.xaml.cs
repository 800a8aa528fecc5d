/*
 * Covers one screen with a plain window. ShowOnScreen turns the screen's pixel bounds into WPF
 * units with a desktop DPI factor, places and sizes the window there and shows it. Each time the
 * window is activated it is passed to Win32.SendWpfWindowBack, and in embedded mode its extended
 * style gains WS_EX_TOOLWINDOW. GetScreen and TestScreenPosition convert back to pixels to find
 * which screen the window is on and whether it still fills that screen exactly.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;

namespace QuasarenShell
{
    public partial class EmptyWindow : Window
    {
        private int screenIndex = 0;
        public EmptyWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (MainWindow.IsEmbedded)
            {
                var wndHelper = new WindowInteropHelper(this);

                // The current extended style is read and WS_EX_TOOLWINDOW is ORed in, so the
                // existing bits are kept.
                int exStyle = (int)Win32.GetWindowLong(wndHelper.Handle, (int)Win32.GetWindowLongFields.GWL_EXSTYLE);

                exStyle |= (int)Win32.ExtendedWindowStyles.WS_EX_TOOLWINDOW;
                Win32.SetWindowLong(wndHelper.Handle, (int)Win32.GetWindowLongFields.GWL_EXSTYLE, exStyle);
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            Win32.SendWpfWindowBack(this);
        }

        public static double GetScreenScale(System.Windows.Forms.Screen screen)
        {
            // The DPI comes from the desktop device context, not from the screen argument, so
            // every screen gets the same factor: at 144 DPI it is 96 / 144 = 0.667, turning a
            // 1920-pixel width into 1280 units.
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
            {
                float pixelsPerInch = g.DpiX;
                return 96.0 / pixelsPerInch;
            }
        }

        public void ShowOnScreen(System.Windows.Forms.Screen screen, int index)
        {
            screenIndex = index;

            // The position is set before Show so the window first appears on the target screen,
            // then set again with the size once shown; for a screen at x = 1920 and scale 0.667,
            // Left becomes 1280.
            double scale = GetScreenScale(screen);
            Left = screen.Bounds.Left * scale;
            Top = screen.Bounds.Top * scale;

            if (Quasaren.Common.Static.Version.TestMode)
                textNumber.Text = (index+1).ToString();
            else
                textNumber.Text = "";
            Show();

            Left = screen.Bounds.Left * scale;
            Top = screen.Bounds.Top * scale;
            Width = screen.Bounds.Width * scale;
            Height = screen.Bounds.Height * scale;

            Win32.SendWpfWindowBack(this);
        }

        public System.Windows.Forms.Screen GetScreen()
        {
            double scale = GetScreenScale(System.Windows.Forms.Screen.PrimaryScreen);
            // One unit is added to Left and Top to sample a point just inside the window's corner,
            // then divided by the primary screen's scale: Left 1280 at 0.667 gives x = 1921,
            // inside a screen that starts at 1920.
            return System.Windows.Forms.Screen.FromPoint(new System.Drawing.Point((int)((Left+1) / scale), (int)((Top+1) / scale)));
        }

        /// <summary>
        /// Compares the window, turned from WPF units into screen pixels, with its screen's bounds.
        /// </summary>
        public bool TestScreenPosition()
        {
            var screen = GetScreen();
            var bounds = screen.Bounds;
            double scale = GetScreenScale(screen);
            // Rounding absorbs the fractions left by the unit conversion, so ActualWidth 1280 at
            // 0.667 comes back as 1920.
            return bounds.Equals(new System.Drawing.Rectangle((int)Math.Round(Left / scale), (int)Math.Round(Top / scale), (int)Math.Round(ActualWidth / scale), (int)Math.Round(ActualHeight / scale)));
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Every key is marked handled and the base method is not called, so no key reaches the
            // window's controls.
            e.Handled = true;
        }
    }
}
