using System.Reflection;
using System.Text.RegularExpressions;
using Quasaren.Common.Static;

namespace Quasaren.Globalizator
{
    /// <summary>
    /// Translation of the texts the programs show. Run loads Lang/&lt;Save.LangPrefix&gt;.nlang from
    /// the program folder: one "&lt;key&gt;text&lt;/key&gt;" line per text, where the key is a text_*
    /// field name or "Form.Control" for a control; "code" and "name" lines name the language.
    /// English is built in, so with no language file the texts stay as written.
    /// </summary>
    public static class Globalizator
    {
        private static readonly Regex LineRegex = new Regex(@"^<([^>]+)>(.*)</\1>$");
        private static readonly object sync = new object();
        private static Dictionary<string, string> texts = new Dictionary<string, string>();
        private static readonly Dictionary<FieldInfo, string> originals = new Dictionary<FieldInfo, string>();
        private static readonly SortedDictionary<string, string> missing = new SortedDictionary<string, string>();

        /// <summary>Name of the loaded language.</summary>
        public static string CurrentLang { get; private set; } = "English";

        public static string LangDirectory => Path.Combine(Paths.AppDirectory, "Lang");

        /// <summary>
        /// Loads the language of Save.LangPrefix. False when its file is missing or unreadable
        /// (English then stays in use); English needs no file.
        /// </summary>
        public static bool Run()
        {
            string prefix = Save.LangPrefix;
            string file = Path.Combine(LangDirectory, prefix + ".nlang");
            var loaded = new Dictionary<string, string>();
            bool ok = true;
            string name = prefix == "en" ? "English" : prefix;
            try
            {
                if (File.Exists(file))
                {
                    foreach (string line in File.ReadAllLines(file))
                    {
                        Match m = LineRegex.Match(line.Trim());
                        if (m.Success)
                            loaded[m.Groups[1].Value] = m.Groups[2].Value.Replace("\\n", Environment.NewLine);
                    }
                    if (loaded.TryGetValue("name", out string n))
                        name = n;
                }
                else
                    ok = prefix == "en";
            }
            catch (Exception)
            {
                loaded.Clear();
                ok = false;
            }
            lock (sync)
            {
                texts = loaded;
                missing.Clear();
            }
            CurrentLang = name;
            return ok;
        }

        /// <summary>
        /// Sets the text_* string fields of the object (or, for a Type, its static fields) to the
        /// loaded language; a text the language lacks keeps its English original.
        /// </summary>
        public static void TranslateStrings(object target, string prefix = "")
        {
            if (target == null)
                return;
            Type type = target as Type ?? target.GetType();
            object instance = target is Type ? null : target;
            BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | (instance == null ? BindingFlags.Static : BindingFlags.Instance);
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(flags | BindingFlags.DeclaredOnly))
                {
                    if (field.FieldType != typeof(string) || !field.Name.StartsWith("text_") || field.IsInitOnly || field.IsLiteral)
                        continue;
                    string key = string.IsNullOrEmpty(prefix) ? field.Name : prefix + "." + field.Name;
                    string original;
                    lock (sync)
                    {
                        if (instance != null)
                            original = (string)field.GetValue(instance);
                        else if (!originals.TryGetValue(field, out original))
                            originals[field] = original = (string)field.GetValue(null);
                    }
                    field.SetValue(instance, Translate(key, original));
                }
            }
        }

        /// <summary>The text of the key in the loaded language, or the original when it has none.</summary>
        public static string Translate(string key, string original)
        {
            lock (sync)
            {
                if (texts.TryGetValue(key, out string text))
                    return text;
                if (original != null)
                    missing[key] = original;
                return original;
            }
        }

#if NETFRAMEWORK
        /// <summary>
        /// Sets the Text of the control and of every control in it that the language names as
        /// "TopLevelName.ControlName".
        /// </summary>
        public static void TranslateControls(System.Windows.Forms.Control control)
        {
            if (control == null)
                return;
            System.Windows.Forms.Control top = control.TopLevelControl ?? control;
            TranslateControl(top.Name, control);
        }

        private static void TranslateControl(string owner, System.Windows.Forms.Control control)
        {
            if (!string.IsNullOrEmpty(control.Name) && !string.IsNullOrEmpty(control.Text))
                control.Text = Translate(owner + "." + control.Name, control.Text);
            foreach (System.Windows.Forms.Control child in control.Controls)
                TranslateControl(owner, child);
        }
#endif

        /// <summary>
        /// Ends the translation run: the texts asked for but missing from the language are written
        /// to Lang_&lt;prefix&gt;_missing.nlang in the log folder, for the translators.
        /// </summary>
        public static void Stop()
        {
            string[] lines;
            lock (sync)
                lines = missing.Select(p => "<" + p.Key + ">" + p.Value.Replace(Environment.NewLine, "\\n") + "</" + p.Key + ">").ToArray();
            if (lines.Length > 0)
                File.WriteAllLines(Paths.GetLogPath("Lang_" + Save.LangPrefix + "_missing.nlang"), lines);
        }
    }
}
