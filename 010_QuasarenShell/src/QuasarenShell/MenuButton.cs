using System.Windows;
using System.Windows.Controls;

namespace QuasarenShell
{
    /// <summary>
    /// A button of the shell menus. IsSelected marks the menu whose panel is open: the button is
    /// then drawn with the highlight colour.
    /// </summary>
    public class MenuButton : Button
    {
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(MenuButton), new FrameworkPropertyMetadata(false, OnIsSelectedChanged));

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        private static void OnIsSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var button = (MenuButton)d;
            if ((bool)e.NewValue)
                button.Background = SystemColors.HighlightBrush;
            else
                button.ClearValue(BackgroundProperty);
        }
    }
}
