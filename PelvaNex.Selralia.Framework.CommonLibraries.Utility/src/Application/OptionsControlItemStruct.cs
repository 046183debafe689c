/*
 * Pairs an options control with a display name and an ID; the two-argument constructor generates
 * the ID with Cryptography.UniqueID.GenerateSHA256GUID, while the three-argument one takes it from
 * the caller.
 */
using System.Windows.Forms;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application
{
	public struct OptionsControlItemStruct
	{
      public OptionsControlItemStruct(string optionsControlID, string optionsControlName, IOptionsControl optionsControl)
      {
         ID = optionsControlID;
         Name = optionsControlName;
         Item = optionsControl;
      }

      public OptionsControlItemStruct(string optionsControlName, IOptionsControl optionsControl)
      {
         //set the ID to a GUID
         ID = Cryptography.UniqueID.GenerateSHA256GUID();
         Name = optionsControlName;
         Item = optionsControl;
      }

      public string ID;
      public string Name;
      public IOptionsControl Item;
   }
}
