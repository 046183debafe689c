/*
 * Loads workshop settings into a set of WinForms controls and writes them back. The constructor
 * builds the controls and then calls GetOptions. CommitOptions stores each control's value under a
 * named setting and then sends a plugin event to register or unregister the warmup option.
 * GetOptions and ShowRestartDialog share m_SettingDefaultOptions, so loading a value into the SMP
 * box does not raise the restart message. The control paints its parent's image behind itself, and
 * a button asks the plugins to register file associations and reports the outcome.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using PelvaNex.Selralia.Framework.Plugins;
using PelvaNex.Selralia.Workshop.GUI.Exceptions;
using PelvaNex.Selralia.Workshop.GUI.Properties;
using PelvaNex.Selralia.Framework.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application;
using PelvaNex.Selralia.Framework;

namespace PelvaNex.Selralia.Workshop.GUI
{
	/// <summary>
	/// Options page shown through IOptionsControl. GetOptions must run after InitializeComponent,
	/// because it selects combo items by index.
	/// </summary>
	public class MainOptionsCtrl : UserControl, IOptionsControl
	{
		/// <summary>
		/// True only while GetOptions is filling the controls. Programmatic changes to
		/// enableSMPCheckBox then skip the restart prompt.
		/// </summary>
		private bool m_SettingDefaultOptions = false;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox sideBarDockingSideComboBox;
		private System.Windows.Forms.Label sideBarDockingSideLbl;
		private System.Windows.Forms.GroupBox receiveTransmitGroup;
		private System.Windows.Forms.Label transmitVersionLbl;
		private System.Windows.Forms.TextBox transmitVersionTxt;
		private System.Windows.Forms.CheckBox transmitUserFieldsCheckBox;
		private System.Windows.Forms.ComboBox transmitFormatComboBox;
		private System.Windows.Forms.Label transmitFormatLbl;
		private System.Windows.Forms.CheckBox flattenAssembliesCheckBox;
		private System.Windows.Forms.CheckBox transmitNmnlGeomCheckBox;
		private System.Windows.Forms.CheckBox receiveUserFieldsCheckBox;
		private System.Windows.Forms.ComboBox attdefMismatchActionComboBox;
		private System.Windows.Forms.Label attdefMismatchActionLbl;
		private System.Windows.Forms.CheckBox enableSMPCheckBox;
		private System.Windows.Forms.CheckBox maintainWindowLocationCheckBox;
		private System.Windows.Forms.Label xtVersionExampleLbl;
		private ComboBox defaultMouseActionComboBox;
		private Label defaultMouseActionLbl;
		private CheckBox maintainFileAssociationsCheckBox;
		private Button setFileAssociationsBtn;
		private CheckBox runWarmupAppCheckBox;

		#region MainOptionsCtrl Constructor

		public MainOptionsCtrl()
		{
			try
			{
				this.InitializeComponent();

				// Must follow InitializeComponent, because the combo items and controls are
				// created there.
				GetOptions();
			}
			catch (Exception exception)
			{
				// Any failure in building or loading the control is wrapped, with its inner
				// exception, in CreateOptionsException.
				throw new CreateOptionsException(Resources.CouldNotCreateMainOptionsControl,
												   Resources.CouldNotCreateMainOptionsControlDebug,
												   exception);
			}
		}

		#endregion

		#region IOptionsControl Members

		#region CommitOptions

		public void CommitOptions()
		{
			try
			{
				// If GetOptions found no matching item, a combo can still have no selection, and
				// the cast then passes null as the setting value.
				Utilities.SetWorkshopSetting("DockSideBar", (string)sideBarDockingSideComboBox.SelectedItem);
				Utilities.SetWorkshopSetting("DefaultMouseAction", (string)defaultMouseActionComboBox.SelectedItem);
				Utilities.SetWorkshopSetting("TransmitFormat", (string)transmitFormatComboBox.SelectedItem);
				// Trims the text and strips the dots, so " 18.1 " is stored as "181". GetOptions
				// shows the stored text unchanged, so the box reads "181" when reopened.
				string transmitVersion = transmitVersionTxt.Text.Trim().Replace(".", "");
				Utilities.SetWorkshopSetting("TransmitVersion", transmitVersion);
				Utilities.SetWorkshopSetting("FlattenAssembliesOnReceive", flattenAssembliesCheckBox.Checked);
				Utilities.SetWorkshopSetting("TransmitUserFields", transmitUserFieldsCheckBox.Checked);
				Utilities.SetWorkshopSetting("TransmitNominalGeometry", transmitNmnlGeomCheckBox.Checked);
				Utilities.SetWorkshopSetting("ReceiveUserFields", receiveUserFieldsCheckBox.Checked);
				Utilities.SetWorkshopSetting("ActionOnAttdefMismatch", (string)attdefMismatchActionComboBox.SelectedItem);
				Utilities.SetWorkshopSetting("EnableSMP", enableSMPCheckBox.Checked);
				Utilities.SetWorkshopSetting("MaintainWindowLocationBetweenSessions", maintainWindowLocationCheckBox.Checked);
				Utilities.SetWorkshopSetting("ForceMaintainFileAssociations", maintainFileAssociationsCheckBox.Checked);
				Utilities.SetWorkshopSetting("RunWarmupApp", runWarmupAppCheckBox.Checked);

				// Runs after RunWarmupApp is stored. Its own failures are reported and recovered,
				// so they never make the commit throw.
				UpdateWarmupRegistrySetting();
			}
			catch (Exception exception)
			{
				throw new CommitOptionsException(Resources.CouldNotCommitMainSettings,
												   Resources.CouldNotCommitMainSettingsDebug,
												   exception);
			}
		}

		#endregion

		#region GetOptions

		/// <summary>
		/// Each setting is read inside its own try, so one missing or unreadable value falls back
		/// to that control's default without affecting the others. Combo matching ignores case. For
		/// example, a stored "right" selects "Right" at index 1. The loop does not break, and a
		/// stored value that matches no item leaves the selection unchanged.
		/// </summary>
		public void GetOptions()
		{
			try
			{
				m_SettingDefaultOptions = true;

				try
				{
					string side = Utilities.GetStringWorkshopSetting("DockSideBar");

					for (int i = 0; i < sideBarDockingSideComboBox.Items.Count; i++)
					{
						// A null stored value throws on ToLower, which lands in the catch and
						// selects index 0 ("Left").
						if (sideBarDockingSideComboBox.Items[i].ToString().ToLower() == side.ToLower())
						{
							sideBarDockingSideComboBox.SelectedIndex = i;
						}
					}
				}
				catch
				{
					sideBarDockingSideComboBox.SelectedIndex = 0;
				}

				try
				{
					string defMouseAction = Utilities.GetStringWorkshopSetting("DefaultMouseAction");

					for (int i = 0; i < defaultMouseActionComboBox.Items.Count; i++)
					{
						if (defaultMouseActionComboBox.Items[i].ToString().ToLower() == defMouseAction.ToLower())
						{
							defaultMouseActionComboBox.SelectedIndex = i;
						}
					}
				}
				catch
				{
					defaultMouseActionComboBox.SelectedIndex = 0;
				}

				try
				{
					string format = Utilities.GetStringWorkshopSetting("TransmitFormat");

					for (int i = 0; i < transmitFormatComboBox.Items.Count; i++)
					{
						if (transmitFormatComboBox.Items[i].ToString().ToLower() == format.ToLower())
						{
							transmitFormatComboBox.SelectedIndex = i;
						}
					}
				}
				catch
				{
					// Falls back to index 1 ("Binary"), unlike the other combos, which fall back
					// to index 0.
					transmitFormatComboBox.SelectedIndex = 1;
				}

				try
				{
					transmitVersionTxt.Text = Utilities.GetStringWorkshopSetting("TransmitVersion");
				}
				catch
				{
					transmitVersionTxt.Text = "0";
				}

				try
				{
					flattenAssembliesCheckBox.Checked = Utilities.GetBoolWorkshopSetting("FlattenAssembliesOnReceive");
				}
				catch
				{
					flattenAssembliesCheckBox.Checked = false;
				}

				try
				{
					transmitUserFieldsCheckBox.Checked = Utilities.GetBoolWorkshopSetting("TransmitUserFields");
				}
				catch
				{
					// The only check box whose fallback is checked.
					transmitUserFieldsCheckBox.Checked = true;
				}

				try
				{
					transmitNmnlGeomCheckBox.Checked = Utilities.GetBoolWorkshopSetting("TransmitNominalGeometry");
				}
				catch
				{
					transmitNmnlGeomCheckBox.Checked = false;
				}

				try
				{
					receiveUserFieldsCheckBox.Checked = Utilities.GetBoolWorkshopSetting("ReceiveUserFields");
				}
				catch
				{
					receiveUserFieldsCheckBox.Checked = false;
				}

				try
				{
					string action = Utilities.GetStringWorkshopSetting("ActionOnAttdefMismatch");

					for (int i = 0; i < attdefMismatchActionComboBox.Items.Count; i++)
					{
						if (attdefMismatchActionComboBox.Items[i].ToString().ToLower() == action.ToLower())
						{
							attdefMismatchActionComboBox.SelectedIndex = i;
						}
					}
				}
				catch
				{
					attdefMismatchActionComboBox.SelectedIndex = 0;
				}

				try
				{
					enableSMPCheckBox.Checked = Utilities.GetBoolWorkshopSetting("EnableSMP");
				}
				catch
				{
					enableSMPCheckBox.Checked = false;
				}

				try
				{
					maintainWindowLocationCheckBox.Checked = Utilities.GetBoolWorkshopSetting("MaintainWindowLocationBetweenSessions");
				}
				catch
				{
					maintainWindowLocationCheckBox.Checked = false;
				}

				try
				{
					maintainFileAssociationsCheckBox.Checked = Utilities.GetBoolWorkshopSetting("ForceMaintainFileAssociations");
				}
				catch
				{
					maintainFileAssociationsCheckBox.Checked = false;
				}

				try
				{
					runWarmupAppCheckBox.Checked = Utilities.GetBoolWorkshopSetting("RunWarmupApp");
				}
				catch
				{
					runWarmupAppCheckBox.Checked = false;
				}

				// Cleared after every control is loaded, so later changes the user makes to the
				// SMP box do show the restart prompt.
				m_SettingDefaultOptions = false;
			}
			catch (Exception exception)
			{
				// Only failures raised outside the per-setting catches reach this point.
				throw new GetSettingException(Resources.CouldNotGetMainSettings,
													Resources.CouldNotGetMainSettingsDebug,
													exception);
			}
		}

		#endregion

		#endregion

		#region Private Methods

		#region PaintParentBackground

		/// <summary>
		/// Makes the control look see-through by drawing the parent's background and paint output
		/// into this control's area. The transform shifts by -Left,-Top so parent coordinates line
		/// up. For example, with Left=20 and Top=40, the parent's point (20,40) lands at local
		/// (0,0).
		/// </summary>
		private void PaintParentBackground(PaintEventArgs e)
		{
			try
			{
				if (this.Parent != null)
				{
					Rectangle bounds = new Rectangle(this.Left, this.Top, this.Width, this.Height);

					// Must be undone afterwards, or later drawing on e.Graphics would be offset.
					e.Graphics.TranslateTransform(-bounds.X, -bounds.Y);

					try
					{
						using (PaintEventArgs args = new PaintEventArgs(e.Graphics, bounds))
						{
							// The clip uses the bounds in parent coordinates, so only the part of
							// the parent under this control is drawn.
							args.Graphics.SetClip(bounds);
							// The parent's background is drawn first, then the parent's foreground
							// is drawn over it.
							this.InvokePaintBackground(this.Parent, args);
							this.InvokePaint(this.Parent, args);

						}
					}
					finally
					{
						// Runs in finally, so the translation is reversed even if the parent's
						// painting throws.
						e.Graphics.TranslateTransform(bounds.X, bounds.Y);
					}
				}
				else
				{
					// With no parent, the control falls back to the system control color.
					e.Graphics.FillRectangle(SystemBrushes.Control, this.ClientRectangle);
				}
			}
			catch (Exception exception)
			{
				throw new CreateOptionsException(Resources.CouldNotPaintMainOptionsBackground,
												 Resources.CouldNotPaintMainOptionsBackgroundDebug,
												 exception);
			}
		}

		#endregion

		#region ShowRestartDialog

		/// <summary>
		/// Suppressed while GetOptions is loading values, so only a user's change shows the prompt.
		/// </summary>
		private void ShowRestartDialog()
		{
			try
			{
				if (!m_SettingDefaultOptions)
				{
					MessageBox.Show(Resources.WorkshopNeedsToBeRestartedForOptionToTakeEffect,
									"Selralia Workshop.Net needs to be restarted.",
									MessageBoxButtons.OK,
									MessageBoxIcon.Information);
				}
			}
			catch (Exception exception)
			{
				throw new CommitOptionsException(Resources.CouldNotShowMainOptionsRestartDialog,
												   Resources.CouldNotShowMainOptionsRestartDialogDebug,
												   exception);
			}
		}

		#endregion

		#region UpdateWarmupRegistrySetting

		/// <summary>
		/// Errors are reported through ExceptionManager.RaiseAndRecover instead of being thrown to
		/// CommitOptions.
		/// </summary>
		private void UpdateWarmupRegistrySetting()
		{
			try
			{
				//Register or unregister the option.
				if (runWarmupAppCheckBox.Checked)
				{
					PluginManager.SendSynchronousEvent(new PluginEvent("RegisterWarmupSetting"));
				}
				else
				{
					PluginManager.SendSynchronousEvent(new PluginEvent("UnregisterWarmupSetting"));
				}
			}
			catch (Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new CommitOptionsException(Resources.CouldNotSetWarmupSettings,
																			  Resources.CouldNotSetWarmupSettingsDebug,
																			  exception));

			}
		}

		#endregion

		#region EventHandlers

		/// <summary>
		/// Fires for both user clicks and the assignment in GetOptions. ShowRestartDialog filters
		/// out the latter.
		/// </summary>
		private void enableSMPCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			ShowRestartDialog();
		}

		private void MainOptionsCtrl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			PaintParentBackground(e);
		}

		/// <summary>
		/// Only the first plugin result is examined. Success requires a non-empty result array
		/// whose first Result is true. A false, empty or null response reports failure. A Result
		/// that cannot unbox to bool throws and is reported by the catch.
		/// </summary>
		private void setFileAssociationsBtn_Click(object sender, EventArgs e)
		{
			try
			{
				PluginEventResult[] results = PluginManager.SendSynchronousEvent(new PluginEvent("RegisterFileAssociations"));

				if (results != null && results.Length > 0 && (bool)results[0].Result)
				{
					MessageBox.Show(Resources.FileAssociationsHaveBeenRegistered,
									"Set File Associations",
									MessageBoxButtons.OK,
									MessageBoxIcon.Information);
				}
				else
				{
					ExceptionManager.RaiseAndRecover(new CommitOptionsException(Resources.CouldNotRegisterMainOptionFileAssociations,
																				  Resources.CouldNotRegisterMainOptionFileAssociationsDebug));
				}
			}
			catch (Exception exception)
			{
				ExceptionManager.RaiseAndRecover(new CommitOptionsException(Resources.CouldNotRegisterMainOptionFileAssociations,
																			  Resources.CouldNotRegisterMainOptionFileAssociationsDebug,
																			  exception));
			}
		}

		#endregion

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Only the designer components container is disposed here. The child controls are left to
		/// base.Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The item order set here is what GetOptions' fallback indices refer to:
		/// index 0 is "Left", "Select" and "Fail", and index 1 of the format list is "Binary". The
		/// SMP CheckedChanged, button Click and Paint handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.sideBarDockingSideComboBox = new System.Windows.Forms.ComboBox();
			this.sideBarDockingSideLbl = new System.Windows.Forms.Label();
			this.receiveTransmitGroup = new System.Windows.Forms.GroupBox();
			this.xtVersionExampleLbl = new System.Windows.Forms.Label();
			this.receiveUserFieldsCheckBox = new System.Windows.Forms.CheckBox();
			this.attdefMismatchActionComboBox = new System.Windows.Forms.ComboBox();
			this.attdefMismatchActionLbl = new System.Windows.Forms.Label();
			this.transmitNmnlGeomCheckBox = new System.Windows.Forms.CheckBox();
			this.transmitUserFieldsCheckBox = new System.Windows.Forms.CheckBox();
			this.transmitFormatComboBox = new System.Windows.Forms.ComboBox();
			this.transmitFormatLbl = new System.Windows.Forms.Label();
			this.flattenAssembliesCheckBox = new System.Windows.Forms.CheckBox();
			this.transmitVersionTxt = new System.Windows.Forms.TextBox();
			this.transmitVersionLbl = new System.Windows.Forms.Label();
			this.enableSMPCheckBox = new System.Windows.Forms.CheckBox();
			this.maintainWindowLocationCheckBox = new System.Windows.Forms.CheckBox();
			this.defaultMouseActionComboBox = new System.Windows.Forms.ComboBox();
			this.defaultMouseActionLbl = new System.Windows.Forms.Label();
			this.maintainFileAssociationsCheckBox = new System.Windows.Forms.CheckBox();
			this.setFileAssociationsBtn = new System.Windows.Forms.Button();
			this.runWarmupAppCheckBox = new System.Windows.Forms.CheckBox();
			this.receiveTransmitGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// sideBarDockingSideComboBox
			// 
			this.sideBarDockingSideComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.sideBarDockingSideComboBox.FormattingEnabled = true;
			this.sideBarDockingSideComboBox.Items.AddRange(new object[] {
            "Left",
            "Right"});
			this.sideBarDockingSideComboBox.Location = new System.Drawing.Point(199, 11);
			this.sideBarDockingSideComboBox.Name = "sideBarDockingSideComboBox";
			this.sideBarDockingSideComboBox.Size = new System.Drawing.Size(121, 21);
			this.sideBarDockingSideComboBox.TabIndex = 0;
			// 
			// sideBarDockingSideLbl
			// 
			this.sideBarDockingSideLbl.AutoSize = true;
			this.sideBarDockingSideLbl.BackColor = System.Drawing.Color.Transparent;
			this.sideBarDockingSideLbl.Location = new System.Drawing.Point(10, 14);
			this.sideBarDockingSideLbl.Name = "sideBarDockingSideLbl";
			this.sideBarDockingSideLbl.Size = new System.Drawing.Size(113, 13);
			this.sideBarDockingSideLbl.TabIndex = 1;
			this.sideBarDockingSideLbl.Text = "Sidebar Docking Side:";
			// 
			// receiveTransmitGroup
			// 
			this.receiveTransmitGroup.BackColor = System.Drawing.Color.Transparent;
			this.receiveTransmitGroup.Controls.Add(this.xtVersionExampleLbl);
			this.receiveTransmitGroup.Controls.Add(this.receiveUserFieldsCheckBox);
			this.receiveTransmitGroup.Controls.Add(this.attdefMismatchActionComboBox);
			this.receiveTransmitGroup.Controls.Add(this.attdefMismatchActionLbl);
			this.receiveTransmitGroup.Controls.Add(this.transmitNmnlGeomCheckBox);
			this.receiveTransmitGroup.Controls.Add(this.transmitUserFieldsCheckBox);
			this.receiveTransmitGroup.Controls.Add(this.transmitFormatComboBox);
			this.receiveTransmitGroup.Controls.Add(this.transmitFormatLbl);
			this.receiveTransmitGroup.Controls.Add(this.flattenAssembliesCheckBox);
			this.receiveTransmitGroup.Controls.Add(this.transmitVersionTxt);
			this.receiveTransmitGroup.Controls.Add(this.transmitVersionLbl);
			this.receiveTransmitGroup.Location = new System.Drawing.Point(3, 65);
			this.receiveTransmitGroup.Name = "receiveTransmitGroup";
			this.receiveTransmitGroup.Size = new System.Drawing.Size(458, 188);
			this.receiveTransmitGroup.TabIndex = 2;
			this.receiveTransmitGroup.TabStop = false;
			this.receiveTransmitGroup.Text = "Receive / Transmit Options";
			// 
			// xtVersionExampleLbl
			// 
			this.xtVersionExampleLbl.AutoSize = true;
			this.xtVersionExampleLbl.Location = new System.Drawing.Point(323, 47);
			this.xtVersionExampleLbl.Name = "xtVersionExampleLbl";
			this.xtVersionExampleLbl.Size = new System.Drawing.Size(103, 13);
			this.xtVersionExampleLbl.TabIndex = 10;
			this.xtVersionExampleLbl.Text = "(e.g. 18.1, 18.0, etc)";
			// 
			// receiveUserFieldsCheckBox
			// 
			this.receiveUserFieldsCheckBox.AutoSize = true;
			this.receiveUserFieldsCheckBox.Location = new System.Drawing.Point(10, 140);
			this.receiveUserFieldsCheckBox.Name = "receiveUserFieldsCheckBox";
			this.receiveUserFieldsCheckBox.Size = new System.Drawing.Size(121, 17);
			this.receiveUserFieldsCheckBox.TabIndex = 9;
			this.receiveUserFieldsCheckBox.Text = "Receive User Fields";
			this.receiveUserFieldsCheckBox.UseVisualStyleBackColor = true;
			// 
			// attdefMismatchActionComboBox
			// 
			this.attdefMismatchActionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.attdefMismatchActionComboBox.FormattingEnabled = true;
			this.attdefMismatchActionComboBox.Items.AddRange(new object[] {
            "Fail",
            "Ignore"});
			this.attdefMismatchActionComboBox.Location = new System.Drawing.Point(196, 158);
			this.attdefMismatchActionComboBox.Name = "attdefMismatchActionComboBox";
			this.attdefMismatchActionComboBox.Size = new System.Drawing.Size(121, 21);
			this.attdefMismatchActionComboBox.TabIndex = 8;
			// 
			// attdefMismatchActionLbl
			// 
			this.attdefMismatchActionLbl.AutoSize = true;
			this.attdefMismatchActionLbl.Location = new System.Drawing.Point(7, 161);
			this.attdefMismatchActionLbl.Name = "attdefMismatchActionLbl";
			this.attdefMismatchActionLbl.Size = new System.Drawing.Size(180, 13);
			this.attdefMismatchActionLbl.TabIndex = 7;
			this.attdefMismatchActionLbl.Text = "Action To Take On Attdef Mismatch:";
			// 
			// transmitNmnlGeomCheckBox
			// 
			this.transmitNmnlGeomCheckBox.AutoSize = true;
			this.transmitNmnlGeomCheckBox.Location = new System.Drawing.Point(10, 117);
			this.transmitNmnlGeomCheckBox.Name = "transmitNmnlGeomCheckBox";
			this.transmitNmnlGeomCheckBox.Size = new System.Drawing.Size(155, 17);
			this.transmitNmnlGeomCheckBox.TabIndex = 6;
			this.transmitNmnlGeomCheckBox.Text = "Transmit Nominal Geometry";
			this.transmitNmnlGeomCheckBox.UseVisualStyleBackColor = true;
			// 
			// transmitUserFieldsCheckBox
			// 
			this.transmitUserFieldsCheckBox.AutoSize = true;
			this.transmitUserFieldsCheckBox.Location = new System.Drawing.Point(10, 93);
			this.transmitUserFieldsCheckBox.Name = "transmitUserFieldsCheckBox";
			this.transmitUserFieldsCheckBox.Size = new System.Drawing.Size(121, 17);
			this.transmitUserFieldsCheckBox.TabIndex = 5;
			this.transmitUserFieldsCheckBox.Text = "Transmit User Fields";
			this.transmitUserFieldsCheckBox.UseVisualStyleBackColor = true;
			// 
			// transmitFormatComboBox
			// 
			this.transmitFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.transmitFormatComboBox.FormattingEnabled = true;
			this.transmitFormatComboBox.Items.AddRange(new object[] {
            "Text",
            "Binary",
            "Neutral"});
			this.transmitFormatComboBox.Location = new System.Drawing.Point(196, 17);
			this.transmitFormatComboBox.Name = "transmitFormatComboBox";
			this.transmitFormatComboBox.Size = new System.Drawing.Size(121, 21);
			this.transmitFormatComboBox.TabIndex = 4;
			// 
			// transmitFormatLbl
			// 
			this.transmitFormatLbl.AutoSize = true;
			this.transmitFormatLbl.Location = new System.Drawing.Point(7, 20);
			this.transmitFormatLbl.Name = "transmitFormatLbl";
			this.transmitFormatLbl.Size = new System.Drawing.Size(85, 13);
			this.transmitFormatLbl.TabIndex = 3;
			this.transmitFormatLbl.Text = "Transmit Format:";
			// 
			// flattenAssembliesCheckBox
			// 
			this.flattenAssembliesCheckBox.AutoSize = true;
			this.flattenAssembliesCheckBox.Location = new System.Drawing.Point(10, 70);
			this.flattenAssembliesCheckBox.Name = "flattenAssembliesCheckBox";
			this.flattenAssembliesCheckBox.Size = new System.Drawing.Size(173, 17);
			this.flattenAssembliesCheckBox.TabIndex = 2;
			this.flattenAssembliesCheckBox.Text = "Flatten Assemblies On Receive";
			this.flattenAssembliesCheckBox.UseVisualStyleBackColor = true;
			// 
			// transmitVersionTxt
			// 
			this.transmitVersionTxt.Location = new System.Drawing.Point(196, 44);
			this.transmitVersionTxt.Name = "transmitVersionTxt";
			this.transmitVersionTxt.Size = new System.Drawing.Size(121, 20);
			this.transmitVersionTxt.TabIndex = 1;
			// 
			// transmitVersionLbl
			// 
			this.transmitVersionLbl.AutoSize = true;
			this.transmitVersionLbl.Location = new System.Drawing.Point(7, 47);
			this.transmitVersionLbl.Name = "transmitVersionLbl";
			this.transmitVersionLbl.Size = new System.Drawing.Size(145, 13);
			this.transmitVersionLbl.TabIndex = 0;
			this.transmitVersionLbl.Text = "Transmit XT Data as Version:";
			// 
			// enableSMPCheckBox
			// 
			this.enableSMPCheckBox.AutoSize = true;
			this.enableSMPCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.enableSMPCheckBox.Location = new System.Drawing.Point(13, 259);
			this.enableSMPCheckBox.Name = "enableSMPCheckBox";
			this.enableSMPCheckBox.Size = new System.Drawing.Size(140, 17);
			this.enableSMPCheckBox.TabIndex = 3;
			this.enableSMPCheckBox.Text = "Enable SMP Processing";
			this.enableSMPCheckBox.UseVisualStyleBackColor = false;
			this.enableSMPCheckBox.CheckedChanged += new System.EventHandler(this.enableSMPCheckBox_CheckedChanged);
			// 
			// maintainWindowLocationCheckBox
			// 
			this.maintainWindowLocationCheckBox.AutoSize = true;
			this.maintainWindowLocationCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.maintainWindowLocationCheckBox.Location = new System.Drawing.Point(13, 282);
			this.maintainWindowLocationCheckBox.Name = "maintainWindowLocationCheckBox";
			this.maintainWindowLocationCheckBox.Size = new System.Drawing.Size(268, 17);
			this.maintainWindowLocationCheckBox.TabIndex = 6;
			this.maintainWindowLocationCheckBox.Text = "Maintain Main Window Location Between Sessions";
			this.maintainWindowLocationCheckBox.UseVisualStyleBackColor = false;
			// 
			// defaultMouseActionComboBox
			// 
			this.defaultMouseActionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.defaultMouseActionComboBox.FormattingEnabled = true;
			this.defaultMouseActionComboBox.Items.AddRange(new object[] {
            "Select",
            "Rotate",
            "Pan",
            "Transform Part",
            "Zoom",
            "Zoom To Selection"});
			this.defaultMouseActionComboBox.Location = new System.Drawing.Point(199, 38);
			this.defaultMouseActionComboBox.Name = "defaultMouseActionComboBox";
			this.defaultMouseActionComboBox.Size = new System.Drawing.Size(121, 21);
			this.defaultMouseActionComboBox.TabIndex = 7;
			// 
			// defaultMouseActionLbl
			// 
			this.defaultMouseActionLbl.AutoSize = true;
			this.defaultMouseActionLbl.BackColor = System.Drawing.Color.Transparent;
			this.defaultMouseActionLbl.Location = new System.Drawing.Point(10, 41);
			this.defaultMouseActionLbl.Name = "defaultMouseActionLbl";
			this.defaultMouseActionLbl.Size = new System.Drawing.Size(112, 13);
			this.defaultMouseActionLbl.TabIndex = 8;
			this.defaultMouseActionLbl.Text = "Default Mouse Action:";
			// 
			// maintainFileAssociationsCheckBox
			// 
			this.maintainFileAssociationsCheckBox.AutoSize = true;
			this.maintainFileAssociationsCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.maintainFileAssociationsCheckBox.Location = new System.Drawing.Point(13, 306);
			this.maintainFileAssociationsCheckBox.Name = "maintainFileAssociationsCheckBox";
			this.maintainFileAssociationsCheckBox.Size = new System.Drawing.Size(317, 17);
			this.maintainFileAssociationsCheckBox.TabIndex = 9;
			this.maintainFileAssociationsCheckBox.Text = "Maintain Selralia Workshop.Net File Associations on Startup";
			this.maintainFileAssociationsCheckBox.UseVisualStyleBackColor = false;
			// 
			// setFileAssociationsBtn
			// 
			this.setFileAssociationsBtn.Location = new System.Drawing.Point(334, 302);
			this.setFileAssociationsBtn.Name = "setFileAssociationsBtn";
			this.setFileAssociationsBtn.Size = new System.Drawing.Size(127, 23);
			this.setFileAssociationsBtn.TabIndex = 10;
			this.setFileAssociationsBtn.Text = "Set File Associations";
			this.setFileAssociationsBtn.UseVisualStyleBackColor = true;
			this.setFileAssociationsBtn.Click += new System.EventHandler(this.setFileAssociationsBtn_Click);
			// 
			// runWarmupAppCheckBox
			// 
			this.runWarmupAppCheckBox.AutoSize = true;
			this.runWarmupAppCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.runWarmupAppCheckBox.Location = new System.Drawing.Point(13, 329);
			this.runWarmupAppCheckBox.Name = "runWarmupAppCheckBox";
			this.runWarmupAppCheckBox.Size = new System.Drawing.Size(199, 17);
			this.runWarmupAppCheckBox.TabIndex = 11;
			this.runWarmupAppCheckBox.Text = "Run in Warmup Mode on User Login";
			this.runWarmupAppCheckBox.UseVisualStyleBackColor = false;
			// 
			// MainOptionsCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.runWarmupAppCheckBox);
			this.Controls.Add(this.setFileAssociationsBtn);
			this.Controls.Add(this.maintainFileAssociationsCheckBox);
			this.Controls.Add(this.defaultMouseActionLbl);
			this.Controls.Add(this.defaultMouseActionComboBox);
			this.Controls.Add(this.maintainWindowLocationCheckBox);
			this.Controls.Add(this.enableSMPCheckBox);
			this.Controls.Add(this.receiveTransmitGroup);
			this.Controls.Add(this.sideBarDockingSideLbl);
			this.Controls.Add(this.sideBarDockingSideComboBox);
			this.Name = "MainOptionsCtrl";
			this.Size = new System.Drawing.Size(464, 360);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainOptionsCtrl_Paint);
			this.receiveTransmitGroup.ResumeLayout(false);
			this.receiveTransmitGroup.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
