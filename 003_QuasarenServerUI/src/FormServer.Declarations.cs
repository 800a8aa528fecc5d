/*
 * Declares part of the main server form: static fields for a Windows session-end message number, a
 * shutdown flag and a lock object, a WebBrowser subclass and two delegate types. The subclass's
 * overrides pass each navigating, navigated and document-completed event straight to the base
 * class, so it behaves like a plain WebBrowser. No member here has behaviour of its own; they are
 * shared state and types for the form's other parts.
 */
using System;
using System.Windows.Forms;

using Quasaren.Common;                                       // Root
using Quasaren.Common.Interfaces;                            // IInit etc

// *****************************************************************
namespace Quasaren.ServerUI
{
  public partial class FormServer : Form, IState
  {

    #region Defines

    #endregion Defines

    #region Variables, Properties and Instances

    /// <summary>
    /// 0x11 is the Windows WM_QUERYENDSESSION message number, which Windows sends to windows when
    /// the user session is ending.
    /// </summary>
    static int WM_QUERYENDSESSION = 0x11;
    static bool systemShutdown = false;

    private static Object lockForm = new Object();

    #endregion Variables, Properties and Instances

    #region Constructors and Destructors
    #endregion Constructors and Destructors

    #region Public Methods

    private class WebBrowserDvr : WebBrowser
    {
      #region Protected methods

      protected override void OnNavigated(WebBrowserNavigatedEventArgs e)
      {
        base.OnNavigated(e);
      }

      protected override void OnNavigating(WebBrowserNavigatingEventArgs e)
      {
        base.OnNavigating(e);
      }

      /// <summary>
      /// Raises the DocumentCompleted event.
      /// </summary>
      /// <param name="e">A WebBrowserDocumentCompletedEventArgs that contains the event data. </param>
      protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e)
      {
        base.OnDocumentCompleted(e);
      }

      #endregion Protected methods
    }

    /// <summary>
    /// Closes main form.
    /// </summary>
    public delegate void CloseFormDelegate();
    private delegate T DelegateCreateForm<T>();

    #endregion Public Methods

  }

}
