using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Version = System.Version;

namespace QuasarenShell
{
    /// <summary>
    /// Lets the user pick one of several updates found on the server, newest first.
    /// </summary>
    public partial class WindowUpdateList : Window
    {
        private List<Version> updates = new List<Version>();

        public WindowUpdateList()
        {
            InitializeComponent();
            labelTitle.Content = Quasaren.Common.Static.StaticTexts.text_Update;
            btnCancel.Content = Quasaren.Common.Static.StaticTexts.text_Cancel;
            btnOK.Content = Quasaren.Common.Static.StaticTexts.text_OK;
        }

        /// <summary>
        /// The versions offered; each is shown as WindowUpdate.VersionToString writes it, and the
        /// newest is selected.
        /// </summary>
        public List<Version> Updates
        {
            get { return updates; }
            set
            {
                updates = value.OrderByDescending(v => v).ToList();
                listUpdates.Items.Clear();
                foreach (var v in updates)
                    listUpdates.Items.Add(WindowUpdate.VersionToString(v));
                listUpdates.SelectedIndex = updates.Count > 0 ? 0 : -1;
            }
        }

        /// <summary>
        /// The version chosen, or null when none is selected.
        /// </summary>
        public Version UpdateSelected
        {
            get { return listUpdates.SelectedIndex >= 0 ? updates[listUpdates.SelectedIndex] : null; }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (UpdateSelected == null)
                return;
            DialogResult = true;
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void listUpdates_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            btnOK_Click(sender, e);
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
