namespace CalroVex.Instruments.Rheology.Meldavio.RPA
{
    partial class DatabaseHistoryPanel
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBoxFileNames = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listBoxFileNames
            // 
            this.listBoxFileNames.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxFileNames.IntegralHeight = false;
            this.listBoxFileNames.Name = "listBoxFileNames";
            this.listBoxFileNames.TabIndex = 0;
            // 
            // DatabaseHistoryPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listBoxFileNames);
            this.Name = "DatabaseHistoryPanel";
            this.Size = new System.Drawing.Size(300, 400);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox listBoxFileNames;
    }
}
