/*
 * Describes one toolbar item with the plugin event it fires and three placement flags: insert at
 * the left, and add a separator before or after it. The constructor that takes a name creates an
 * image-only ToolStripButton, uses a generated ID as its Name and wires Click to send the event
 * synchronously. Unlike menu items, the click ignores the results and catches nothing. The other
 * constructor stores a caller-built item and wires no handler.
 */
using System;
using System.Windows.Forms;
using PluginManager = PelvaNex.Selralia.Framework.PluginManager;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application
{
	public struct ToolStripItemStruct
	{
      public ToolStripItemStruct(string buttonID, 
         ToolStripItem toolButton, 
         string buttonPluginEvent,
         bool insertAtLeft,
         bool insertSplitterBefore,
         bool insertSplitterAfter)
		{
         ID = buttonID;
         Button = toolButton;
         PluginEvent = buttonPluginEvent;

         InsertAtLeft = insertAtLeft;
         InsertSplitterBefore = insertSplitterBefore;
         InsertSplitterAfter = insertSplitterAfter;
		}

      public ToolStripItemStruct(string toolStripButtonName,
         string toolStripButtonPluginEvent,
         System.Drawing.Image toolStripImage,
         System.Drawing.Size toolStripButtonSize,
         bool insertAtLeft,
         bool insertSplitterBefore,
         bool insertSplitterAfter)
		{
         ID = Cryptography.UniqueID.GenerateSHA256GUID();
         Button = new System.Windows.Forms.ToolStripButton();
         PluginEvent = toolStripButtonPluginEvent;
      
         // The placement flags are only stored; nothing in this struct reads them.
         InsertAtLeft = insertAtLeft;
         InsertSplitterBefore = insertSplitterBefore;
         InsertSplitterAfter = insertSplitterAfter;

         //set up the menu gadget right here
         Button.Name = ID;
         Button.Text = toolStripButtonName;
         Button.Image = toolStripImage;
         // Only the image is drawn, so toolStripImage should be supplied; the name is still kept
         // in Text.
         Button.DisplayStyle = ToolStripItemDisplayStyle.Image;
         Button.ImageTransparentColor = System.Drawing.Color.Magenta;
         Button.Size = toolStripButtonSize;

         //now wire up the click event handler;
         Button.Click += new EventHandler(toolStripItemStructButton_Click);
		}
		
      public void toolStripItemStructButton_Click(System.Object sender, System.EventArgs e)
      {
         // The event is sent with no argument, and any results or failures are left to
         // PluginManager and the caller.
         PluginManager.SendSynchronousEvent(new Plugins.PluginEvent(PluginEvent));
      }

      public string ID;
      public ToolStripItem Button;
      public string PluginEvent;

      public bool InsertAtLeft;
      public bool InsertSplitterBefore;
      public bool InsertSplitterAfter;
	}
}
