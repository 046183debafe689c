using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Framework.Exceptions;
using PelvaNex.Selralia.Framework.Plugins;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;

using PelvaNex.Selralia.Workshop.GUI.Exceptions;
using PelvaNex.Selralia.Workshop.GUI.Properties;

using PelvaNex.Selralia.PK_.Unsafe;

namespace PelvaNex.Selralia.Workshop.GUI
{
	/// <summary>
	/// This class will wrap the different workshop GUI functionality.
	/// </summary>
	public class PluginRegistration:IFrameworkPlugin
	{
		/// <summary>
		/// This stays null until CreateMainGUI builds the form. Only CreateNewWindow checks it, so
		/// every other handler that runs before then throws, and its own catch block reports the
		/// failure.
		/// </summary>
		private MainGUI m_MainGUI=null;
		/// <summary>
		/// This list is filled by CommandLineArgument and read in arrival order by
		/// ExecuteCommandLineArguments. It is never cleared, so executing the arguments a second
		/// time would repeat them.
		/// </summary>
		private List<CommandLineArgumentStruct> m_CommandLineArguments=new List<CommandLineArgumentStruct>();

		/// <summary>
		/// Default constructor.
		/// </summary>
		public PluginRegistration()
		{
		}

		/// <summary>
		/// This method will register the plugins that are provided by the GUI components.
		/// </summary>
		public void RegisterPlugin()
		{
			// If any registration throws, the ones after it are skipped. The handlers registered
			// before the failure stay registered.
			try
			{
				//Register the plugins that are provided by the workshop GUI component.
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(CreateMainGUI),
					new PluginEvent(StandardPluginEvents.ApplicationStartup));

				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(CreateNewWindow),
					new PluginEvent(StandardPluginEvents.CreateNewSelraliaWindow));

				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(CommandLineArgument),
					new PluginEvent(StandardPluginEvents.ApplicationCommandLineArgumentProcessing));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(ExecuteCommandLineArguments),
					new PluginEvent("ExecuteCommandLineArguments"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(AddControlToGUISideBar),
					new PluginEvent("AddControlToGUISideBar"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(RemoveControlFromGUISideBar),
					new PluginEvent("RemoveControlFromGUISideBar"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(GetOpenFileExtensions),
					new PluginEvent("GetOpenFileExtensions"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(GetSaveFileExtensions),
					new PluginEvent("GetSaveFileExtensions"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(OpenFile),
					new PluginEvent("OpenFile"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(SaveFile),
					new PluginEvent("SaveFile"));
				// Three handlers are registered on the same options event. Each one adds its own
				// page, so the order of registration may decide the order of the pages.
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(DisplayOptions),
					new PluginEvent(StandardPluginEvents.ShowOptionsDialog));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(RenderingFacetingOptions),
					new PluginEvent(StandardPluginEvents.ShowOptionsDialog));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(ColourOptions),
					new PluginEvent(StandardPluginEvents.ShowOptionsDialog));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(MainOptions),
					new PluginEvent(StandardPluginEvents.ShowOptionsDialog));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(GetActiveParts),
					new PluginEvent("GetActiveParts"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(GetOpenParts),
					new PluginEvent("GetOpenParts"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(GetActiveWindowID),
					new PluginEvent("GetActiveWindowID"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(GetPartsFromDisplay),
					new PluginEvent("GetPartsFromDisplay"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(UpdatePartsInDisplay),
					new PluginEvent("UpdatePartsInDisplay"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(CheckMenuItem),
					new PluginEvent("CheckMenuItem"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(GetFilenameFromTag),
					new PluginEvent("GetFilenameFromTag"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(RedrawView),
					new PluginEvent("RedrawView"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(SelectEntity),
					new PluginEvent(StandardPluginEvents.SelectEntity));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(SelectEntities),
					new PluginEvent(StandardPluginEvents.SelectEntities));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(SelectEntitiesWithNoSelectionCheck),
					new PluginEvent("SelectEntitiesWithNoSelectionCheck"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(MakeIndicatorPoints),
					new PluginEvent("MakeIndicatorPoints"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(ClearIndicatorPoints),
					new PluginEvent("ClearIndicatorPoints"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(SetApplicationCursor),
					new PluginEvent("SetApplicationCursor"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(SetStatusBarText),
					new PluginEvent("SetStatusBarText"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(UnselectEntity),
					new PluginEvent(StandardPluginEvents.UnselectEntity));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(UnselectEntities),
					new PluginEvent(StandardPluginEvents.UnselectEntities));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(UnselectEntityFromAllWindows),
					new PluginEvent("UnselectEntityFromAllWindows"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(UnselectEntitiesFromAllWindows),
					new PluginEvent("UnselectEntitiesFromAllWindows"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(ClearAllPickedEntities),
					new PluginEvent("ClearAllPickedEntities"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(ZoomToEntity),
					new PluginEvent("ZoomToEntity"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(GetActiveDisplayControl),
					new PluginEvent("GetActiveDisplayControl"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(SetActiveDisplayControl),
					new PluginEvent("SetActiveDisplayControl"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(AddPartToActiveDisplay),
					new PluginEvent("AddPartToActiveDisplay"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(GetOpenPartsAndTheirWindows),
					new PluginEvent("GetOpenPartsAndTheirWindows"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(SetGUIChildWindowActive),
					new PluginEvent("SetGUIChildWindowActive"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(CombineAllWindows),
					new PluginEvent("CombineAllWindows"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(CloseWindow),
					new PluginEvent("CloseWindow"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(GetOpenPartsAndTheirWindowIDs),
					new PluginEvent("GetOpenPartsAndTheirWindowIDs"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(GetWindowIDsOfPart),
					new PluginEvent("GetWindowIDsOfPart"));
				PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(UpdateAllWindowsOnPart),
					new PluginEvent("UpdateAllWindowsOnPart"));
			}
			catch(Exception exception)
			{
				//We failed to register the plugins.
				ExceptionManager.Raise(new RegisterPluginException(
					Resources.CouldNotRegisterWorkshopGUIPlugin,
					Resources.CouldNotRegisterWorkshopGUIPluginDebug,exception));
			}
		}

		/// <summary>
		/// This method will add a user defined control to the Selralia Workshop side bar.
		/// </summary>
		/// <param name="arg">The control and the title to appear on the side bar.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult AddControlToGUISideBar(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				Control control=null;
				string title="";

				if(arg.HasValue&&arg.Value.ArgumentType==typeof(Pair<Control,string>))
				{
					Pair<Control,string> controlSettings=(Pair<Control,string>)arg.Value.Argument;

					control=controlSettings.First;
					title=controlSettings.Second;
				}

				if(control!=null)
					m_MainGUI.AddControlToSideBar(control,title);

				result.Result=true;
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new MainGUIException(
					Resources.CouldNotAddControlToSidebar,
					Resources.CouldNotAddControlToSidebarPluginDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will add a part to the currently active display window.  This method will not do any checks to
		/// make sure that the passed in part is valid.
		/// </summary>
		/// <param name="arg">The part to add.</param>
		/// <returns>Whether the part can be added to an active window.  True is returned if we were able to add the part
		/// to an active window.  False is returned if we could not add the part to an active window.</returns>
		public PluginEventResult AddPartToActiveDisplay(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				DisplayWindow currentView=m_MainGUI.GetCurrentView();
				PART_t passedInPart=(PART_t)ENTITY_t.@null;

				//Get the part that was passed in to this plugin.
				if(arg.HasValue&&arg.Value.ArgumentType==typeof(PART_t))
					passedInPart=((PART_t)arg.Value.Argument);

				if(passedInPart!=ENTITY_t.@null&&currentView!=null)
				{
					currentView.AddPart(passedInPart);
					currentView.Redraw();

					result.Result=true;
				}
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new DisplayWindowException(
					Resources.CouldNotAddPartToActiveWindow,
					Resources.CouldNotAddPartToActiveWindowDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will put a check on the specified menu item.
		/// </summary>
		/// <param name="arg">A pair item that will contain the hierarchy of the menu item and it's enabled status</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult CheckMenuItem(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				if(arg.HasValue&&arg.Value.ArgumentType==typeof(Pair<string,bool>))
				{
					Pair<string,bool> item=(Pair<string,bool>)arg.Value.Argument;
					// Paths arrive as "File->Open" style strings. Each "->" is swapped for a
					// single character so that Split can cut on one char. For example,
					// "File->Recent->Clear" becomes {"File","Recent","Clear"}.
					item.First=item.First.Replace("->","¬");

					// A menu name that itself contains the replacement character would also be
					// split at that point.
					string[] param=item.First.Split("¬".ToCharArray());

					m_MainGUI.CheckMenuItem(param,item.Second);
					result.Result=true;
				}
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new MenuItemException(
					Resources.CouldNotCheckMenuItem,
					Resources.CouldNotCheckMenuItemDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will clear all picked entities.
		/// </summary>
		/// <param name="arg">No argument is expected for this event.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult ClearAllPickedEntities(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				DisplayWindow currentView=m_MainGUI.GetCurrentView();

				if(currentView!=null)
				{
					// PickedEntities and PickedEntitiesTransforms are parallel lists kept index
					// for index. They must always be cleared, added to and removed from together.
					currentView.PickedEntities.Clear();
					currentView.PickedEntitiesTransforms.Clear();
					currentView.ClearIndicatorPoints();
					currentView.ClearHighlightedEntities();

					// Listeners are told to drop their selections synchronously, before the view
					// redraws, so they do not act on entities that are no longer picked.
					PluginManager.SendSynchronousEvent(new PluginEvent("ClearSelectedEntities"));

					currentView.UpdatePickedEntities();
					currentView.UpdateHighlightedEntities();
					currentView.RebuildDisplay();
				}

				result.Result=true;
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new SelectionException(
					Resources.CouldNotClearPickedEntitiesList,
					Resources.CouldNotClearPickedEntitiesListPluginDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will close the specified window.
		/// </summary>
		/// <param name="arg">The window to close.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult CloseWindow(PluginEventArgument? arg)
		{
			// The result carries null and no bool, so callers cannot tell whether the window was
			// found or closed.
			PluginEventResult result=new PluginEventResult(null);

			try
			{
				DisplayWindow window=null;

				if(arg.HasValue&&arg.Value.ArgumentType==typeof(string))
				{
					// The whole list is scanned without stopping, so if two windows share an ID,
					// the last one matching is the one used. The cast assumes every MDI child is a
					// DisplayWindow.
					for(int i=0;i<m_MainGUI.MdiChildren.Length;i++)
					{
						DisplayWindow temp=(DisplayWindow)m_MainGUI.MdiChildren[i];

						if(temp.DisplayID==((string)arg.Value.Argument))
							window=temp;
					}
				}

				if(window!=null)
					window.Close();
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new DisplayWindowException(
					Resources.CouldNotCloseWindow,
					Resources.CouldNotCloseWindowDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will cascade all the child windows.
		/// </summary>
		/// <param name="arg">There is not argument for this method.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult CombineAllWindows(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				m_MainGUI.CombineAllWindows();
				result.Result=true;
			}
			catch(Exception exception)
			{
				// Unlike its neighbours, this failure is raised with Raise, not RaiseAndRecover.
				ExceptionManager.Raise(new MainGUIException(
					Resources.CouldNotCombineWindowsPlugin,
					Resources.CouldNotCombineWindowsPluginDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will register a command line argument.  When the plugin manager has finished
		/// registering plugins it will send an event to this plugin that will run a call back method
		/// to handle the command line arguments.
		/// </summary>
		/// <param name="arg">A command line argument.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult CommandLineArgument(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				// Arguments of any other type are silently ignored, yet the event is still
				// reported as handled.
				if(arg.HasValue&&arg.Value.ArgumentType==typeof(CommandLineArgumentStruct))
				{
					CommandLineArgumentStruct argument=(CommandLineArgumentStruct)arg.Value.Argument;
					m_CommandLineArguments.Add(argument);
				}

				result.Result=true;
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new MainGUIException(
					Resources.CouldNotRegisterCommandLineArguments,
					Resources.CouldNotRegisterCommandLineArgumentsDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will add an options control into the options dialog.
		/// </summary>
		/// <param name="arg">No arguments are expected for this method.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult ColourOptions(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				OptionsControlItemStruct options=new OptionsControlItemStruct(
					"Colours",new ColourOptionsCtrl());

				ItemManager<OptionsControlItemStruct>.AddItem(options);
				result.Result=true;
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new CreateOptionsException(
					Resources.CouldNotCreateColourOptionsControl,
					Resources.CouldNotCreateColourOptionsControlPluginDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will create and start the main GUI.
		/// </summary>
		/// <param name="arg">No arguments are expected for this method.</param>
		/// <returns>Whether this event was handled.</returns>
		public unsafe PluginEventResult CreateMainGUI(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				//Start the Selralia thread chain.
				const THREAD.chain_type_t chainStartFlags=(THREAD.chain_type_t)24921;
				// The chain must be started before the main form is built. An already active chain
				// is accepted as success, so a second start attempt does not stop the GUI from
				// opening.
				THREAD.chain_start_o_t startOptions=new THREAD.chain_start_o_t(true);
				ERROR.code_t code=THREAD.chain_start(chainStartFlags,&startOptions);

				//Check if the thread chain started successfully.
				if(code==ERROR.code_t.OK||code==ERROR.code_t.THREAD_chain_active)
				{
					m_MainGUI=new MainGUI();

					//Start the main GUI form.
					Application.Run(m_MainGUI);

					//Return the result.
					result.Result=true;

					//Return straight away.
					return(result);
				}
				else
				{
					//We failed to start the thread chain.
					throw new MainGUIException(Resources.CouldNotStartTheSelraliaThreadChain,
						Resources.CouldNotStartTheSelraliaThreadChainDebug);
				}
			}
			catch(Exception exception)
			{
				// This uses Raise rather than RaiseAndRecover, unlike most handlers, so a failure
				// to create the main GUI is not treated as recoverable.
				ExceptionManager.Raise(new MainGUIException(
					Resources.CouldNotCreateWorkshopGUI,
					Resources.CouldNotCreateWorkshopGUIPluginDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will create a new DisplayWindow and put it in a Selralia Workshop MDI child window.
		/// </summary>
		/// <param name="arg">
		/// A triple containing two arrays that will define the parts and entities to show within the new display window.
		/// Either of these fields can be null.  Both fields can be null, and in that case a empty window will be created.
		/// If there are two items within the arrays, the first one must always be the part and the second must always be the
		/// entity to add into the display window.
		/// </param>
		/// <returns>Whether the event was successfully handled.</returns>
		public PluginEventResult CreateNewWindow(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				//Get the parameters.
				if(arg.HasValue&&arg.Value.ArgumentType==typeof(Triple<PART_t[],ENTITY_t[],string>))
				{
					Triple<PART_t[],ENTITY_t[],string> param=(Triple<PART_t[],ENTITY_t[],string>)arg.Value.Argument;

					//If we have a valid main GUI form.
					if(m_MainGUI!=null)
					{
						//Create a new child window.
						m_MainGUI.CreateNewWindow(param.First,param.Second,param.Third);
						result.Result=true;
					}
				}
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new CreateNewWindowException(
					Resources.CouldNotCreateNewWindow,
					Resources.CouldNotCreateNewWindowPluginDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will execute the command line arguments that were registered earlier by the
		/// this.CommandLineArgument() method.
		/// </summary>
		/// <param name="arg">No argument is expected in this method.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult ExecuteCommandLineArguments(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				//Go through each of the command line arguments.
				for(int i=0;i<m_CommandLineArguments.Count;i++)
				{
					//We found a file argument.
					if(m_CommandLineArguments[i].ArgumentName.ToLower()=="file"||m_CommandLineArguments[i].ArgumentName.ToLower()=="")
					{
						//Get the file that was specified, open the file and render it on the screen.
						string file=m_CommandLineArguments[i].ArgumentValue;
						bool openedFile=false;

						// This is broadcast to every OpenFile handler. The file counts as opened
						// if any handler returns true.
						PluginEventResult[] results=PluginManager.SendSynchronousEvent(new PluginEvent("OpenFile",new PluginEventArgument(file,typeof(string))));

						for(int n=0;n<results.Length;n++)
						{
							if(results[n].ResultType==typeof(bool)&&(bool)results[n].Result==true)
								openedFile=true;
						}

						if(!openedFile)
						{
							//Show the user that we were unable to open the specified file.
							ExceptionDialog exceptionDialog=new ExceptionDialog(Resources.CouldNotOpenTheSpecifiedFile,
								Resources.CouldNotOpenTheSpecifiedFilePluginDebug+" "+file);

							exceptionDialog.ShowDialog();
						}

						// When there are several file arguments, only the outcome of the last one
						// is reported.
						result.Result=openedFile;
					}
					else if(m_CommandLineArguments[i].ArgumentName.ToLower()=="exit")//We found an exit argument.
					{
						//Send an event to the plugin manager to close all plugins and exit the application.
						PluginManager.SendSynchronousEvent(new PluginEvent("ExitApplication"));
					}
				}
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new DisplayWindowException(
					Resources.CouldNotProcessCommandLineArguments,
					Resources.CouldNotProcessCommandLineArgumentsDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will return the current GUI active display control.
		/// </summary>
		/// <param name="arg">No argument is expected for this event.</param>
		/// <returns>The current active display control.</returns>
		public PluginEventResult GetActiveDisplayControl(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(null);

			try
			{
				DisplayWindow window=m_MainGUI.GetCurrentView();

				if(window!=null)
					result=new PluginEventResult(window.GetActiveDisplayControl());
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new DisplayWindowException(
					Resources.CouldNotGetActiveDisplayControlPlugin,
					Resources.CouldNotGetActiveDisplayControlPluginDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will return the parts in the currently active window.
		/// </summary>
		/// <param name="arg">No arguments are expected for this method.</param>
		/// <returns>The active window's parts.</returns>
		public PluginEventResult GetActiveParts(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(null);

			try
			{
				DisplayWindow window=m_MainGUI.GetCurrentView();

				if(window!=null)
				{
					PART_t[] parts=window.Parts;

					result=new PluginEventResult(parts);
				}
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new DisplayWindowException(
					Resources.CouldNotGetActiveParts,
					Resources.CouldNotGetActivePartsDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will return the currently active window's ID.
		/// </summary>
		/// <param name="arg">No arguments are expected for this method.</param>
		/// <returns>The active window's ID.</returns>
		public PluginEventResult GetActiveWindowID(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(null);

			try
			{
				DisplayWindow window=m_MainGUI.GetCurrentView();

				if(window!=null)
					result=new PluginEventResult(window.DisplayID);
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new DisplayWindowException(
					Resources.CouldNotGetActiveWindowID,
					Resources.CouldNotGetActiveWindowIDDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method returns the filename of a part within a GUI window.
		/// </summary>
		/// <param name="arg">The ID of the entity to get the filename of.</param>
		/// <returns>The filename of the entity.  If not found an empty string is returned.</returns>
		public PluginEventResult GetFilenameFromTag(PluginEventArgument? arg)
		{
			// The result starts as the empty string, so a missing or unsupported argument gives ""
			// and never null.
			PluginEventResult result=new PluginEventResult("",typeof(string));

			try
			{
				if(arg.HasValue)
				{
					if(arg.Value.ArgumentType==typeof(int)
						||arg.Value.ArgumentType==typeof(ENTITY_t)
						||arg.Value.ArgumentType==typeof(BODY_t)
						||arg.Value.ArgumentType==typeof(ASSEMBLY_t))
					{
						ENTITY_t tag=ENTITY_t.@null;

						// A raw int is wrapped as a tag. Body and assembly tags are cast down to
						// the base entity type so that one lookup handles them all.
						if(arg.Value.ArgumentType==typeof(int))
							tag=new ENTITY_t((int)arg.Value.Argument);
						else if(arg.Value.ArgumentType==typeof(ENTITY_t))
							tag=(ENTITY_t)arg.Value.Argument;
						else if(arg.Value.ArgumentType==typeof(BODY_t))
							tag=(ENTITY_t)((BODY_t)arg.Value.Argument);
						else if(arg.Value.ArgumentType==typeof(ASSEMBLY_t))
							tag=(ENTITY_t)((ASSEMBLY_t)arg.Value.Argument);

						string filename=m_MainGUI.GetFilenameFromTag(tag);
						result.Result=filename;
					}
				}
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new DisplayWindowException(
					Resources.CouldNotGetFilenameFromTag,
					Resources.CouldNotGetFilenameFromTagPluginDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will return the possible file types to open in Workshop.
		/// </summary>
		/// <param name="arg">No arguments are expected in this field.</param>
		/// <returns>The open file extensions.</returns>
		public PluginEventResult GetOpenFileExtensions(PluginEventArgument? arg)
		{
			// The filter string for a file dialog uses the pattern "description|patterns". The
			// extensions here must match the ones OpenFile accepts.
			string result="Selralia File (*.xmt_bin;*.xmt_txt;*.x_b;*.x_t)|*.xmt_bin;*.xmt_txt;*.x_b;*.x_t";

			return(new PluginEventResult(result,typeof(string)));
		}

		/// <summary>
		/// This method will return all open parts in all the display windows.
		/// </summary>
		/// <param name="arg">No arguments are expected for this method.</param>
		/// <returns>The open parts.</returns>
		public PluginEventResult GetOpenParts(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(null);

			try
			{
				List<DisplayWindow> windows=new List<DisplayWindow>();

				for(int i=0;i<m_MainGUI.MdiChildren.Length;i++)
					windows.Add((DisplayWindow)m_MainGUI.MdiChildren[i]);

				// When there are no windows, null is returned rather than an empty array. A part
				// shown in two windows is listed twice.
				if(windows.Count>0)
				{
					List<PART_t> parts=new List<PART_t>();

					for(int i=0;i<windows.Count;i++)
					{
						for(int n=0;n<windows[i].Parts.Length;n++)
							parts.Add(windows[i].Parts[n]);
					}

					result=new PluginEventResult(parts.ToArray());
				}
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new DisplayWindowException(
					Resources.CouldNotGetOpenParts,
					Resources.CouldNotGetOpenPartsDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will return all open parts and their window IDs in all the display windows.
		/// </summary>
		/// <param name="arg">No arguments are expected for this method.</param>
		/// <returns>A pair containing the open part and their window IDs.</returns>
		public PluginEventResult GetOpenPartsAndTheirWindowIDs(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(null);

			try
			{
				List<DisplayWindow> windows=new List<DisplayWindow>();

				for(int i=0;i<m_MainGUI.MdiChildren.Length;i++)
					windows.Add((DisplayWindow)m_MainGUI.MdiChildren[i]);

				// The two arrays are parallel: windowIDs[k] holds the display ID of the window
				// that shows parts[k].
				if(windows.Count>0)
				{
					List<PART_t> parts=new List<PART_t>();
					List<string> windowIDs=new List<string>();

					for(int i=0;i<windows.Count;i++)
					{
						for(int n=0;n<windows[i].Parts.Length;n++)
						{
							parts.Add(windows[i].Parts[n]);
							windowIDs.Add(windows[i].DisplayID);
						}
					}

					result=new PluginEventResult(
						new Pair<PART_t[],string[]>(parts.ToArray(),windowIDs.ToArray()));
				}
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new DisplayWindowException(
					Resources.CouldNotGetOpenPartsAndTheirWindowIDs,
					Resources.CouldNotGetOpenPartsAndTheirWindowIDsDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will return all open parts and the indexes of their windows in all the display windows.
		/// </summary>
		/// <param name="arg">No arguments are expected for this method.</param>
		/// <returns>A pair containing the open parts and the indexes of their windows.</returns>
		public PluginEventResult GetOpenPartsAndTheirWindows(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(null);

			try
			{
				List<DisplayWindow> windows=new List<DisplayWindow>();

				for(int i=0;i<m_MainGUI.MdiChildren.Length;i++)
					windows.Add((DisplayWindow)m_MainGUI.MdiChildren[i]);

				if(windows.Count>0)
				{
					List<PART_t> parts=new List<PART_t>();
					List<int> windowIDs=new List<int>();

					for(int i=0;i<windows.Count;i++)
					{
						for(int n=0;n<windows[i].Parts.Length;n++)
						{
							parts.Add(windows[i].Parts[n]);
							// This stores the index of the window in MdiChildren, not its
							// DisplayID. The index is only valid until windows are opened or
							// closed, and it matches what SetGUIChildWindowActive expects.
							windowIDs.Add(i);
						}
					}

					result=new PluginEventResult(
						new Pair<PART_t[],int[]>(parts.ToArray(),windowIDs.ToArray()));
				}
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new DisplayWindowException(
					Resources.CouldNotGetOpenPartsAndTheirWindows,
					Resources.CouldNotGetOpenPartsAndTheirWindowsDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will get a list of parts from the specified workshop window.
		/// </summary>
		/// <param name="arg">The ID of the window to get the parts from.</param>
		/// <returns>The parts in the specified window.</returns>
		public PluginEventResult GetPartsFromDisplay(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(null);

			try
			{
				DisplayWindow window=null;

				//Get the window ID.
				if(arg.HasValue&&arg.Value.ArgumentType==typeof(string))
				{
					//Loop through each window looking for the specified window.
					for(int i=0;i<m_MainGUI.MdiChildren.Length;i++)
					{
						DisplayWindow temp=(DisplayWindow)m_MainGUI.MdiChildren[i];

						if(temp.DisplayID==((string)arg.Value.Argument))
							window=temp;
					}
				}

				//Get the parts from the specified window.
				if(window!=null)
				{
					PART_t[] parts=window.Parts;
					result=new PluginEventResult(parts);
				}
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new DisplayWindowException(
					Resources.CouldNotGetPartsFromSpecifiedWindow,
					Resources.CouldNotGetPartsFromSpecifiedWindowDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will get a list of Workshop window IDs that have the specified part open.
		/// </summary>
		/// <param name="arg">The part to get the window IDs.</param>
		/// <returns>A list of part window IDs.</returns>
		public PluginEventResult GetWindowIDsOfPart(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(null);

			try
			{
				PART_t part=PART_t.@null;

				//Get the part to look for.
				if(arg.HasValue&&arg.Value.ArgumentType==typeof(PART_t))
					part=(PART_t)arg.Value.Argument;

				// A null part gives a null result. When windows exist, an empty array means the
				// part is not shown in any of them.
				if(part!=PART_t.@null)
				{
					List<DisplayWindow> windows=new List<DisplayWindow>();

					for(int i=0;i<m_MainGUI.MdiChildren.Length;i++)
						windows.Add((DisplayWindow)m_MainGUI.MdiChildren[i]);

					if(windows.Count>0)
					{
						List<string> windowIDs=new List<string>();

						for(int i=0;i<windows.Count;i++)
						{
							for(int n=0;n<windows[i].Parts.Length;n++)
							{
								if(windows[i].Parts[n]==part)
									windowIDs.Add(windows[i].DisplayID);
							}
						}

						// A window holding the same part twice is listed twice.
						result=new PluginEventResult(windowIDs.ToArray());
					}
				}
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new DisplayWindowException(
					Resources.CouldNotGetOpenPartsAndTheirWindowIDs,
					Resources.CouldNotGetOpenPartsAndTheirWindowIDsDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will return the possible file types to save in Workshop.
		/// </summary>
		/// <param name="arg">No arguments are expected in this field.</param>
		/// <returns>The save file extensions.</returns>
		public PluginEventResult GetSaveFileExtensions(PluginEventArgument? arg)
		{
			// The filter entries alternate description and pattern, each separated by "|". Every
			// extension listed must have a branch in SaveFile, or choosing it saves nothing.
			string result="Selralia Binary File (*.xmt_bin;*.x_b)|*.xmt_bin;*.x_b";
			result+="|Selralia Text File (*.xmt_txt;*.x_t)|*.x_t;*.xmt_txt";
			result+="|Gif File (*.gif)|*.gif";
			result+="|JPEG File (*.jpg;*.jpeg)|*.jpg;*.jpeg";
			result+="|PNG File (*.png)|*.png";
			result+="|Bitmap File (*.bmp)|*.bmp";
			result+="|MIF File (*.mif)|*.mif";

			return(new PluginEventResult(result,typeof(string)));
		}

		/// <summary>
		/// This method will add the general options control into the options dialog.
		/// </summary>
		/// <param name="arg">No arguments are expected for this method.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult MainOptions(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				OptionsControlItemStruct options=new OptionsControlItemStruct(
					"General",new MainOptionsCtrl());

				ItemManager<OptionsControlItemStruct>.AddItem(options);
				result.Result=true;
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new CreateOptionsException(
					Resources.CouldNotCreateMainOptionsControl,
					Resources.CouldNotCreateMainOptionsControlDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will add an options control into the options dialog.
		/// </summary>
		/// <param name="arg">No arguments are expected for this method.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult DisplayOptions(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				OptionsControlItemStruct options=new OptionsControlItemStruct(
					"Display",new DisplayOptionsCtrl());

				ItemManager<OptionsControlItemStruct>.AddItem(options);
				result.Result=true;
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new CreateOptionsException(
					Resources.CouldNotCreateDisplayOptionsControl,
					Resources.CouldNotCreateDisplayOptionsControlPluginDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will add an options control into the options dialog.
		/// </summary>
		/// <param name="arg">No arguments are expected for this method.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult RenderingFacetingOptions(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				OptionsControlItemStruct options=new OptionsControlItemStruct(
					"Rendering / Faceting",new RenderingFacetingOptionsCtrl());

				ItemManager<OptionsControlItemStruct>.AddItem(options);
				result.Result=true;
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new CreateOptionsException(
					Resources.CouldNotCreateRenderingFacetingOptionsControl,
					Resources.CouldNotCreateRenderingFacetingOptionsControl,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will open a file that is within the form of a Selralia Transmit file.
		/// </summary>
		/// <param name="arg">The filename to open.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult OpenFile(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				// A path that does not exist is rejected before the extension test, and the result
				// stays false.
				if(arg.HasValue&&arg.Value.ArgumentType==typeof(string)&&File.Exists((string)arg.Value.Argument))
				{
					FileInfo fileInfo=new FileInfo((string)arg.Value.Argument);

					// The extension test ignores case, so ".X_T" is accepted. Any other extension
					// leaves the result false, which lets another OpenFile handler claim the file.
					if(fileInfo.Extension.ToLower()==".xmt_bin"
						||fileInfo.Extension.ToLower()==".xmt_txt"
						||fileInfo.Extension.ToLower()==".x_b"
						||fileInfo.Extension.ToLower()==".x_t")
						result.Result=m_MainGUI.OpenXTFile((string)arg.Value.Argument);
				}
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new OpenFileException(
					Resources.CouldNotOpenTheSpecifiedFile,
					Resources.CouldNotOpenTheSpecifiedFilePluginDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will redraw the GUI's current view, along with the rebuild and updating of all views.
		/// </summary>
		/// <param name="arg">There are no arguments expected for this method.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult RedrawView(PluginEventArgument? arg)
		{
			// The result is never set to true, so this handler always reports that it was not
			// handled, even after a redraw.
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				DisplayWindow window=m_MainGUI.GetCurrentView();

				if(window!=null)
				{
					window.Redraw();
					window.FitDisplayEntitiesToWindow();
				}
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new MainGUIException(
					Resources.CouldNotRedrawCurrentViewFromPlugin,
					Resources.CouldNotRedrawCurrentViewFromPluginDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will remove a control from the sidebar.
		/// </summary>
		/// <param name="arg">The control to remove.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult RemoveControlFromGUISideBar(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				Control control=null;

				// IsSubclassOf is false for an argument whose type is exactly Control, so only
				// derived control types are removed.
				if(arg.HasValue&&arg.Value.ArgumentType.IsSubclassOf(typeof(Control)))
					control=(Control)arg.Value.Argument;

				if(control!=null)
					m_MainGUI.RemoveControlFromSideBar(control);

				result.Result=true;
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new MainGUIException(
					Resources.CouldNotRemoveControlFromSidebar,
					Resources.CouldNotRemoveControlFromSidebarPluginDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will save the current file as a Selralia Transmit file or an image file.
		/// </summary>
		/// <param name="arg">The filename to save.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult SaveFile(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				if(arg.HasValue&&arg.Value.ArgumentType==typeof(string))
				{
					FileInfo fileInfo=new FileInfo((string)arg.Value.Argument);

					// Selralia extensions take priority. The image branch covers only the listed
					// raster and MIF extensions, and anything else leaves the result false.
					if(fileInfo.Extension.ToLower()==".xmt_bin"
						||fileInfo.Extension.ToLower()==".xmt_txt"
						||fileInfo.Extension.ToLower()==".x_b"
						||fileInfo.Extension.ToLower()==".x_t")
						result.Result=m_MainGUI.SaveXTFile((string)arg.Value.Argument);
					else if(fileInfo.Extension.ToLower()==".gif"
						||fileInfo.Extension.ToLower()==".jpg"
						||fileInfo.Extension.ToLower()==".jpeg"
						||fileInfo.Extension.ToLower()==".png"
						||fileInfo.Extension.ToLower()==".bmp"
						||fileInfo.Extension.ToLower()==".mif")
						result.Result=m_MainGUI.SaveImageFile((string)arg.Value.Argument);
				}
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new SaveFileException(
					Resources.CouldNotSaveTheSpecifiedFile,
					Resources.CouldNotSaveTheSpecifiedFilePluginDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will highlight the specified entity within the GUI.
		/// </summary>
		/// <param name="arg">The entity to highlight.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult SelectEntity(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				if(arg.HasValue
					&&arg.Value.ArgumentType==typeof(Pair<ENTITY_t,TRANSF_t>))
				{
					Pair<ENTITY_t,TRANSF_t> entityData=(Pair<ENTITY_t,TRANSF_t>)arg.Value.Argument;

					//If we have a valid entity.
					if(entityData.First!=ENTITY_t.@null)
					{
						// The current view is used without a null check. With no open window this
						// throws, and the catch block reports the failure.
						DisplayWindow window=m_MainGUI.GetCurrentView();

						//Loop through each picked entity checking if we already have this entity picked.
						bool matchFound=false;
						// Duplicates are skipped so that the parallel lists keep one entry, and
						// one transform, per entity.
						for(int i=0;i<window.PickedEntities.Count;i++)
						{
							//We found a match.
							if(window.PickedEntities[i]==entityData.First)
								matchFound=true;
						}

						//No match found.
						if(matchFound==false)
						{
							//Set this entity to be picked.
							window.PickedEntities.Add(entityData.First);

							//Add the entity transform.
							window.PickedEntitiesTransforms.Add(entityData.Second);
						}

						window.UpdatePickedEntities();
						window.RebuildDisplay();
					}

					result.Result=true;
				}
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new SelectionException(
					Resources.CouldNotSelectEntity,
					Resources.CouldNotSelectEntityDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will highlight the specified entities within the GUI.
		/// </summary>
		/// <param name="arg">Two possible argument types for this method, either an array of pairs containing
		/// the entity and optional transform to apply to the entity, or an array of entities.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult SelectEntities(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				// The current view is read before the argument is checked. A null view fails only
				// when it is first used.
				DisplayWindow window=m_MainGUI.GetCurrentView();

				if(arg.HasValue
					&&arg.Value.ArgumentType==typeof(Pair<ENTITY_t,TRANSF_t>[]))
				{
					Pair<ENTITY_t,TRANSF_t>[] entitiesData=(Pair<ENTITY_t,TRANSF_t>[])arg.Value.Argument;

					//Go through each entity in the list updating their status.
					for(int i=0;i<entitiesData.Length;i++)
					{
						//If we have a valid entity.
						if(entitiesData[i].First!=ENTITY_t.@null)
						{
							bool matchFound=false;

							//Loop through each picked entity checking if we already have this entity picked.
							for(int n=0;n<window.PickedEntities.Count;n++)
							{
								//We found a match.
								if(window.PickedEntities[n]==entitiesData[i].First)
								{
									matchFound=true;
									break;
								}
							}

							//No match found.
							if(matchFound==false)
							{
								//Set this entity to be picked.
								window.PickedEntities.Add(entitiesData[i].First);

								//Add the entity transform.
								window.PickedEntitiesTransforms.Add(entitiesData[i].Second);
							}
						}
					}
				}
				else if(arg.HasValue&&arg.Value.ArgumentType==typeof(ENTITY_t[]))
				{
					ENTITY_t[] entities=(ENTITY_t[])arg.Value.Argument;

					//Go through each entity in the list updating their status.
					for(int i=0;i<entities.Length;i++)
					{
						//If we have a valid entity.
						if(entities[i]!=ENTITY_t.@null)
						{
							bool matchFound=false;

							//Loop through each picked entity checking if we already have this entity picked.
							for(int n=0;n<window.PickedEntities.Count;n++)
							{
								//We found a match.
								if(window.PickedEntities[n]==entities[i])
								{
									matchFound=true;
									break;
								}
							}

							//No match found.
							if(matchFound==false)
							{
								//Set this entity to be picked.
								window.PickedEntities.Add(entities[i]);

								//Add the entity transform, although this will set the transform
								//to null meaning that we won't see any differences when we
								//attempt to redraw the highlighted entity.
								window.PickedEntitiesTransforms.Add((TRANSF_t)ENTITY_t.@null);
							}
						}
					}
				}
				else
				{
					//We have a invalid message.
					ExceptionManager.RaiseAndRecover(new SelectionException(
						Resources.CouldNotSelectListOfEntities,
						Resources.CouldNotSelectListOfEntitiesPluginDebug));
				}

				window.UpdatePickedEntities();
				window.RebuildDisplay();

				result.Result=true;
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new SelectionException(
					Resources.CouldNotSelectListOfEntities,
					Resources.CouldNotSelectListOfEntitiesPluginDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will highlight the specified entity within the GUI, without checking that the specified entities
		/// are already highlighted.
		/// </summary>
		/// <param name="arg">The entity to highlight.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult SelectEntitiesWithNoSelectionCheck(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				DisplayWindow window=m_MainGUI.GetCurrentView();

				if(arg.HasValue
					&&arg.Value.ArgumentType==typeof(Pair<ENTITY_t,TRANSF_t>))
				{
					Pair<ENTITY_t,TRANSF_t> entityData=(Pair<ENTITY_t,TRANSF_t>)arg.Value.Argument;

					//If we have a valid entity.
					if(entityData.First!=ENTITY_t.@null)
					{
						//Set this entity to be picked.
						window.PickedEntities.Add(entityData.First);

						//Add the entity transform.
						window.PickedEntitiesTransforms.Add(entityData.Second);
					}
				}
				else if(arg.HasValue&&arg.Value.ArgumentType==typeof(Pair<ENTITY_t,TRANSF_t>[]))
				{
					Pair<ENTITY_t,TRANSF_t>[] entitiesData=(Pair<ENTITY_t,TRANSF_t>[])arg.Value.Argument;

					//Go through each entity in the list updating their status.
					for(int i=0;i<entitiesData.Length;i++)
					{
						//If we have a valid entity.
						if(entitiesData[i].First!=ENTITY_t.@null)
						{
							//Set this entity to be picked.
							window.PickedEntities.Add(entitiesData[i].First);

							//Add the entity transform.
							window.PickedEntitiesTransforms.Add(entitiesData[i].Second);
						}
					}
				}
				else if(arg.HasValue&&arg.Value.ArgumentType==typeof(ENTITY_t[]))
				{
					ENTITY_t[] entities=(ENTITY_t[])arg.Value.Argument;

					//Go through each entity in the list updating their status.
					for(int i=0;i<entities.Length;i++)
					{
						//If we have a valid entity.
						if(entities[i]!=ENTITY_t.@null)
						{
							//Set this entity to be picked.
							window.PickedEntities.Add(entities[i]);

							//Add the entity transform, although this will set the transform
							//to null meaning that we won't see any differences when we
							//attempt to redraw the highlighted entity.
							window.PickedEntitiesTransforms.Add((TRANSF_t)ENTITY_t.@null);
						}
					}
				}
				else
				{
					//We have a invalid message.
					ExceptionManager.RaiseAndRecover(new SelectionException(
						Resources.CouldNotSelectListOfEntities,
						Resources.CouldNotSelectListOfEntitiesPluginDebug));
				}

				window.UpdatePickedEntities();
				window.RebuildDisplay();

				result.Result=true;
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new SelectionException(
					Resources.CouldNotSelectListOfEntities,
					Resources.CouldNotSelectListOfEntitiesPluginDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will make visual indicator points for the specified vetors and transformations on
		/// our currently active window.
		/// </summary>
		/// <param name="arg">A pair of vectors and transforms that will define where to place the
		/// indicator points within our currently active window.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult MakeIndicatorPoints(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				if(arg.HasValue
					&&arg.Value.ArgumentType==typeof(Pair<VECTOR_t,TRANSF_t>[]))
				{
					Pair<VECTOR_t,TRANSF_t>[] mappedVectors=(Pair<VECTOR_t,TRANSF_t>[])arg.Value.Argument;
					DisplayWindow window=m_MainGUI.GetCurrentView();

					// The current view is not null-checked. With no window open, this throws and
					// is then reported.
					window.AddIndicatorPoints(mappedVectors);

					result.Result=true;
				}
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new SelectionException(
					Resources.CouldNotMakeIndicatorPoints,
					Resources.CouldNotMakeIndicatorPointsDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will clear all highlighted points within the currently active window.
		/// </summary>
		/// <param name="arg">No arguments are expected for this method.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult ClearIndicatorPoints(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				DisplayWindow window=m_MainGUI.GetCurrentView();

				window.ClearIndicatorPoints();

				result.Result=true;
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new SelectionException(
					Resources.CouldNotClearIndicatorPoints,
					Resources.CouldNotClearIndicatorPointsDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will set the active display control within the GUI.
		/// </summary>
		/// <param name="arg">The name of the active display control.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult SetActiveDisplayControl(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				if(arg.HasValue&&arg.Value.ArgumentType==typeof(string))
				{
					string active=(string)arg.Value.Argument;

					DisplayWindow window=m_MainGUI.GetCurrentView();

					if(window!=null)
						window.SetActiveDisplayControl(active);
				}

				result.Result=true;
			}
			catch(Exception exception)
			{
				// These resource strings name the status label rather than the display control.
				ExceptionManager.RaiseAndRecover(new DisplayWindowException(
					Resources.CouldNotSetStatusLabel,
					Resources.CouldNotSetStatusLabelPluginDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will set the cursor for the entire application.
		/// </summary>
		/// <param name="arg">The cursor to show for the entire application.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult SetApplicationCursor(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				if(arg.HasValue&&arg.Value.ArgumentType==typeof(Cursor))
				{
					Cursor cursor=(Cursor)arg.Value.Argument;

					m_MainGUI.Cursor=cursor;
				}

				result.Result=true;
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new DisplayWindowException(
					Resources.CouldNotSetApplicationCursor,
					Resources.CouldNotSetApplicationCursorDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will activate and focus the specified GUI child window.
		/// </summary>
		/// <param name="arg">The window's index number to set to be active.  Indexes start at 0.</param>
		/// <returns>
		/// The index of the activated child window, or -1 if the specified child window was unable to be activated.
		/// </returns>
		public PluginEventResult SetGUIChildWindowActive(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(null);

			// -1 is returned for a bad type, an out-of-range index, or a window that did not take
			// focus after activation.
			int index=-1;

			//Get the requested index.
			if(arg.HasValue&&arg.Value.ArgumentType==typeof(int))
			{
				int requestedIndex=(int)arg.Value.Argument;

				//If the requested index is valid.
				if(requestedIndex>=0&&requestedIndex<m_MainGUI.MdiChildren.Length)
				{
					try
					{
						//Set this child window to be activated.
						m_MainGUI.MdiChildren[requestedIndex].Activate();
					}
					catch(Exception exception)
					{
						ExceptionManager.RaiseAndRecover(new DisplayWindowException(
							Resources.CouldNotSetRequestedGUIChildWindowActive,
							Resources.CouldNotSetRequestedGUIChildWindowActiveDebug,exception));
					}

					//Check if we activated this child window.
					if(m_MainGUI.MdiChildren[requestedIndex].ContainsFocus)
					{
						//Send back the window that was actually activated.
						index=requestedIndex;
					}
				}
			}

			result=new PluginEventResult(index);
			return(result);
		}

		/// <summary>
		/// This method will set the text of the status bar label.
		/// </summary>
		/// <param name="arg">The message to display.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult SetStatusBarText(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				if(arg.HasValue&&arg.Value.ArgumentType==typeof(string))
				{
					string text=(string)arg.Value.Argument;

					m_MainGUI.SetStatusBarText(text);
				}

				result.Result=true;
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new DisplayWindowException(
					Resources.CouldNotSetStatusLabel,
					Resources.CouldNotSetStatusLabelPluginDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will remove the specified highlighted entity within the GUI.
		/// </summary>
		/// <param name="arg">The entity to unhighlight.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult UnselectEntity(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				if(arg.HasValue&&arg.Value.ArgumentType==typeof(ENTITY_t))
				{
					ENTITY_t entity=(ENTITY_t)arg.Value.Argument;

					if(entity!=ENTITY_t.@null)
					{
						DisplayWindow window=m_MainGUI.GetCurrentView();

						//Loop through each picked entity checking if we already have
						//this entity picked, if so remove this entity.
						int pickedIndex=-1;
						for(int i=0;i<window.PickedEntities.Count;i++)
						{
							//We found a match.
							if(window.PickedEntities[i]==entity)
							{
								pickedIndex=i;
								break;
							}
						}

						//Remove this entity.
						if(pickedIndex!=-1)
						{
							// The same index is removed from both lists so that each entity still
							// lines up with its transform.
							window.PickedEntities.RemoveAt(pickedIndex);
							window.PickedEntitiesTransforms.RemoveAt(pickedIndex);
						}

						window.UpdatePickedEntities();
						window.RebuildDisplay();
					}

					result.Result=true;
				}
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new SelectionException(
					Resources.CouldNotUnselectEntity,
					Resources.CouldNotUnselectEntityDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will remove the specified highlighted entity within all the GUI windows.
		/// </summary>
		/// <param name="arg">The entity to unhighlight.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult UnselectEntityFromAllWindows(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				if(arg.HasValue&&arg.Value.ArgumentType==typeof(ENTITY_t))
				{
					ENTITY_t entityTag=(ENTITY_t)arg.Value.Argument;

					//If we have a valid entity.
					if(entityTag!=ENTITY_t.@null)
					{
						//Go through each window in our list.
						for(int window=0;window<m_MainGUI.MdiChildren.Length;window++)
						{
							DisplayWindow currentWindow=(DisplayWindow)m_MainGUI.MdiChildren[window];

							//Loop through each picked entity checking if we already have
							//this entity picked, if so remove this entity.
							int pickedIndex=-1;
							for(int i=0;i<currentWindow.PickedEntities.Count;i++)
							{
								//We found a match.
								if(currentWindow.PickedEntities[i]==entityTag)
								{
									pickedIndex=i;
									break;
								}
							}

							//Remove this entity.
							if(pickedIndex!=-1)
							{
								currentWindow.PickedEntities.RemoveAt(pickedIndex);
								currentWindow.PickedEntitiesTransforms.RemoveAt(pickedIndex);
							}

							// Every window is refreshed, even those that never had the entity
							// picked.
							currentWindow.UpdatePickedEntities();
							currentWindow.RebuildDisplay();
						}
					}

					result.Result=true;
				}
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new SelectionException(
					Resources.CouldNotUnselectEntity,
					Resources.CouldNotUnselectEntityDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will remove the specified highlighted entities within the GUI.
		/// </summary>
		/// <param name="arg">Array of ENTITY_t.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult UnselectEntities(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				if(arg.HasValue&&arg.Value.ArgumentType==typeof(ENTITY_t[]))
				{
					ENTITY_t[] entities=(ENTITY_t[])arg.Value.Argument;
					DisplayWindow window=m_MainGUI.GetCurrentView();

					//Go through each entity in the list updating their status.
					for(int i=0;i<entities.Length;i++)
					{
						//If we have a valid entity.
						if(entities[i]!=ENTITY_t.@null)
						{
							//Loop through each picked entity checking if we already have
							//this entity picked, if so remove this entity.
							int pickedIndex=-1;
							for(int n=0;n<window.PickedEntities.Count;n++)
							{
								//We found a match.
								if(window.PickedEntities[n]==entities[i])
								{
									pickedIndex=n;
									break;
								}
							}

							//Remove this entity.
							if(pickedIndex!=-1)
							{
								window.PickedEntities.RemoveAt(pickedIndex);
								window.PickedEntitiesTransforms.RemoveAt(pickedIndex);
							}
						}
					}

					window.UpdatePickedEntities();
					window.RebuildDisplay();

					result.Result=true;
				}
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new SelectionException(
					Resources.CouldNotUnselectListOfEntities,
					Resources.CouldNotUnselectListOfEntitiesDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will remove the specified highlighted entities within all the GUI windows.
		/// </summary>
		/// <param name="arg">Array of ENTITY_t.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult UnselectEntitiesFromAllWindows(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				if(arg.HasValue&&arg.Value.ArgumentType==typeof(ENTITY_t[]))
				{
					ENTITY_t[] entities=(ENTITY_t[])arg.Value.Argument;

					//Go through each window in our list.
					for(int window=0;window<m_MainGUI.MdiChildren.Length;window++)
					{
						DisplayWindow currentWindow=(DisplayWindow)m_MainGUI.MdiChildren[window];

						//Go through each entity in the list updating their status.
						for(int i=0;i<entities.Length;i++)
						{
							//If we have a valid entity.
							if(entities[i]!=ENTITY_t.@null)
							{
								//Loop through each picked entity checking if we already have
								//this entity picked, if so remove this entity.
								int pickedIndex=-1;
								for(int n=0;n<currentWindow.PickedEntities.Count;n++)
								{
									//We found a match.
									if(currentWindow.PickedEntities[n]==entities[i])
									{
										pickedIndex=n;
										break;
									}
								}

								//Remove this entity.
								if(pickedIndex!=-1)
								{
									currentWindow.PickedEntities.RemoveAt(pickedIndex);
									currentWindow.PickedEntitiesTransforms.RemoveAt(pickedIndex);
								}
							}
						}

						currentWindow.UpdatePickedEntities();
						currentWindow.RebuildDisplay();
					}

					result.Result=true;
				}
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new SelectionException(
					Resources.CouldNotUnselectListOfEntities,
					Resources.CouldNotUnselectListOfEntitiesDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will update all display windows who have the specified part.
		/// </summary>
		/// <param name="arg">This method will take in a PART_t as an argument.</param>
		/// <returns>Whether this plugin was sucessfully handled.</returns>
		public PluginEventResult UpdateAllWindowsOnPart(PluginEventArgument? arg)
		{
			// The result starts as true and is set to false only for a wrong argument type or an
			// exception. A part found in no window still reports success.
			PluginEventResult result=new PluginEventResult(true,typeof(bool));
			PART_t part=PART_t.@null;
			DisplayWindow currentWindow=null;

			try
			{
				if(arg.HasValue&&arg.Value.ArgumentType==typeof(PART_t))
				{
					//Get the specified part.
					part=(PART_t)arg.Value.Argument;
				}
				else
				{
					result.Result=false;
				}

				//Check if we have a valid part.
				if(part!=PART_t.@null)
				{
					// Create a list to stored the PART_t's in each window.
					List<PART_t>sPartsList=new List<PART_t>();

					// Loop through each Display window.
					for(int window=0;window<m_MainGUI.MdiChildren.Length;window++)
					{
						currentWindow=(DisplayWindow)m_MainGUI.MdiChildren[window];

						//Loop through each of the window's parts looking for the specifed part.
						for(int i=0;i<currentWindow.Parts.Length;i++)
						{
							// Once the part is found, the window's own parts are rebuilt in their
							// original order. The loop does not stop, so a window that holds the
							// part twice is rebuilt twice.
							if(currentWindow.Parts[i] == part)
							{
								//Clear the PART_t storage.
								sPartsList.Clear();

								//Update the Part order list.
								for(int j=0;j<currentWindow.Parts.Length;j++)
								{
									// The parts are copied out first because ClearParts empties
									// the list this loop reads from.
									sPartsList.Add(currentWindow.Parts[j]);
								}

								//Clear the window.
								currentWindow.ClearParts();

								//Clear the additional display list and picked entity list.
								currentWindow.ClearAdditionalDisplayEntities();
								// Picked entities are cleared because their tags may no longer
								// match the rebuilt part.
								currentWindow.ClearPickedEntities();

								//Add back the part in the correct order.
								for(int j=0;j<sPartsList.Count;j++)
								{
									currentWindow.AddPart(((PART_t)sPartsList[j]));
								}

								//Redraw the window.
								currentWindow.Redraw();
							}
						}
					} 
				}
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new DisplayWindowException(
					Resources.CouldNotUpdateAllWindowsOnPart,
					Resources.CouldNotUpdateAllWindowsOnPartDebug,exception));

				result.Result=false;
			}

			return(result);
		}

		/// <summary>
		/// This method will update the parts in the specified window.
		/// </summary>
		/// <param name="arg">The window ID and the parts to show in that window.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult UpdatePartsInDisplay(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				DisplayWindow window=null;
				Pair<string,PART_t[]> settings=null;

				//Get all the settings to update the window.
				if(arg.HasValue&&arg.Value.ArgumentType==typeof(Pair<string,PART_t[]>))
				{
					settings=(Pair<string,PART_t[]>)arg.Value.Argument;
				}

				//Loop through each window looking for the specified window.
				if(settings!=null)
				{
					for(int i=0;i<m_MainGUI.MdiChildren.Length;i++)
					{
						DisplayWindow temp=(DisplayWindow)m_MainGUI.MdiChildren[i];

						if(temp.DisplayID==settings.First)
							window=temp;
					}

					//Update the parts on the specified window.
					if(window!=null)
					{
						// The parts are fully replaced in the given order. Picked and extra
						// display entities are dropped, because they may refer to parts that have
						// been removed.
						window.ClearParts();
						window.ClearAdditionalDisplayEntities();
						window.ClearPickedEntities();

						// A null parts array throws here, after the window has already been
						// cleared.
						for(int i=0;i<settings.Second.Length;i++)
						{
							window.AddPart(settings.Second[i]);
						}

						window.Redraw();

						result.Result=true;
					}
				}
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new DisplayWindowException(
					Resources.CouldNotUpdatePartsInSpecifiedWindow,
					Resources.CouldNotUpdatePartsInSpecifiedWindowDebug,exception));
			}

			return(result);
		}

		/// <summary>
		/// This method will zoom to the specified entity within the currently active window.
		/// </summary>
		/// <param name="arg">The entity to zoom to.</param>
		/// <returns>Whether this event was handled.</returns>
		public PluginEventResult ZoomToEntity(PluginEventArgument? arg)
		{
			PluginEventResult result=new PluginEventResult(false,typeof(bool));

			try
			{
				if(arg.HasValue&&arg.Value.ArgumentType==typeof(Pair<ENTITY_t,TRANSF_t>))
				{
					Pair<ENTITY_t,TRANSF_t> entityData=(Pair<ENTITY_t,TRANSF_t>)arg.Value.Argument;

					//If we have a valid entity.
					if(entityData.First!=ENTITY_t.@null)
					{
						DisplayWindow window=m_MainGUI.GetCurrentView();

						if(window!=null)
						{
							// The entity and its transform are passed as one-element parallel
							// arrays, as ZoomToEntities expects.
							window.ZoomToEntities(new ENTITY_t[]{entityData.First},new TRANSF_t[]{entityData.Second});
						}
					}

					// True is returned even when the entity is null or there is no view, so true
					// only means the argument type was accepted.
					result.Result=true;
				}
			}
			catch(Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new DisplayWindowException(
					Resources.CouldNotZoomToEntity,
					Resources.CouldNotZoomToEntityPluginDebug,exception));
			}

			return(result);
		}
	}
}
