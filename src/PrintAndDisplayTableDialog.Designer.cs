namespace CalroVex.Instruments.Rheology.Meldavio.RPA
{
    partial class PrintAndDisplayTableDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridViewDataTable = new System.Windows.Forms.DataGridView();

            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDataTable)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewDataTable
            // 
            this.dataGridViewDataTable.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridViewDataTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDataTable.Location = new System.Drawing.Point(12, 12);
            this.dataGridViewDataTable.Name = "dataGridViewDataTable";
            this.dataGridViewDataTable.Size = new System.Drawing.Size(937, 627);
            this.dataGridViewDataTable.TabIndex = 0;
            // 
            // PrintAndDisplayTableDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(961, 651);
            this.Controls.Add(this.dataGridViewDataTable);
            this.Name = "PrintAndDisplayTableDialog";
            this.Text = "Table View From Instrument";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDataTable)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.DataGridView dataGridViewDataTable;
    }
}
