namespace PelvaNex.Selralia.Workshop.GUI
{
	#region Namespace Level Import Directives

	using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	#endregion

	/// <summary>
	/// Summary description for SelectAllDialog.
	/// </summary>
	public class SelectAllDialog : System.Windows.Forms.Form
	{
		#region Constructor(s)

		public SelectAllDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#endregion

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button OKBtn;
		private GradientPanel backgroundGradientPanel;
		private System.Windows.Forms.Button cancelBtn;
		private GradientPanel mainGradientPanel;
		private System.Windows.Forms.Label listOfNodeIDsToSelectLbl;
		private CheckBox pointsCheckBox;
		private CheckBox surfacesCheckBox;
		private CheckBox curvesCheckBox;
		private CheckBox verticesCheckBox;
		private CheckBox edgesCheckBox;
		private CheckBox facesCheckBox;
		private CheckBox assembliesCheckBox;
		private CheckBox bodiesCheckBox;

		#region Public Methods (and Properties)

		public bool Bodies
		{
			get
			{
				return bodiesCheckBox.Checked;
			}
			set
			{
				bodiesCheckBox.Checked = value;
			}
		}

		public bool Assemblies
		{
			get
			{
				return assembliesCheckBox.Checked;
			}
			set
			{
				assembliesCheckBox.Checked = value;
			}
		}

		public bool Faces
		{
			get
			{
				return facesCheckBox.Checked;
			}
			set
			{
				facesCheckBox.Checked = value;
			}
		}

		public bool Edges
		{
			get
			{
				return edgesCheckBox.Checked;
			}
			set
			{
				edgesCheckBox.Checked = value;
			}
		}

		public bool Vertices
		{
			get
			{
				return verticesCheckBox.Checked;
			}
			set
			{
				verticesCheckBox.Checked = value;
			}
		}

		public bool Curves
		{
			get
			{
				return curvesCheckBox.Checked;
			}
			set
			{
				curvesCheckBox.Checked = value;
			}
		}

		public bool Surfaces
		{
			get
			{
				return surfacesCheckBox.Checked;
			}
			set
			{
				surfacesCheckBox.Checked = value;
			}
		}
		public bool Points
		{
			get
			{
				return pointsCheckBox.Checked;
			}
			set
			{
				pointsCheckBox.Checked = value;
			}
		}

		#endregion

		#region Protected Methods (and Properties)

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Private Methods (and Properties)

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectAllDialog));
			this.OKBtn = new Button();
			this.backgroundGradientPanel = new GradientPanel();
			this.cancelBtn = new Button();
			this.mainGradientPanel = new GradientPanel();
			this.pointsCheckBox = new CheckBox();
			this.surfacesCheckBox = new CheckBox();
			this.curvesCheckBox = new CheckBox();
			this.verticesCheckBox = new CheckBox();
			this.edgesCheckBox = new CheckBox();
			this.facesCheckBox = new CheckBox();
			this.assembliesCheckBox = new CheckBox();
			this.bodiesCheckBox = new CheckBox();
			this.listOfNodeIDsToSelectLbl = new System.Windows.Forms.Label();
			this.backgroundGradientPanel.SuspendLayout();
			this.mainGradientPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// OKBtn
			// 
			this.OKBtn.DialogResult = DialogResult.OK;
			this.OKBtn.Location = new System.Drawing.Point(166, 151);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(80, 22);
			this.OKBtn.TabIndex = 3;
			this.OKBtn.Text = "OK";
			this.OKBtn.UseVisualStyleBackColor = true;
			// 
			// backgroundGradientPanel
			// 
			this.backgroundGradientPanel.Angle = 90F;
			this.backgroundGradientPanel.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
			this.backgroundGradientPanel.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(122)))), ((int)(((byte)(201)))));
			this.backgroundGradientPanel.Controls.Add(this.cancelBtn);
			this.backgroundGradientPanel.Controls.Add(this.OKBtn);
			this.backgroundGradientPanel.Controls.Add(this.mainGradientPanel);
			this.backgroundGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
			this.backgroundGradientPanel.Location = new System.Drawing.Point(0, 0);
			this.backgroundGradientPanel.Name = "backgroundGradientPanel";
			this.backgroundGradientPanel.RadialCentre = new System.Drawing.Point(0, 0);
			this.backgroundGradientPanel.Size = new System.Drawing.Size(264, 184);
			this.backgroundGradientPanel.TabIndex = 2;
			// 
			// cancelBtn
			// 
			this.cancelBtn.DialogResult = DialogResult.Cancel;
			this.cancelBtn.Location = new System.Drawing.Point(85, 151);
			this.cancelBtn.Name = "cancelBtn";
			this.cancelBtn.Size = new System.Drawing.Size(75, 23);
			this.cancelBtn.TabIndex = 4;
			this.cancelBtn.Text = "Cancel";
			this.cancelBtn.UseVisualStyleBackColor = true;
			// 
			// mainGradientPanel
			// 
			this.mainGradientPanel.Angle = 90F;
			this.mainGradientPanel.BackColor = System.Drawing.Color.Transparent;
			this.mainGradientPanel.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
			this.mainGradientPanel.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(208)))), ((int)(((byte)(241)))));
			this.mainGradientPanel.Controls.Add(this.pointsCheckBox);
			this.mainGradientPanel.Controls.Add(this.surfacesCheckBox);
			this.mainGradientPanel.Controls.Add(this.curvesCheckBox);
			this.mainGradientPanel.Controls.Add(this.verticesCheckBox);
			this.mainGradientPanel.Controls.Add(this.edgesCheckBox);
			this.mainGradientPanel.Controls.Add(this.facesCheckBox);
			this.mainGradientPanel.Controls.Add(this.assembliesCheckBox);
			this.mainGradientPanel.Controls.Add(this.bodiesCheckBox);
			this.mainGradientPanel.Controls.Add(this.listOfNodeIDsToSelectLbl);
			this.mainGradientPanel.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.mainGradientPanel.ForeColor = System.Drawing.Color.FromArgb(0, 61, 178);
			this.mainGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
			this.mainGradientPanel.Location = new System.Drawing.Point(13, 12);
			this.mainGradientPanel.Name = "mainGradientPanel";
			this.mainGradientPanel.RadialCentre = new System.Drawing.Point(0, 0);
			this.mainGradientPanel.Size = new System.Drawing.Size(233, 133);
			this.mainGradientPanel.TabIndex = 2;
			// 
			// pointsCheckBox
			// 
			this.pointsCheckBox.AutoSize = true;
			this.pointsCheckBox.Location = new System.Drawing.Point(145, 98);
			this.pointsCheckBox.Name = "pointsCheckBox";
			this.pointsCheckBox.Size = new System.Drawing.Size(55, 17);
			this.pointsCheckBox.TabIndex = 9;
			this.pointsCheckBox.Text = "Points";
			this.pointsCheckBox.UseVisualStyleBackColor = true;
			// 
			// surfacesCheckBox
			// 
			this.surfacesCheckBox.AutoSize = true;
			this.surfacesCheckBox.Location = new System.Drawing.Point(145, 74);
			this.surfacesCheckBox.Name = "surfacesCheckBox";
			this.surfacesCheckBox.Size = new System.Drawing.Size(68, 17);
			this.surfacesCheckBox.TabIndex = 8;
			this.surfacesCheckBox.Text = "Surfaces";
			this.surfacesCheckBox.UseVisualStyleBackColor = true;
			// 
			// curvesCheckBox
			// 
			this.curvesCheckBox.AutoSize = true;
			this.curvesCheckBox.Location = new System.Drawing.Point(145, 50);
			this.curvesCheckBox.Name = "curvesCheckBox";
			this.curvesCheckBox.Size = new System.Drawing.Size(60, 17);
			this.curvesCheckBox.TabIndex = 7;
			this.curvesCheckBox.Text = "Curves";
			this.curvesCheckBox.UseVisualStyleBackColor = true;
			// 
			// verticesCheckBox
			// 
			this.verticesCheckBox.AutoSize = true;
			this.verticesCheckBox.Location = new System.Drawing.Point(145, 26);
			this.verticesCheckBox.Name = "verticesCheckBox";
			this.verticesCheckBox.Size = new System.Drawing.Size(64, 17);
			this.verticesCheckBox.TabIndex = 6;
			this.verticesCheckBox.Text = "Vertices";
			this.verticesCheckBox.UseVisualStyleBackColor = true;
			// 
			// edgesCheckBox
			// 
			this.edgesCheckBox.AutoSize = true;
			this.edgesCheckBox.Location = new System.Drawing.Point(7, 98);
			this.edgesCheckBox.Name = "edgesCheckBox";
			this.edgesCheckBox.Size = new System.Drawing.Size(55, 17);
			this.edgesCheckBox.TabIndex = 5;
			this.edgesCheckBox.Text = "Edges";
			this.edgesCheckBox.UseVisualStyleBackColor = true;
			// 
			// facesCheckBox
			// 
			this.facesCheckBox.AutoSize = true;
			this.facesCheckBox.Location = new System.Drawing.Point(7, 74);
			this.facesCheckBox.Name = "facesCheckBox";
			this.facesCheckBox.Size = new System.Drawing.Size(54, 17);
			this.facesCheckBox.TabIndex = 4;
			this.facesCheckBox.Text = "Faces";
			this.facesCheckBox.UseVisualStyleBackColor = true;
			// 
			// assembliesCheckBox
			// 
			this.assembliesCheckBox.AutoSize = true;
			this.assembliesCheckBox.Location = new System.Drawing.Point(7, 50);
			this.assembliesCheckBox.Name = "assembliesCheckBox";
			this.assembliesCheckBox.Size = new System.Drawing.Size(78, 17);
			this.assembliesCheckBox.TabIndex = 3;
			this.assembliesCheckBox.Text = "Assemblies";
			this.assembliesCheckBox.UseVisualStyleBackColor = true;
			// 
			// bodiesCheckBox
			// 
			this.bodiesCheckBox.AutoSize = true;
			this.bodiesCheckBox.Location = new System.Drawing.Point(7, 26);
			this.bodiesCheckBox.Name = "bodiesCheckBox";
			this.bodiesCheckBox.Size = new System.Drawing.Size(57, 17);
			this.bodiesCheckBox.TabIndex = 2;
			this.bodiesCheckBox.Text = "Bodies";
			this.bodiesCheckBox.UseVisualStyleBackColor = true;
			// 
			// listOfNodeIDsToSelectLbl
			// 
			this.listOfNodeIDsToSelectLbl.Location = new System.Drawing.Point(6, 4);
			this.listOfNodeIDsToSelectLbl.Name = "listOfNodeIDsToSelectLbl";
			this.listOfNodeIDsToSelectLbl.Size = new System.Drawing.Size(350, 15);
			this.listOfNodeIDsToSelectLbl.TabIndex = 1;
			this.listOfNodeIDsToSelectLbl.Text = "Select all entities of the following classes:";
			// 
			// SelectAllDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(263, 183);
			this.Controls.Add(this.backgroundGradientPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(271, 217);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(271, 217);
			this.Name = "SelectAllDialog";
			this.Text = "Select All Entities";
			this.backgroundGradientPanel.ResumeLayout(false);
			this.mainGradientPanel.ResumeLayout(false);
			this.mainGradientPanel.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
