namespace Quasaren.ServerUI.Properties {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        internal static System.Drawing.Bitmap clock_white_ico {
            get {
                object obj = ResourceManager.GetObject("clock_white_ico", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap calendar_white_ico {
            get {
                object obj = ResourceManager.GetObject("calendar_white_ico", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap calsavex_black {
            get {
                object obj = ResourceManager.GetObject("calsavex_black", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalraRoBackground {
            get {
                object obj = ResourceManager.GetObject("TalraRoBackground", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quasaren.ServerUI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap AddDevice {
            get {
                object obj = ResourceManager.GetObject("AddDevice", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap alarmBtn_normal {
            get {
                object obj = ResourceManager.GetObject("alarmBtn_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap alarmBtn_on {
            get {
                object obj = ResourceManager.GetObject("alarmBtn_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap alarmBtn_over {
            get {
                object obj = ResourceManager.GetObject("alarmBtn_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap alarmBtn_unactive {
            get {
                object obj = ResourceManager.GetObject("alarmBtn_unactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string DockPanel {
            get {
                return ResourceManager.GetString("DockPanel", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap dodajDev_normal {
            get {
                object obj = ResourceManager.GetObject("dodajDev_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap dodajDev_on {
            get {
                object obj = ResourceManager.GetObject("dodajDev_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap dodajDev_over {
            get {
                object obj = ResourceManager.GetObject("dodajDev_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap dodajDev_unactive {
            get {
                object obj = ResourceManager.GetObject("dodajDev_unactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap harmonogram_normal {
            get {
                object obj = ResourceManager.GetObject("harmonogram_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap harmonogram_on {
            get {
                object obj = ResourceManager.GetObject("harmonogram_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap harmonogram_over {
            get {
                object obj = ResourceManager.GetObject("harmonogram_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap harmonogram_unactive {
            get {
                object obj = ResourceManager.GetObject("harmonogram_unactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap imgage {
            get {
                object obj = ResourceManager.GetObject("imgage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap locked {
            get {
                object obj = ResourceManager.GetObject("locked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap logi_normal {
            get {
                object obj = ResourceManager.GetObject("logi_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap logi_on {
            get {
                object obj = ResourceManager.GetObject("logi_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap logi_over {
            get {
                object obj = ResourceManager.GetObject("logi_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap logi_unactiv {
            get {
                object obj = ResourceManager.GetObject("logi_unactiv", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap LogowanieTop {
            get {
                object obj = ResourceManager.GetObject("LogowanieTop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap quasaren_logo_start {
            get {
                object obj = ResourceManager.GetObject("quasaren_logo_start", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap QUASAREN_start_img {
            get {
                object obj = ResourceManager.GetObject("QUASAREN_start_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap calsavex_logo_start {
            get {
                object obj = ResourceManager.GetObject("calsavex_logo_start", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap OFF_disabled {
            get {
                object obj = ResourceManager.GetObject("OFF_disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap OFF_enabled {
            get {
                object obj = ResourceManager.GetObject("OFF_enabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap OFF_over {
            get {
                object obj = ResourceManager.GetObject("OFF_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap OFF_selected {
            get {
                object obj = ResourceManager.GetObject("OFF_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ON_disabled {
            get {
                object obj = ResourceManager.GetObject("ON_disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ON_enabled {
            get {
                object obj = ResourceManager.GetObject("ON_enabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ON_over {
            get {
                object obj = ResourceManager.GetObject("ON_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ON_selected {
            get {
                object obj = ResourceManager.GetObject("ON_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap play {
            get {
                object obj = ResourceManager.GetObject("play", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap player_normal {
            get {
                object obj = ResourceManager.GetObject("player_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap player_on {
            get {
                object obj = ResourceManager.GetObject("player_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap player_over {
            get {
                object obj = ResourceManager.GetObject("player_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap player_unactive {
            get {
                object obj = ResourceManager.GetObject("player_unactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap podzialy_normal {
            get {
                object obj = ResourceManager.GetObject("podzialy_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap podzialy_normal2 {
            get {
                object obj = ResourceManager.GetObject("podzialy_normal2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap podzialy_on {
            get {
                object obj = ResourceManager.GetObject("podzialy_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap podzialy_on2 {
            get {
                object obj = ResourceManager.GetObject("podzialy_on2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap podzialy_over {
            get {
                object obj = ResourceManager.GetObject("podzialy_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap podzialy_over2 {
            get {
                object obj = ResourceManager.GetObject("podzialy_over2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap podzialy_unactive {
            get {
                object obj = ResourceManager.GetObject("podzialy_unactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap podzialy_unactive2 {
            get {
                object obj = ResourceManager.GetObject("podzialy_unactive2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ptz_normal {
            get {
                object obj = ResourceManager.GetObject("ptz_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ptz_on {
            get {
                object obj = ResourceManager.GetObject("ptz_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ptz_over {
            get {
                object obj = ResourceManager.GetObject("ptz_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ptz_unactive {
            get {
                object obj = ResourceManager.GetObject("ptz_unactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap RemoveDevice {
            get {
                object obj = ResourceManager.GetObject("RemoveDevice", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SearchDev {
            get {
                object obj = ResourceManager.GetObject("SearchDev", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap settings_normal {
            get {
                object obj = ResourceManager.GetObject("settings_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap settings_on {
            get {
                object obj = ResourceManager.GetObject("settings_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap settings_over {
            get {
                object obj = ResourceManager.GetObject("settings_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap settings_unactive {
            get {
                object obj = ResourceManager.GetObject("settings_unactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap stop {
            get {
                object obj = ResourceManager.GetObject("stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string String {
            get {
                return ResourceManager.GetString("String", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap szukajDev_normal {
            get {
                object obj = ResourceManager.GetObject("szukajDev_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap szukajDev_on {
            get {
                object obj = ResourceManager.GetObject("szukajDev_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap szukajDev_over {
            get {
                object obj = ResourceManager.GetObject("szukajDev_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap szukajDev_unactive {
            get {
                object obj = ResourceManager.GetObject("szukajDev_unactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap toolbar_bg_belka {
            get {
                object obj = ResourceManager.GetObject("toolbar_bg_belka", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap toolbar_dev_list {
            get {
                object obj = ResourceManager.GetObject("toolbar_dev_list", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap toolbar_dev_list1 {
            get {
                object obj = ResourceManager.GetObject("toolbar_dev_list1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap toolbar_harmonogram {
            get {
                object obj = ResourceManager.GetObject("toolbar_harmonogram", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap toolbar_harmonogram1 {
            get {
                object obj = ResourceManager.GetObject("toolbar_harmonogram1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap toolbar_logs {
            get {
                object obj = ResourceManager.GetObject("toolbar_logs", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap toolbar_logs1 {
            get {
                object obj = ResourceManager.GetObject("toolbar_logs1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap toolbar_player {
            get {
                object obj = ResourceManager.GetObject("toolbar_player", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap toolbar_pref {
            get {
                object obj = ResourceManager.GetObject("toolbar_pref", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap toolbar_ptz {
            get {
                object obj = ResourceManager.GetObject("toolbar_ptz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap toolbar_users {
            get {
                object obj = ResourceManager.GetObject("toolbar_users", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap toolbar_users1 {
            get {
                object obj = ResourceManager.GetObject("toolbar_users1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap toolbar_video {
            get {
                object obj = ResourceManager.GetObject("toolbar_video", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap tryby_3 {
            get {
                object obj = ResourceManager.GetObject("tryby_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap urzadzenia_normal {
            get {
                object obj = ResourceManager.GetObject("urzadzenia_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap urzadzenia_on {
            get {
                object obj = ResourceManager.GetObject("urzadzenia_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap urzadzenia_over {
            get {
                object obj = ResourceManager.GetObject("urzadzenia_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap urzadzenia_unactive {
            get {
                object obj = ResourceManager.GetObject("urzadzenia_unactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap users_normal {
            get {
                object obj = ResourceManager.GetObject("users_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap users_on {
            get {
                object obj = ResourceManager.GetObject("users_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap users_over {
            get {
                object obj = ResourceManager.GetObject("users_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap users_unactive {
            get {
                object obj = ResourceManager.GetObject("users_unactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap usunDev_normal {
            get {
                object obj = ResourceManager.GetObject("usunDev_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap usunDev_on {
            get {
                object obj = ResourceManager.GetObject("usunDev_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap usunDev_over {
            get {
                object obj = ResourceManager.GetObject("usunDev_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap usunDev_unactive {
            get {
                object obj = ResourceManager.GetObject("usunDev_unactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
