namespace ItemSolution {
    partial class Form1 {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.generateButton = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.errorCountLabel = new System.Windows.Forms.Label();
            this.errorListBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            this.generateButton.Location = new System.Drawing.Point(12, 12);
            this.generateButton.Name = "generateButton";
            this.generateButton.Size = new System.Drawing.Size(200, 30);
            this.generateButton.TabIndex = 0;
            this.generateButton.Text = "Generate itemInfo.lua...";
            this.generateButton.UseVisualStyleBackColor = true;
            this.generateButton.Click += new System.EventHandler(this.generateButton_Click);
            this.errorCountLabel.AutoSize = true;
            this.errorCountLabel.Location = new System.Drawing.Point(12, 52);
            this.errorCountLabel.Name = "errorCountLabel";
            this.errorCountLabel.TabIndex = 1;
            this.errorCountLabel.Text = "Errors: 0";
            this.errorListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.errorListBox.Location = new System.Drawing.Point(12, 75);
            this.errorListBox.Multiline = true;
            this.errorListBox.Name = "errorListBox";
            this.errorListBox.ReadOnly = true;
            this.errorListBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.errorListBox.Size = new System.Drawing.Size(460, 274);
            this.errorListBox.TabIndex = 2;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 361);
            this.Controls.Add(this.errorListBox);
            this.Controls.Add(this.errorCountLabel);
            this.Controls.Add(this.generateButton);
            this.Name = "Form1";
            this.Text = "ItemSolution";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button generateButton;
        public System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Label errorCountLabel;
        private System.Windows.Forms.TextBox errorListBox;
    }
}
