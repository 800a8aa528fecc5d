using WeifenLuo.WinFormsUI.Docking;

namespace Quasaren.Common.Interfaces
{
    /// <summary>
    /// The playback navigator: its window and the time the playback starts at.
    /// </summary>
    public interface IPlayerNavigator
    {
        void ShowForm(DockPanel dockPanel);

        void CloseForm();

        /// <summary>Places every played camera at the time; with play it then plays forward.</summary>
        void SetPlaybackStartStamp(DateTime stamp, bool play);
    }
}
