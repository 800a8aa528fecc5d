/*
 * Lets the user pick the interface language from the .nlang files in the Lang folder under the
 * application directory. Selecting an entry switches the language at once, reloading the
 * translations and retitling this window, so the choice is previewed live. OK keeps the new
 * language and reports true only if it differs from the one active when the window was created.
 * Cancel, Escape and Ctrl+Alt+Q switch back to that starting language and report false.
 * EnableSetMode chooses between two visual states of the main grid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace QuasarenShell
{
    public partial class LanguageWindow : Window
    {
        /// <summary>
        /// Language active when the window was created; every cancel path restores it.
        /// </summary>
        private string langInit = Quasaren.Globalizator.Save.LangPrefix;
        private bool enableSetMode = false;

        public LanguageWindow()
        {
            InitializeComponent();
            Translate();
        }

        private void Translate()
        {
            btnOK.Content = Quasaren.Common.Static.StaticTexts.text_OK;
            btnCancel.Content = Quasaren.Common.Static.StaticTexts.text_Cancel;
            labelTitle.Content = Quasaren.Common.Static.StaticTexts.text_SelectLanguage;
        }

        public void ReloadTranslation()
        {
            // The globalizator runs before the static texts are refreshed, and Translate reads
            // those texts last, so the buttons get the new language.
            Quasaren.Globalizator.Globalizator.Run();
            Quasaren.Common.Static.StaticTexts.UpdataTranslation();
            Translate();
        }

        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            Apply();
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            ChangeLanguage(langInit);
            Close();
        }

        private void Apply()
        {
            var lang = comboLangs.SelectedItem as Lang;

            // The selection was already applied by comboLangs_SelectionChanged; this only decides
            // the result, so picking the starting language again, or nothing, gives false.
            if (lang != null)
                if (langInit != lang.code)
                {
                    ChangeLanguage(lang.code);

                    DialogResult = true;
                    return;
                }

            DialogResult = false;
        }

        private void ChangeLanguage(string code)
        {
            // A matching code skips the reload, so restoring an unchanged language or reselecting
            // the current one does no work.
            if (Quasaren.Globalizator.Save.LangPrefix != code)
            {
                Quasaren.Globalizator.Save.LangPrefix = code;
                ReloadTranslation();
            }
        }

        public bool EnableSetMode
        {
            get { return enableSetMode; }
            set
            {
                enableSetMode = value;
                if (value)
                    VisualStateManager.GoToElementState(mainGrid, "SetLang", false);
                else
                    VisualStateManager.GoToElementState(mainGrid, "ChangeLang", false);
            }
        }

        private bool IsServiceShortcut
        {
            get
            {
                // Only the left Ctrl and left Alt keys count.
                return Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftAlt);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(System.IO.Path.Combine(MainWindow.AppDir, "Lang"));
                // A missing Lang folder throws here, and the outer catch leaves the list empty.
                var files=dirInfo.GetFiles("*.nlang");

                comboLangs.Items.Clear();
                var currCode = Quasaren.Globalizator.Save.LangPrefix;

                foreach (var file in files)
                {
                    try
                    {
                        using (var stream = System.IO.File.OpenRead(file.FullName))
                        {
                            Int64 pos = 0;
                            // Only the last 100 bytes are read; a file shorter than that makes the
                            // backward seek throw, and the inner catch skips the file.
                            stream.Seek(0, System.IO.SeekOrigin.End);
                            pos = stream.Seek(-100, System.IO.SeekOrigin.Current);
                            byte[] bt = new byte[100];
                            stream.Read(bt, 0, bt.Length);
                            // When split on CRLF, a file ending in a line break yields an empty
                            // last element, so the third- and second-to-last elements are its last
                            // two text lines, holding the code and then the name.
                            var last = System.Text.Encoding.UTF8.GetString(bt).Split(new String[] { "\r\n" }, StringSplitOptions.None);
                            var string_code = last[last.Length - 3];
                                // Cutting at the last < and keeping what follows the first > takes
                                // the element text, so <x>en</x> becomes en.
                                string_code = string_code.Remove(string_code.LastIndexOf("<"));
                                string_code = string_code.Substring(string_code.IndexOf(">") + 1);

                            var string_name = last[last.Length - 2];
                                string_name = string_name.Remove(string_name.LastIndexOf("<"));
                                string_name = string_name.Substring(string_name.IndexOf(">") + 1);

                            var item = new Lang(string_name, string_code);
                            comboLangs.Items.Add(item);

                            // Selecting the current language fires SelectionChanged, which calls
                            // ChangeLanguage with the same code and so does not reload.
                            if (string_code == currCode)
                                comboLangs.SelectedValue = item;
                        }
                    }
                    catch (Exception)
                    { 
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                DialogResult = false;
                ChangeLanguage(langInit);
                Close();
            }
            else if (e.Key == Key.Q)
            {
                // Ctrl+Alt+Q, with the left modifiers held, cancels exactly like Escape.
                if (IsServiceShortcut)
                {
                    DialogResult = false;
                    ChangeLanguage(langInit);
                    Close();
                }
            }
        }

        private void comboLangs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var lang = comboLangs.SelectedItem as Lang;
            if (lang != null)
            {
                ChangeLanguage(lang.code);
            }
        }

        /// <summary>
        /// Combo entry for one language file; ToString returns the name, which is what the combo
        /// displays.
        /// </summary>
        private class Lang
        {
            public string name;
            public string code;

            public Lang(string name, string code)
            {
                this.name = name;
                this.code = code;
            }

            public override string ToString()
            {
                return name;
            }
        }
    }
}
