namespace PelvaNex.Selralia.Workshop.GUI
{
    partial class DisplayOptionsCtrl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox displayAxesCheckBox;
        private System.Windows.Forms.ComboBox initialViewComboBox;
        private System.Windows.Forms.Label initialViewLbl;
        private System.Windows.Forms.CheckBox displayToleranceBubblesCheckBox;
        private System.Windows.Forms.CheckBox onlyShowToleranceBubblesWhenSelectedCheckBox;
        private System.Windows.Forms.Label toleranceBubbleTransparencyLbl;
        private System.Windows.Forms.TextBox toleranceBubbleTransparancyTxt;
        private System.Windows.Forms.CheckBox useAntiAliasingCheckBox;
        private System.Windows.Forms.Label antiAliasingSampleSizeLbl;
        private System.Windows.Forms.ComboBox antiAliasingSampleSizeComboBox;
        private System.Windows.Forms.CheckBox useDisplayListsCheckBox;
        private System.Windows.Forms.CheckBox showSurfaceNormalArrowsCheckBox;
        private System.Windows.Forms.CheckBox renderShadedAndWireframeAsHiddenCheckBox;
        private System.Windows.Forms.CheckBox reRenderViewOnMouseMoveCheckBox;
        private System.Windows.Forms.CheckBox showCurveDirectionArrowsCheckBox;
        private System.Windows.Forms.CheckBox useFacetSMPCheckBox;
        private System.Windows.Forms.Label renderingImplementationLabel;
        private System.Windows.Forms.ComboBox renderingImplementationComboBox;
        private System.Windows.Forms.CheckBox useDedicatedShadedWireframeViewButtonCheckBox;
        private System.Windows.Forms.CheckBox doNotRenderCheckBox;
        private System.Windows.Forms.CheckBox showSurfacesWithinFaceBoundariesCheckBox;
        private System.Windows.Forms.CheckBox useDynamicHighlightingCheckBox;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.displayAxesCheckBox = new System.Windows.Forms.CheckBox();
            this.initialViewComboBox = new System.Windows.Forms.ComboBox();
            this.initialViewLbl = new System.Windows.Forms.Label();
            this.displayToleranceBubblesCheckBox = new System.Windows.Forms.CheckBox();
            this.onlyShowToleranceBubblesWhenSelectedCheckBox = new System.Windows.Forms.CheckBox();
            this.toleranceBubbleTransparencyLbl = new System.Windows.Forms.Label();
            this.toleranceBubbleTransparancyTxt = new System.Windows.Forms.TextBox();
            this.useAntiAliasingCheckBox = new System.Windows.Forms.CheckBox();
            this.antiAliasingSampleSizeLbl = new System.Windows.Forms.Label();
            this.antiAliasingSampleSizeComboBox = new System.Windows.Forms.ComboBox();
            this.useDisplayListsCheckBox = new System.Windows.Forms.CheckBox();
            this.showSurfaceNormalArrowsCheckBox = new System.Windows.Forms.CheckBox();
            this.renderShadedAndWireframeAsHiddenCheckBox = new System.Windows.Forms.CheckBox();
            this.reRenderViewOnMouseMoveCheckBox = new System.Windows.Forms.CheckBox();
            this.showCurveDirectionArrowsCheckBox = new System.Windows.Forms.CheckBox();
            this.useFacetSMPCheckBox = new System.Windows.Forms.CheckBox();
            this.renderingImplementationLabel = new System.Windows.Forms.Label();
            this.renderingImplementationComboBox = new System.Windows.Forms.ComboBox();
            this.useDedicatedShadedWireframeViewButtonCheckBox = new System.Windows.Forms.CheckBox();
            this.doNotRenderCheckBox = new System.Windows.Forms.CheckBox();
            this.showSurfacesWithinFaceBoundariesCheckBox = new System.Windows.Forms.CheckBox();
            this.useDynamicHighlightingCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // displayAxesCheckBox
            // 
            this.displayAxesCheckBox.AutoSize = true;
            this.displayAxesCheckBox.Location = new System.Drawing.Point(258, 115);
            this.displayAxesCheckBox.Name = "displayAxesCheckBox";
            this.displayAxesCheckBox.Size = new System.Drawing.Size(86, 17);
            this.displayAxesCheckBox.TabIndex = 13;
            this.displayAxesCheckBox.Text = "Display Axes";
            this.displayAxesCheckBox.UseVisualStyleBackColor = true;
            // 
            // initialViewComboBox
            // 
            this.initialViewComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.initialViewComboBox.FormattingEnabled = true;
            this.initialViewComboBox.Items.AddRange(new object[] {
            "Shaded",
            "Shaded and Wireframe",
            "Shaded, Wireframe and Silhouettes",
            "Wireframe",
            "Wireframe and Silhouettes",
            "Hidden",
            "Silhouettes",
            "Wireframe, Hidden and Silhouetes"});
            this.initialViewComboBox.Location = new System.Drawing.Point(258, 65);
            this.initialViewComboBox.Name = "initialViewComboBox";
            this.initialViewComboBox.Size = new System.Drawing.Size(185, 21);
            this.initialViewComboBox.TabIndex = 14;
            // 
            // initialViewLbl
            // 
            this.initialViewLbl.AutoSize = true;
            this.initialViewLbl.Location = new System.Drawing.Point(7, 68);
            this.initialViewLbl.Name = "initialViewLbl";
            this.initialViewLbl.Size = new System.Drawing.Size(60, 13);
            this.initialViewLbl.TabIndex = 15;
            this.initialViewLbl.Text = "Initial View:";
            // 
            // displayToleranceBubblesCheckBox
            // 
            this.displayToleranceBubblesCheckBox.AutoSize = true;
            this.displayToleranceBubblesCheckBox.Location = new System.Drawing.Point(10, 115);
            this.displayToleranceBubblesCheckBox.Name = "displayToleranceBubblesCheckBox";
            this.displayToleranceBubblesCheckBox.Size = new System.Drawing.Size(152, 17);
            this.displayToleranceBubblesCheckBox.TabIndex = 28;
            this.displayToleranceBubblesCheckBox.Text = "Display Tolerance Bubbles";
            this.displayToleranceBubblesCheckBox.UseVisualStyleBackColor = true;
            // 
            // onlyShowToleranceBubblesWhenSelectedCheckBox
            // 
            this.onlyShowToleranceBubblesWhenSelectedCheckBox.AutoSize = true;
            this.onlyShowToleranceBubblesWhenSelectedCheckBox.Location = new System.Drawing.Point(10, 138);
            this.onlyShowToleranceBubblesWhenSelectedCheckBox.Name = "onlyShowToleranceBubblesWhenSelectedCheckBox";
            this.onlyShowToleranceBubblesWhenSelectedCheckBox.Size = new System.Drawing.Size(302, 17);
            this.onlyShowToleranceBubblesWhenSelectedCheckBox.TabIndex = 29;
            this.onlyShowToleranceBubblesWhenSelectedCheckBox.Text = "Only Show Tolerance Bubbles When Entities Are Selected";
            this.onlyShowToleranceBubblesWhenSelectedCheckBox.UseVisualStyleBackColor = true;
            // 
            // toleranceBubbleTransparencyLbl
            // 
            this.toleranceBubbleTransparencyLbl.AutoSize = true;
            this.toleranceBubbleTransparencyLbl.Location = new System.Drawing.Point(7, 164);
            this.toleranceBubbleTransparencyLbl.Name = "toleranceBubbleTransparencyLbl";
            this.toleranceBubbleTransparencyLbl.Size = new System.Drawing.Size(210, 13);
            this.toleranceBubbleTransparencyLbl.TabIndex = 30;
            this.toleranceBubbleTransparencyLbl.Text = "Tolerance Bubble Transparency (0.0 - 1.0):";
            // 
            // toleranceBubbleTransparancyTxt
            // 
            this.toleranceBubbleTransparancyTxt.Location = new System.Drawing.Point(258, 161);
            this.toleranceBubbleTransparancyTxt.Name = "toleranceBubbleTransparancyTxt";
            this.toleranceBubbleTransparancyTxt.Size = new System.Drawing.Size(185, 20);
            this.toleranceBubbleTransparancyTxt.TabIndex = 31;
            // 
            // useAntiAliasingCheckBox
            // 
            this.useAntiAliasingCheckBox.AutoSize = true;
            this.useAntiAliasingCheckBox.Location = new System.Drawing.Point(10, 187);
            this.useAntiAliasingCheckBox.Name = "useAntiAliasingCheckBox";
            this.useAntiAliasingCheckBox.Size = new System.Drawing.Size(105, 17);
            this.useAntiAliasingCheckBox.TabIndex = 36;
            this.useAntiAliasingCheckBox.Text = "Use Anti-Aliasing";
            this.useAntiAliasingCheckBox.UseVisualStyleBackColor = true;
            // 
            // antiAliasingSampleSizeLbl
            // 
            this.antiAliasingSampleSizeLbl.AutoSize = true;
            this.antiAliasingSampleSizeLbl.Location = new System.Drawing.Point(7, 213);
            this.antiAliasingSampleSizeLbl.Name = "antiAliasingSampleSizeLbl";
            this.antiAliasingSampleSizeLbl.Size = new System.Drawing.Size(128, 13);
            this.antiAliasingSampleSizeLbl.TabIndex = 37;
            this.antiAliasingSampleSizeLbl.Text = "Anti-Aliasing Sample Size:";
            // 
            // antiAliasingSampleSizeComboBox
            // 
            this.antiAliasingSampleSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.antiAliasingSampleSizeComboBox.FormattingEnabled = true;
            this.antiAliasingSampleSizeComboBox.Items.AddRange(new object[] {
            "2",
            "4",
            "8"});
            this.antiAliasingSampleSizeComboBox.Location = new System.Drawing.Point(258, 210);
            this.antiAliasingSampleSizeComboBox.Name = "antiAliasingSampleSizeComboBox";
            this.antiAliasingSampleSizeComboBox.Size = new System.Drawing.Size(185, 21);
            this.antiAliasingSampleSizeComboBox.TabIndex = 38;
            // 
            // useDisplayListsCheckBox
            // 
            this.useDisplayListsCheckBox.AutoSize = true;
            this.useDisplayListsCheckBox.Location = new System.Drawing.Point(258, 92);
            this.useDisplayListsCheckBox.Name = "useDisplayListsCheckBox";
            this.useDisplayListsCheckBox.Size = new System.Drawing.Size(149, 17);
            this.useDisplayListsCheckBox.TabIndex = 39;
            this.useDisplayListsCheckBox.Text = "Use OpenGL Display Lists";
            this.useDisplayListsCheckBox.UseVisualStyleBackColor = true;
            // 
            // showSurfaceNormalArrowsCheckBox
            // 
            this.showSurfaceNormalArrowsCheckBox.AutoSize = true;
            this.showSurfaceNormalArrowsCheckBox.Location = new System.Drawing.Point(10, 306);
            this.showSurfaceNormalArrowsCheckBox.Name = "showSurfaceNormalArrowsCheckBox";
            this.showSurfaceNormalArrowsCheckBox.Size = new System.Drawing.Size(212, 17);
            this.showSurfaceNormalArrowsCheckBox.TabIndex = 40;
            this.showSurfaceNormalArrowsCheckBox.Text = "Show Surface and Face Normal Arrows";
            this.showSurfaceNormalArrowsCheckBox.UseVisualStyleBackColor = true;
            // 
            // renderShadedAndWireframeAsHiddenCheckBox
            // 
            this.renderShadedAndWireframeAsHiddenCheckBox.AutoSize = true;
            this.renderShadedAndWireframeAsHiddenCheckBox.Location = new System.Drawing.Point(10, 260);
            this.renderShadedAndWireframeAsHiddenCheckBox.Name = "renderShadedAndWireframeAsHiddenCheckBox";
            this.renderShadedAndWireframeAsHiddenCheckBox.Size = new System.Drawing.Size(227, 17);
            this.renderShadedAndWireframeAsHiddenCheckBox.TabIndex = 41;
            this.renderShadedAndWireframeAsHiddenCheckBox.Text = "Use Selralia HLR in Shaded && Wireframe";
            this.renderShadedAndWireframeAsHiddenCheckBox.UseVisualStyleBackColor = true;
            // 
            // reRenderViewOnMouseMoveCheckBox
            // 
            this.reRenderViewOnMouseMoveCheckBox.AutoSize = true;
            this.reRenderViewOnMouseMoveCheckBox.Location = new System.Drawing.Point(10, 92);
            this.reRenderViewOnMouseMoveCheckBox.Name = "reRenderViewOnMouseMoveCheckBox";
            this.reRenderViewOnMouseMoveCheckBox.Size = new System.Drawing.Size(208, 17);
            this.reRenderViewOnMouseMoveCheckBox.TabIndex = 42;
            this.reRenderViewOnMouseMoveCheckBox.Text = "Re-Render The View On Mouse Move";
            this.reRenderViewOnMouseMoveCheckBox.UseVisualStyleBackColor = true;
            // 
            // showCurveDirectionArrowsCheckBox
            // 
            this.showCurveDirectionArrowsCheckBox.AutoSize = true;
            this.showCurveDirectionArrowsCheckBox.Location = new System.Drawing.Point(258, 306);
            this.showCurveDirectionArrowsCheckBox.Name = "showCurveDirectionArrowsCheckBox";
            this.showCurveDirectionArrowsCheckBox.Size = new System.Drawing.Size(213, 17);
            this.showCurveDirectionArrowsCheckBox.TabIndex = 43;
            this.showCurveDirectionArrowsCheckBox.Text = "Show Curve and Edge Direction Arrows";
            this.showCurveDirectionArrowsCheckBox.UseVisualStyleBackColor = true;
            // 
            // useFacetSMPCheckBox
            // 
            this.useFacetSMPCheckBox.AutoSize = true;
            this.useFacetSMPCheckBox.Location = new System.Drawing.Point(10, 237);
            this.useFacetSMPCheckBox.Name = "useFacetSMPCheckBox";
            this.useFacetSMPCheckBox.Size = new System.Drawing.Size(135, 17);
            this.useFacetSMPCheckBox.TabIndex = 46;
            this.useFacetSMPCheckBox.Text = "Use SMP In Rendering";
            this.useFacetSMPCheckBox.UseVisualStyleBackColor = true;
            // 
            // renderingImplementationLabel
            // 
            this.renderingImplementationLabel.AutoSize = true;
            this.renderingImplementationLabel.BackColor = System.Drawing.Color.Transparent;
            this.renderingImplementationLabel.Location = new System.Drawing.Point(7, 40);
            this.renderingImplementationLabel.Name = "renderingImplementationLabel";
            this.renderingImplementationLabel.Size = new System.Drawing.Size(130, 13);
            this.renderingImplementationLabel.TabIndex = 50;
            this.renderingImplementationLabel.Text = "Rendering Implementation";
            // 
            // renderingImplementationComboBox
            // 
            this.renderingImplementationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.renderingImplementationComboBox.FormattingEnabled = true;
            this.renderingImplementationComboBox.Items.AddRange(new object[] {
            "WPF"});
            this.renderingImplementationComboBox.Location = new System.Drawing.Point(258, 37);
            this.renderingImplementationComboBox.Name = "renderingImplementationComboBox";
            this.renderingImplementationComboBox.Size = new System.Drawing.Size(185, 21);
            this.renderingImplementationComboBox.TabIndex = 49;
            // 
            // useDedicatedShadedWireframeViewButtonCheckBox
            // 
            this.useDedicatedShadedWireframeViewButtonCheckBox.AutoSize = true;
            this.useDedicatedShadedWireframeViewButtonCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.useDedicatedShadedWireframeViewButtonCheckBox.Location = new System.Drawing.Point(258, 260);
            this.useDedicatedShadedWireframeViewButtonCheckBox.Name = "useDedicatedShadedWireframeViewButtonCheckBox";
            this.useDedicatedShadedWireframeViewButtonCheckBox.Size = new System.Drawing.Size(179, 17);
            this.useDedicatedShadedWireframeViewButtonCheckBox.TabIndex = 48;
            this.useDedicatedShadedWireframeViewButtonCheckBox.Text = "Use Shaded && Wireframe Button";
            this.useDedicatedShadedWireframeViewButtonCheckBox.UseVisualStyleBackColor = false;
            // 
            // doNotRenderCheckBox
            // 
            this.doNotRenderCheckBox.AutoSize = true;
            this.doNotRenderCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.doNotRenderCheckBox.Location = new System.Drawing.Point(10, 14);
            this.doNotRenderCheckBox.Name = "doNotRenderCheckBox";
            this.doNotRenderCheckBox.Size = new System.Drawing.Size(117, 17);
            this.doNotRenderCheckBox.TabIndex = 47;
            this.doNotRenderCheckBox.Text = "Turn Off Rendering";
            this.doNotRenderCheckBox.UseVisualStyleBackColor = false;
            // 
            // showSurfacesWithinFaceBoundariesCheckBox
            // 
            this.showSurfacesWithinFaceBoundariesCheckBox.AutoSize = true;
            this.showSurfacesWithinFaceBoundariesCheckBox.Location = new System.Drawing.Point(10, 283);
            this.showSurfacesWithinFaceBoundariesCheckBox.Name = "showSurfacesWithinFaceBoundariesCheckBox";
            this.showSurfacesWithinFaceBoundariesCheckBox.Size = new System.Drawing.Size(211, 17);
            this.showSurfacesWithinFaceBoundariesCheckBox.TabIndex = 51;
            this.showSurfacesWithinFaceBoundariesCheckBox.Text = "Show Surfaces within Face Boundaries";
            this.showSurfacesWithinFaceBoundariesCheckBox.UseVisualStyleBackColor = true;
            // 
            // useDynamicHighlightingCheckBox
            // 
            this.useDynamicHighlightingCheckBox.AutoSize = true;
            this.useDynamicHighlightingCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.useDynamicHighlightingCheckBox.Location = new System.Drawing.Point(258, 283);
            this.useDynamicHighlightingCheckBox.Name = "useDynamicHighlightingCheckBox";
            this.useDynamicHighlightingCheckBox.Size = new System.Drawing.Size(147, 17);
            this.useDynamicHighlightingCheckBox.TabIndex = 52;
            this.useDynamicHighlightingCheckBox.Text = "Use Dynamic Highlighting";
            this.useDynamicHighlightingCheckBox.UseVisualStyleBackColor = false;
            // 
            // DisplayOptionsCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.useDynamicHighlightingCheckBox);
            this.Controls.Add(this.showSurfacesWithinFaceBoundariesCheckBox);
            this.Controls.Add(this.renderingImplementationLabel);
            this.Controls.Add(this.renderingImplementationComboBox);
            this.Controls.Add(this.useDedicatedShadedWireframeViewButtonCheckBox);
            this.Controls.Add(this.doNotRenderCheckBox);
            this.Controls.Add(this.useFacetSMPCheckBox);
            this.Controls.Add(this.showCurveDirectionArrowsCheckBox);
            this.Controls.Add(this.reRenderViewOnMouseMoveCheckBox);
            this.Controls.Add(this.renderShadedAndWireframeAsHiddenCheckBox);
            this.Controls.Add(this.showSurfaceNormalArrowsCheckBox);
            this.Controls.Add(this.useDisplayListsCheckBox);
            this.Controls.Add(this.antiAliasingSampleSizeComboBox);
            this.Controls.Add(this.antiAliasingSampleSizeLbl);
            this.Controls.Add(this.useAntiAliasingCheckBox);
            this.Controls.Add(this.toleranceBubbleTransparancyTxt);
            this.Controls.Add(this.toleranceBubbleTransparencyLbl);
            this.Controls.Add(this.onlyShowToleranceBubblesWhenSelectedCheckBox);
            this.Controls.Add(this.displayToleranceBubblesCheckBox);
            this.Controls.Add(this.initialViewLbl);
            this.Controls.Add(this.initialViewComboBox);
            this.Controls.Add(this.displayAxesCheckBox);
            this.Name = "DisplayOptionsCtrl";
            this.Size = new System.Drawing.Size(475, 334);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphicsOptionsCtrl_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code
    }
}
