namespace PelvaNex.Selralia.Workshop.GUI
{
    partial class ColourOptionsCtrl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.geometryColourButton = new System.Windows.Forms.Button();
            this.silhouetteLineColourButton = new System.Windows.Forms.Button();
            this.geometryColourLbl = new System.Windows.Forms.Label();
            this.useDifferentSilhouetteLineColourCheckBox = new System.Windows.Forms.CheckBox();
            this.hiddenLineColourButton = new System.Windows.Forms.Button();
            this.visibleLineColourButton = new System.Windows.Forms.Button();
            this.silhouetteLineColourLbl = new System.Windows.Forms.Label();
            this.useDifferentHiddenLineColourCheckBox = new System.Windows.Forms.CheckBox();
            this.selectedColourButton = new System.Windows.Forms.Button();
            this.hiddenLineColourLbl = new System.Windows.Forms.Label();
            this.bodyColourButton = new System.Windows.Forms.Button();
            this.backgroundColourButton = new System.Windows.Forms.Button();
            this.backgroundColourLbl = new System.Windows.Forms.Label();
            this.enableBackgroundGradientCheckBox = new System.Windows.Forms.CheckBox();
            this.bodyColourLbl = new System.Windows.Forms.Label();
            this.visibleLineColourLbl = new System.Windows.Forms.Label();
            this.selectedColourLbl = new System.Windows.Forms.Label();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.secondaryBackgroundColourButton = new System.Windows.Forms.Button();
            this.secondaryBackgroundColourLbl = new System.Windows.Forms.Label();
            this.toleranceBubbleColourButton = new System.Windows.Forms.Button();
            this.toleranceBubbleColourLbl = new System.Windows.Forms.Label();
            this.invisibleLineColourButton = new System.Windows.Forms.Button();
            this.useDifferentInvisibleLineColourCheckBox = new System.Windows.Forms.CheckBox();
            this.invisibleLineColourLbl = new System.Windows.Forms.Label();
            this.curveGeometryColourButton = new System.Windows.Forms.Button();
            this.curveGeometryColourLbl = new System.Windows.Forms.Label();
            this.surfaceGeometryColourButton = new System.Windows.Forms.Button();
            this.surfaceGeometryColourLbl = new System.Windows.Forms.Label();
            this.dynHighColourLbl = new System.Windows.Forms.Label();
            this.dynamicHighlightColourbutton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // geometryColourButton
            // 
            this.geometryColourButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.geometryColourButton.Location = new System.Drawing.Point(218, 313);
            this.geometryColourButton.Name = "geometryColourButton";
            this.geometryColourButton.Size = new System.Drawing.Size(66, 23);
            this.geometryColourButton.TabIndex = 32;
            this.geometryColourButton.UseVisualStyleBackColor = true;
            this.geometryColourButton.Click += new System.EventHandler(this.geometryColourButton_Click);
            // 
            // silhouetteLineColourButton
            // 
            this.silhouetteLineColourButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.silhouetteLineColourButton.Location = new System.Drawing.Point(218, 261);
            this.silhouetteLineColourButton.Name = "silhouetteLineColourButton";
            this.silhouetteLineColourButton.Size = new System.Drawing.Size(66, 23);
            this.silhouetteLineColourButton.TabIndex = 31;
            this.silhouetteLineColourButton.UseVisualStyleBackColor = true;
            this.silhouetteLineColourButton.Click += new System.EventHandler(this.silhouetteLineColourButton_Click);
            // 
            // geometryColourLbl
            // 
            this.geometryColourLbl.AutoSize = true;
            this.geometryColourLbl.Location = new System.Drawing.Point(10, 318);
            this.geometryColourLbl.Name = "geometryColourLbl";
            this.geometryColourLbl.Size = new System.Drawing.Size(128, 13);
            this.geometryColourLbl.TabIndex = 23;
            this.geometryColourLbl.Text = "General Geometry Colour:";
            // 
            // useDifferentSilhouetteLineColourCheckBox
            // 
            this.useDifferentSilhouetteLineColourCheckBox.AutoSize = true;
            this.useDifferentSilhouetteLineColourCheckBox.Location = new System.Drawing.Point(13, 291);
            this.useDifferentSilhouetteLineColourCheckBox.Name = "useDifferentSilhouetteLineColourCheckBox";
            this.useDifferentSilhouetteLineColourCheckBox.Size = new System.Drawing.Size(346, 17);
            this.useDifferentSilhouetteLineColourCheckBox.TabIndex = 27;
            this.useDifferentSilhouetteLineColourCheckBox.Text = "Use Different Silhouette Line Colour (in Wireframe + Silhouette view)";
            this.useDifferentSilhouetteLineColourCheckBox.UseVisualStyleBackColor = true;
            // 
            // hiddenLineColourButton
            // 
            this.hiddenLineColourButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.hiddenLineColourButton.Location = new System.Drawing.Point(218, 157);
            this.hiddenLineColourButton.Name = "hiddenLineColourButton";
            this.hiddenLineColourButton.Size = new System.Drawing.Size(66, 23);
            this.hiddenLineColourButton.TabIndex = 30;
            this.hiddenLineColourButton.UseVisualStyleBackColor = true;
            this.hiddenLineColourButton.Click += new System.EventHandler(this.hiddenLineColourButton_Click);
            // 
            // visibleLineColourButton
            // 
            this.visibleLineColourButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.visibleLineColourButton.Location = new System.Drawing.Point(218, 128);
            this.visibleLineColourButton.Name = "visibleLineColourButton";
            this.visibleLineColourButton.Size = new System.Drawing.Size(66, 23);
            this.visibleLineColourButton.TabIndex = 29;
            this.visibleLineColourButton.UseVisualStyleBackColor = true;
            this.visibleLineColourButton.Click += new System.EventHandler(this.visibleLineColourButton_Click);
            // 
            // silhouetteLineColourLbl
            // 
            this.silhouetteLineColourLbl.AutoSize = true;
            this.silhouetteLineColourLbl.Location = new System.Drawing.Point(10, 266);
            this.silhouetteLineColourLbl.Name = "silhouetteLineColourLbl";
            this.silhouetteLineColourLbl.Size = new System.Drawing.Size(113, 13);
            this.silhouetteLineColourLbl.TabIndex = 22;
            this.silhouetteLineColourLbl.Text = "Silhouette Line Colour:";
            // 
            // useDifferentHiddenLineColourCheckBox
            // 
            this.useDifferentHiddenLineColourCheckBox.AutoSize = true;
            this.useDifferentHiddenLineColourCheckBox.Location = new System.Drawing.Point(13, 186);
            this.useDifferentHiddenLineColourCheckBox.Name = "useDifferentHiddenLineColourCheckBox";
            this.useDifferentHiddenLineColourCheckBox.Size = new System.Drawing.Size(333, 17);
            this.useDifferentHiddenLineColourCheckBox.TabIndex = 26;
            this.useDifferentHiddenLineColourCheckBox.Text = "Use Different Hidden Line Colour (in Wireframe + Silhouette view)";
            this.useDifferentHiddenLineColourCheckBox.UseVisualStyleBackColor = true;
            // 
            // selectedColourButton
            // 
            this.selectedColourButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.selectedColourButton.Location = new System.Drawing.Point(218, 68);
            this.selectedColourButton.Name = "selectedColourButton";
            this.selectedColourButton.Size = new System.Drawing.Size(66, 23);
            this.selectedColourButton.TabIndex = 28;
            this.selectedColourButton.UseVisualStyleBackColor = true;
            this.selectedColourButton.Click += new System.EventHandler(this.selectedColourButton_Click);
            // 
            // hiddenLineColourLbl
            // 
            this.hiddenLineColourLbl.AutoSize = true;
            this.hiddenLineColourLbl.Location = new System.Drawing.Point(10, 162);
            this.hiddenLineColourLbl.Name = "hiddenLineColourLbl";
            this.hiddenLineColourLbl.Size = new System.Drawing.Size(100, 13);
            this.hiddenLineColourLbl.TabIndex = 21;
            this.hiddenLineColourLbl.Text = "Hidden Line Colour:";
            // 
            // bodyColourButton
            // 
            this.bodyColourButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bodyColourButton.Location = new System.Drawing.Point(218, 38);
            this.bodyColourButton.Name = "bodyColourButton";
            this.bodyColourButton.Size = new System.Drawing.Size(66, 23);
            this.bodyColourButton.TabIndex = 25;
            this.bodyColourButton.UseVisualStyleBackColor = true;
            this.bodyColourButton.Click += new System.EventHandler(this.bodyColourButton_Click);
            // 
            // backgroundColourButton
            // 
            this.backgroundColourButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.backgroundColourButton.Location = new System.Drawing.Point(218, 9);
            this.backgroundColourButton.Name = "backgroundColourButton";
            this.backgroundColourButton.Size = new System.Drawing.Size(66, 23);
            this.backgroundColourButton.TabIndex = 19;
            this.backgroundColourButton.UseVisualStyleBackColor = true;
            this.backgroundColourButton.Click += new System.EventHandler(this.backgroundColourButton_Click);
            // 
            // backgroundColourLbl
            // 
            this.backgroundColourLbl.AutoSize = true;
            this.backgroundColourLbl.Location = new System.Drawing.Point(10, 14);
            this.backgroundColourLbl.Name = "backgroundColourLbl";
            this.backgroundColourLbl.Size = new System.Drawing.Size(101, 13);
            this.backgroundColourLbl.TabIndex = 18;
            this.backgroundColourLbl.Text = "Background Colour:";
            // 
            // enableBackgroundGradientCheckBox
            // 
            this.enableBackgroundGradientCheckBox.AutoSize = true;
            this.enableBackgroundGradientCheckBox.Location = new System.Drawing.Point(13, 459);
            this.enableBackgroundGradientCheckBox.Name = "enableBackgroundGradientCheckBox";
            this.enableBackgroundGradientCheckBox.Size = new System.Drawing.Size(163, 17);
            this.enableBackgroundGradientCheckBox.TabIndex = 24;
            this.enableBackgroundGradientCheckBox.Text = "Enable Background Gradient";
            this.enableBackgroundGradientCheckBox.UseVisualStyleBackColor = true;
            this.enableBackgroundGradientCheckBox.Visible = false;
            // 
            // bodyColourLbl
            // 
            this.bodyColourLbl.AutoSize = true;
            this.bodyColourLbl.Location = new System.Drawing.Point(10, 43);
            this.bodyColourLbl.Name = "bodyColourLbl";
            this.bodyColourLbl.Size = new System.Drawing.Size(67, 13);
            this.bodyColourLbl.TabIndex = 16;
            this.bodyColourLbl.Text = "Body Colour:";
            // 
            // visibleLineColourLbl
            // 
            this.visibleLineColourLbl.AutoSize = true;
            this.visibleLineColourLbl.Location = new System.Drawing.Point(10, 133);
            this.visibleLineColourLbl.Name = "visibleLineColourLbl";
            this.visibleLineColourLbl.Size = new System.Drawing.Size(96, 13);
            this.visibleLineColourLbl.TabIndex = 20;
            this.visibleLineColourLbl.Text = "Visible Line Colour:";
            // 
            // selectedColourLbl
            // 
            this.selectedColourLbl.AutoSize = true;
            this.selectedColourLbl.Location = new System.Drawing.Point(10, 73);
            this.selectedColourLbl.Name = "selectedColourLbl";
            this.selectedColourLbl.Size = new System.Drawing.Size(85, 13);
            this.selectedColourLbl.TabIndex = 17;
            this.selectedColourLbl.Text = "Selected Colour:";
            // 
            // colorDialog
            // 
            this.colorDialog.AnyColor = true;
            // 
            // secondaryBackgroundColourButton
            // 
            this.secondaryBackgroundColourButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.secondaryBackgroundColourButton.Location = new System.Drawing.Point(218, 429);
            this.secondaryBackgroundColourButton.Name = "secondaryBackgroundColourButton";
            this.secondaryBackgroundColourButton.Size = new System.Drawing.Size(66, 23);
            this.secondaryBackgroundColourButton.TabIndex = 34;
            this.secondaryBackgroundColourButton.UseVisualStyleBackColor = true;
            this.secondaryBackgroundColourButton.Visible = false;
            this.secondaryBackgroundColourButton.Click += new System.EventHandler(this.secondaryBackgroundColourButton_Click);
            // 
            // secondaryBackgroundColourLbl
            // 
            this.secondaryBackgroundColourLbl.AutoSize = true;
            this.secondaryBackgroundColourLbl.Location = new System.Drawing.Point(10, 434);
            this.secondaryBackgroundColourLbl.Name = "secondaryBackgroundColourLbl";
            this.secondaryBackgroundColourLbl.Size = new System.Drawing.Size(155, 13);
            this.secondaryBackgroundColourLbl.TabIndex = 33;
            this.secondaryBackgroundColourLbl.Text = "Secondary Background Colour:";
            this.secondaryBackgroundColourLbl.Visible = false;
            // 
            // toleranceBubbleColourButton
            // 
            this.toleranceBubbleColourButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toleranceBubbleColourButton.Location = new System.Drawing.Point(218, 400);
            this.toleranceBubbleColourButton.Name = "toleranceBubbleColourButton";
            this.toleranceBubbleColourButton.Size = new System.Drawing.Size(66, 23);
            this.toleranceBubbleColourButton.TabIndex = 35;
            this.toleranceBubbleColourButton.UseVisualStyleBackColor = true;
            this.toleranceBubbleColourButton.Click += new System.EventHandler(this.toleranceBubbleColourButton_Click);
            // 
            // toleranceBubbleColourLbl
            // 
            this.toleranceBubbleColourLbl.AutoSize = true;
            this.toleranceBubbleColourLbl.Location = new System.Drawing.Point(10, 405);
            this.toleranceBubbleColourLbl.Name = "toleranceBubbleColourLbl";
            this.toleranceBubbleColourLbl.Size = new System.Drawing.Size(127, 13);
            this.toleranceBubbleColourLbl.TabIndex = 36;
            this.toleranceBubbleColourLbl.Text = "Tolerance Bubble Colour:";
            // 
            // invisibleLineColourButton
            // 
            this.invisibleLineColourButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.invisibleLineColourButton.Location = new System.Drawing.Point(218, 209);
            this.invisibleLineColourButton.Name = "invisibleLineColourButton";
            this.invisibleLineColourButton.Size = new System.Drawing.Size(66, 23);
            this.invisibleLineColourButton.TabIndex = 39;
            this.invisibleLineColourButton.UseVisualStyleBackColor = true;
            this.invisibleLineColourButton.Click += new System.EventHandler(this.invisibleLineColourButton_Click);
            // 
            // useDifferentInvisibleLineColourCheckBox
            // 
            this.useDifferentInvisibleLineColourCheckBox.AutoSize = true;
            this.useDifferentInvisibleLineColourCheckBox.Location = new System.Drawing.Point(13, 238);
            this.useDifferentInvisibleLineColourCheckBox.Name = "useDifferentInvisibleLineColourCheckBox";
            this.useDifferentInvisibleLineColourCheckBox.Size = new System.Drawing.Size(337, 17);
            this.useDifferentInvisibleLineColourCheckBox.TabIndex = 38;
            this.useDifferentInvisibleLineColourCheckBox.Text = "Use Different Invisible Line Colour (in Wireframe + Silhouette view)";
            this.useDifferentInvisibleLineColourCheckBox.UseVisualStyleBackColor = true;
            // 
            // invisibleLineColourLbl
            // 
            this.invisibleLineColourLbl.AutoSize = true;
            this.invisibleLineColourLbl.Location = new System.Drawing.Point(10, 214);
            this.invisibleLineColourLbl.Name = "invisibleLineColourLbl";
            this.invisibleLineColourLbl.Size = new System.Drawing.Size(104, 13);
            this.invisibleLineColourLbl.TabIndex = 37;
            this.invisibleLineColourLbl.Text = "Invisible Line Colour:";
            // 
            // curveGeometryColourButton
            // 
            this.curveGeometryColourButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.curveGeometryColourButton.Location = new System.Drawing.Point(218, 342);
            this.curveGeometryColourButton.Name = "curveGeometryColourButton";
            this.curveGeometryColourButton.Size = new System.Drawing.Size(66, 23);
            this.curveGeometryColourButton.TabIndex = 41;
            this.curveGeometryColourButton.UseVisualStyleBackColor = true;
            this.curveGeometryColourButton.Click += new System.EventHandler(this.curveGeometryColourButton_Click);
            // 
            // curveGeometryColourLbl
            // 
            this.curveGeometryColourLbl.AutoSize = true;
            this.curveGeometryColourLbl.Location = new System.Drawing.Point(10, 347);
            this.curveGeometryColourLbl.Name = "curveGeometryColourLbl";
            this.curveGeometryColourLbl.Size = new System.Drawing.Size(119, 13);
            this.curveGeometryColourLbl.TabIndex = 40;
            this.curveGeometryColourLbl.Text = "Curve Geometry Colour:";
            // 
            // surfaceGeometryColourButton
            // 
            this.surfaceGeometryColourButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.surfaceGeometryColourButton.Location = new System.Drawing.Point(218, 371);
            this.surfaceGeometryColourButton.Name = "surfaceGeometryColourButton";
            this.surfaceGeometryColourButton.Size = new System.Drawing.Size(66, 23);
            this.surfaceGeometryColourButton.TabIndex = 43;
            this.surfaceGeometryColourButton.UseVisualStyleBackColor = true;
            this.surfaceGeometryColourButton.Click += new System.EventHandler(this.surfaceGeometryColourButton_Click);
            // 
            // surfaceGeometryColourLbl
            // 
            this.surfaceGeometryColourLbl.AutoSize = true;
            this.surfaceGeometryColourLbl.Location = new System.Drawing.Point(10, 376);
            this.surfaceGeometryColourLbl.Name = "surfaceGeometryColourLbl";
            this.surfaceGeometryColourLbl.Size = new System.Drawing.Size(128, 13);
            this.surfaceGeometryColourLbl.TabIndex = 42;
            this.surfaceGeometryColourLbl.Text = "Surface Geometry Colour:";
            // 
            // dynHighColourLbl
            // 
            this.dynHighColourLbl.AutoSize = true;
            this.dynHighColourLbl.Location = new System.Drawing.Point(10, 102);
            this.dynHighColourLbl.Name = "dynHighColourLbl";
            this.dynHighColourLbl.Size = new System.Drawing.Size(128, 13);
            this.dynHighColourLbl.TabIndex = 44;
            this.dynHighColourLbl.Text = "Dynamic Highlight Colour:";
            // 
            // dynamicHighlightColourbutton
            // 
            this.dynamicHighlightColourbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dynamicHighlightColourbutton.Location = new System.Drawing.Point(218, 97);
            this.dynamicHighlightColourbutton.Name = "dynamicHighlightColourbutton";
            this.dynamicHighlightColourbutton.Size = new System.Drawing.Size(66, 23);
            this.dynamicHighlightColourbutton.TabIndex = 45;
            this.dynamicHighlightColourbutton.UseVisualStyleBackColor = true;
            this.dynamicHighlightColourbutton.Click += new System.EventHandler(this.dynamicHighlightColourbutton_Click);
            // 
            // ColourOptionsCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dynamicHighlightColourbutton);
            this.Controls.Add(this.dynHighColourLbl);
            this.Controls.Add(this.surfaceGeometryColourButton);
            this.Controls.Add(this.surfaceGeometryColourLbl);
            this.Controls.Add(this.curveGeometryColourButton);
            this.Controls.Add(this.curveGeometryColourLbl);
            this.Controls.Add(this.invisibleLineColourButton);
            this.Controls.Add(this.useDifferentInvisibleLineColourCheckBox);
            this.Controls.Add(this.invisibleLineColourLbl);
            this.Controls.Add(this.toleranceBubbleColourLbl);
            this.Controls.Add(this.toleranceBubbleColourButton);
            this.Controls.Add(this.secondaryBackgroundColourButton);
            this.Controls.Add(this.secondaryBackgroundColourLbl);
            this.Controls.Add(this.geometryColourButton);
            this.Controls.Add(this.silhouetteLineColourButton);
            this.Controls.Add(this.geometryColourLbl);
            this.Controls.Add(this.useDifferentSilhouetteLineColourCheckBox);
            this.Controls.Add(this.hiddenLineColourButton);
            this.Controls.Add(this.visibleLineColourButton);
            this.Controls.Add(this.silhouetteLineColourLbl);
            this.Controls.Add(this.useDifferentHiddenLineColourCheckBox);
            this.Controls.Add(this.selectedColourButton);
            this.Controls.Add(this.hiddenLineColourLbl);
            this.Controls.Add(this.bodyColourButton);
            this.Controls.Add(this.backgroundColourButton);
            this.Controls.Add(this.backgroundColourLbl);
            this.Controls.Add(this.enableBackgroundGradientCheckBox);
            this.Controls.Add(this.bodyColourLbl);
            this.Controls.Add(this.visibleLineColourLbl);
            this.Controls.Add(this.selectedColourLbl);
            this.Name = "ColourOptionsCtrl";
            this.Size = new System.Drawing.Size(362, 493);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ColourOptionsCtrl_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button geometryColourButton;
        private System.Windows.Forms.Button silhouetteLineColourButton;
        private System.Windows.Forms.Label geometryColourLbl;
        private System.Windows.Forms.CheckBox useDifferentSilhouetteLineColourCheckBox;
        private System.Windows.Forms.Button hiddenLineColourButton;
        private System.Windows.Forms.Button visibleLineColourButton;
        private System.Windows.Forms.Label silhouetteLineColourLbl;
        private System.Windows.Forms.CheckBox useDifferentHiddenLineColourCheckBox;
        private System.Windows.Forms.Button selectedColourButton;
        private System.Windows.Forms.Label hiddenLineColourLbl;
        private System.Windows.Forms.Button bodyColourButton;
        private System.Windows.Forms.Button backgroundColourButton;
        private System.Windows.Forms.Label backgroundColourLbl;
        private System.Windows.Forms.CheckBox enableBackgroundGradientCheckBox;
        private System.Windows.Forms.Label bodyColourLbl;
        private System.Windows.Forms.Label visibleLineColourLbl;
        private System.Windows.Forms.Label selectedColourLbl;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.Button secondaryBackgroundColourButton;
        private System.Windows.Forms.Label secondaryBackgroundColourLbl;
        private System.Windows.Forms.Button toleranceBubbleColourButton;
        private System.Windows.Forms.Label toleranceBubbleColourLbl;
        private System.Windows.Forms.Button invisibleLineColourButton;
        private System.Windows.Forms.CheckBox useDifferentInvisibleLineColourCheckBox;
        private System.Windows.Forms.Label invisibleLineColourLbl;
        private System.Windows.Forms.Button curveGeometryColourButton;
        private System.Windows.Forms.Label curveGeometryColourLbl;
        private System.Windows.Forms.Button surfaceGeometryColourButton;
        private System.Windows.Forms.Label surfaceGeometryColourLbl;
        private System.Windows.Forms.Label dynHighColourLbl;
        private System.Windows.Forms.Button dynamicHighlightColourbutton;
    }
}
