/*
 * Builds an options dialog from pages that plugins supply. The constructor empties the shared
 * ItemManager store for options items, raises ShowOptionsDialog synchronously so handlers can
 * register their pages, then reads the pages back and puts each control on its own tab. It then
 * enlarges the tab control and the form to fit the largest page. On OK, each page's CommitOptions
 * runs in tab order. Failures while building are wrapped in CreateOptionsException; failures while
 * committing go to ExceptionManager.RaiseAndRecover.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Framework.Plugins;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers;
using PelvaNex.Selralia.Workshop.GUI.Exceptions;
using PelvaNex.Selralia.Workshop.GUI.Properties;

namespace PelvaNex.Selralia.Workshop.GUI
{
    /// <summary>
    /// The options dialog. The pages are the options controls that the handlers of the
    /// ShowOptionsDialog event add, each on a tab named by its item; OK commits every page.
    /// </summary>
    public class WorkshopOptions : Form
    {
        private System.ComponentModel.IContainer components = null;

        GradientPanel backgroundGradientPanel;
        TabControl optionsTabControl;
        Button OKBtn;
        Button cancelBtn;

        /// <summary>
        /// The options pages, in the order of their tabs.
        /// </summary>
        private OptionsControlItemStruct[] m_OptionsItems = new OptionsControlItemStruct[0];

        /// <summary>
        /// Any failure while collecting the pages is wrapped in CreateOptionsException.
        /// </summary>
        public WorkshopOptions()
        {
            try
            {
                InitializeComponent();

                // Clear the item structures before asking the plugins for their pages
                ItemManager<OptionsControlItemStruct>.ClearItems();
                // The event is synchronous, so every handler has added its item before GetItems on
                // the next line reads the store.
                PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.ShowOptionsDialog));
                // If no handler adds a page, the array is empty, no tabs are created and the
                // dialog keeps its designer size.
                m_OptionsItems = ItemManager<OptionsControlItemStruct>.GetItems();

                for (int item = 0; item < m_OptionsItems.Length; item++)
                {
                    // The tab shows the item's Name, while its ID becomes the page's Name key.
                    TabPage page = new TabPage(m_OptionsItems[item].Name);
                    page.Name = m_OptionsItems[item].ID;
                    // An item that is not a Control throws InvalidCastException here, which the
                    // catch below wraps.
                    Control optionsControl = (Control)m_OptionsItems[item].Item;
                    optionsControl.Location = new Point(0, 0);
                    page.Controls.Add(optionsControl);
                    optionsTabControl.TabPages.Add(page);
                }

                // This must run after the loop, because it measures the controls in m_OptionsItems
                // against the tab control's current size.
                ResizeOptionsTabControl();
            }
            catch (Exception ex)
            {
                throw new CreateOptionsException(Resources.CouldNotCreateOptionsDialog,
                    Resources.CouldNotCreateOptionsDialogDebug, ex);
            }
        }

        /// <summary>
        /// Makes the tab control large enough for the largest page, and the dialog large
        /// enough for the tab control.
        /// </summary>
        private void ResizeOptionsTabControl()
        {
            try
            {
                Size largest = new Size(0, 0);
                for (int item = 0; item < m_OptionsItems.Length; item++)
                {
                    Control optionsControl = (Control)m_OptionsItems[item].Item;
                    largest.Width = Math.Max(largest.Width, optionsControl.Width);
                    largest.Height = Math.Max(largest.Height, optionsControl.Height);
                }

                // The tabs and borders take what the tab control has beyond its display area.
                Size border = optionsTabControl.Size - optionsTabControl.DisplayRectangle.Size;
                // Each dimension only grows. Example: tab control 376x288 with a 368x262 display
                // area gives a border of 8x26; a 400x300 page then needs 408x326.
                Size tabControlSize = new Size(Math.Max(largest.Width + border.Width, optionsTabControl.Width),
                    Math.Max(largest.Height + border.Height, optionsTabControl.Height));
                // The form grows by the same amount as the tab control needs, here 32x38. The tab
                // control is anchored on all sides, so it stretches by that amount, and the
                // bottom-right anchored buttons move with it.
                this.ClientSize = this.ClientSize + (tabControlSize - optionsTabControl.Size);
            }
            catch (Exception ex)
            {
                throw new CreateOptionsException(Resources.CouldNotResizeOptionsTabControl,
                    Resources.CouldNotResizeOptionsTabControlDebug, ex);
            }
        }

        /// <summary>
        /// Commits the options of every page; the first page that fails stops the rest.
        /// </summary>
        private void OKBtn_Click(object sender, EventArgs e)
        {
            try
            {
                for (int item = 0; item < m_OptionsItems.Length; item++)
                {
                    // Pages before a failing page keep their committed options, and later pages
                    // are not committed.
                    m_OptionsItems[item].Item.CommitOptions();
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.RaiseAndRecover(new CommitOptionsException(Resources.CouldNotCommitOptions,
                    Resources.CouldNotCommitOptionsDebug, ex));
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.backgroundGradientPanel = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.optionsTabControl = new System.Windows.Forms.TabControl();
            this.OKBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.backgroundGradientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundGradientPanel
            // 
            this.backgroundGradientPanel.Angle = 90;
            this.backgroundGradientPanel.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.backgroundGradientPanel.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(122)))), ((int)(((byte)(201)))));
            this.backgroundGradientPanel.Controls.Add(this.optionsTabControl);
            this.backgroundGradientPanel.Controls.Add(this.OKBtn);
            this.backgroundGradientPanel.Controls.Add(this.cancelBtn);
            this.backgroundGradientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.backgroundGradientPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Name = "backgroundGradientPanel";
            this.backgroundGradientPanel.RadialCentre = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Size = new System.Drawing.Size(400, 340);
            this.backgroundGradientPanel.TabIndex = 0;
            // 
            // optionsTabControl
            // 
            this.optionsTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsTabControl.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.optionsTabControl.Location = new System.Drawing.Point(12, 12);
            this.optionsTabControl.Name = "optionsTabControl";
            this.optionsTabControl.SelectedIndex = 0;
            this.optionsTabControl.Size = new System.Drawing.Size(376, 288);
            this.optionsTabControl.TabIndex = 0;
            // 
            // OKBtn
            // 
            this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(308, 308);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(80, 22);
            this.OKBtn.TabIndex = 1;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(222, 308);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(80, 22);
            this.cancelBtn.TabIndex = 2;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // WorkshopOptions
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(400, 340);
            this.Controls.Add(this.backgroundGradientPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = Resources.Workshop;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WorkshopOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.backgroundGradientPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
