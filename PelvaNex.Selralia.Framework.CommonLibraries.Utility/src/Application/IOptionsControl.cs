using System.Windows.Forms;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application
{
    /// <summary>
    /// Implemented by settings panels; CommitOptions saves the panel's current choices.
    /// </summary>
    public interface IOptionsControl
    {
        void CommitOptions();
    }
}
