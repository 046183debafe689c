/*
 * Describes one menu strip entry together with the plugin event it fires: an ID, the parent menu
 * path split into names, the ToolStripMenuItem, the event name and a top-insertion flag. The
 * constructors that take a name build the menu item, use a generated ID as its Name, and wire
 * Click to menuStripItem_Click. That handler sends the event synchronously through PluginManager
 * and treats any result that is not a true bool as a failure. Construction errors are rethrown as
 * MenuStripException, while click errors go to ExceptionManager.RaiseAndRecover.
 */
using System;
using System.Windows.Forms;
using PluginManager = PelvaNex.Selralia.Framework.PluginManager;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application
{
	public struct MenuStripItemStruct
	{
		/// <summary>
		/// Wraps a menu item built elsewhere; this constructor sets no Name, Tag or Click handler
		/// on it.
		/// </summary>
		public MenuStripItemStruct(string menuItemID, string menuItemParentPath, ToolStripMenuItem menuItem, string menuItemPluginEvent)
		{
			try
			{
				//set field variables
				ID = menuItemID;
				// Split treats '-' and '>' each as a separator and drops empty pieces, so
				// "File->Recent" gives {"File", "Recent"}, and a hyphen inside a name such as
				// "Save-As" also splits it; a null path throws here and is wrapped below.
				ParentPath = menuItemParentPath.Split("->".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
				Item = menuItem;
				PluginEvent = menuItemPluginEvent;
				InsertAtTop = false;
			}
			catch(Exception ex)
			{
				throw new Exceptions.MenuStripException(Utility.Properties.Resource.CouldNotConstructMenuStrip, Utility.Properties.Resource.CouldNotConstructMenuStripDebug, ex);
			}
		}

		public MenuStripItemStruct(string menuItemName,
			string menuItemParentPath,
			string menuItemPluginEvent,
			System.Drawing.Image menuItemImage, 
			System.Drawing.Size menuItemSize,
			System.Windows.Forms.Keys menuItemShortcutKeys)
		{
			try
			{
				//set ID and PluginEvent
				ID = Cryptography.UniqueID.GenerateSHA256GUID();
				ParentPath = menuItemParentPath.Split("->".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
				Item = new System.Windows.Forms.ToolStripMenuItem();
				// Every field must be assigned before Click is wired, because the handler delegate
				// binds a boxed copy of this struct; later changes to PluginEvent on a struct copy
				// do not change what a click sends.
				PluginEvent = menuItemPluginEvent;
				InsertAtTop = false;

				//set up the menu gadget right here
				Item.Name = ID;
				Item.Text = menuItemName;
				// With an image, magenta pixels are drawn transparent; without one the item keeps
				// its default display style.
				if(menuItemImage != null)
				{
					Item.Image = menuItemImage;
					Item.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
					Item.ImageTransparentColor = System.Drawing.Color.Magenta;
				}
				// The parsed path array is also kept in Tag, so it can be read from the control
				// alone.
				Item.Tag = ParentPath;
				Item.ShortcutKeys = menuItemShortcutKeys;
				Item.Size = menuItemSize;
		
				//now wire up the click event handler;
				Item.Click += new EventHandler(menuStripItem_Click);
			}
			catch(Exception ex)
			{
				throw new Exceptions.MenuStripException(Utility.Properties.Resource.CouldNotConstructMenuStrip, Utility.Properties.Resource.CouldNotConstructMenuStripDebug, ex);
			}
		}

		/// <summary>
		/// Same as the previous constructor, except the caller chooses InsertAtTop.
		/// </summary>
		public MenuStripItemStruct(string menuItemName,
			string menuItemParentPath,
			string menuItemPluginEvent,
			System.Drawing.Image menuItemImage, 
			System.Drawing.Size menuItemSize,
			System.Windows.Forms.Keys menuItemShortcutKeys,
			bool insertAtTop)
		{
			try
			{
				//set ID and PluginEvent
				ID = Cryptography.UniqueID.GenerateSHA256GUID();
				ParentPath = menuItemParentPath.Split("->".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
				Item = new System.Windows.Forms.ToolStripMenuItem();
				PluginEvent = menuItemPluginEvent;
				InsertAtTop = insertAtTop;

				//set up the menu gadget right here
				Item.Name = ID;
				Item.Text = menuItemName;
				if(menuItemImage != null)
				{
					Item.Image = menuItemImage;
					Item.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
					Item.ImageTransparentColor = System.Drawing.Color.Magenta;
				}
				Item.Tag = ParentPath;
				Item.ShortcutKeys = menuItemShortcutKeys;
				Item.Size = menuItemSize;
		
				//now wire up the click event handler;
				Item.Click += new EventHandler(menuStripItem_Click);
			}
			catch(Exception ex)
			{
				throw new Exceptions.MenuStripException(Utility.Properties.Resource.CouldNotConstructMenuStrip, Utility.Properties.Resource.CouldNotConstructMenuStripDebug, ex);
			}
		}

		public string ID;
		public string[] ParentPath;
		public ToolStripMenuItem Item;
		public string PluginEvent;
		public bool InsertAtTop;

		public void menuStripItem_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// The clicked item is passed to the plugins as the event argument.
				Plugins.PluginEventResult[] result = PluginManager.SendSynchronousEvent(new Plugins.PluginEvent(PluginEvent, new Plugins.PluginEventArgument(sender)));

				// An empty result array counts as success.
				for(int i = 0; i < result.Length; ++i)
				{
					// Each result must be a bool holding true; the first that is not throws, and
					// the catch below reports it.
					if(result[i].ResultType != typeof(bool) || ((bool)result[i].Result) == false)
					{
						//then the plug-in didn't execute the command properly or something 
						//really wrong is happening, so we raise an exception
						throw new Exceptions.MenuStripException(Utility.Properties.Resource.CouldNotExecuteMenuCommand, Utility.Properties.Resource.CouldNotExecuteMenuCommandDebug);
					}
				}
			}
			catch(Exception ex)
			{
				// Reported and recovered rather than rethrown, so the failure does not escape the
				// click event.
				ExceptionManager.RaiseAndRecover(new Exceptions.MenuStripException(Utility.Properties.Resource.CouldNotExecuteMenuCommand, Utility.Properties.Resource.CouldNotExecuteMenuCommandDebug, ex));
			}
		}
	}
}
