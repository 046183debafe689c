namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application
{
  /// <summary>
  /// Summary description for DisplayControl.
  /// </summary>
  public class DisplayControl:System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Defaults to true; derived panels switch it off to hide the main window's view controls.
    /// </summary>
    private bool m_ShowMainWindowViewControls = true;

    /// <summary>
    /// Constructor for DisplayControl. 
    /// </summary>
    public DisplayControl()
    {
    }
    
    /// <summary>
    /// Virtual method to get the identifer of the Display Control.
    /// </summary>
    /// <returns>The identifier of the Display Control.</returns>
    public virtual string GetIdentifier()
    {
      // The base panel has no identifier; derived panels override this.
      return "";
    }
		
    /// <summary>
    /// Virtual method to rebuild DisplayControl.
    /// </summary>
    public virtual void RebuildDisplay()
    {
    }

    /// <summary>
    /// Gets the show main window view controls.
    /// </summary>
    public bool ShowMainWindowViewControls
    {
      get
      {
        return m_ShowMainWindowViewControls;
      }
      set
      {
        m_ShowMainWindowViewControls = value;
      }
    }
  }
}
