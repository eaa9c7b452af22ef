namespace CalroVex.Instruments.Rheology.Meldavio.RPA
{
    partial class InstrumentRibbonRPA: System.Windows.Forms.Form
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
            this.stripLayoutConnect = new Divelements.SandRibbon.StripLayout();
            this.buttonConnect = new Divelements.SandRibbon.Button();
            this.ribbonChunkDatabase = new Divelements.SandRibbon.RibbonChunk();
            this.ribbonMirenorRPA = new Divelements.SandRibbon.Ribbon();
            this.ribbonHomeTab = new Divelements.SandRibbon.RibbonTab();
            this.ribbonMirenorRPA.SuspendLayout();
            this.SuspendLayout();
            // 
            // stripLayoutConnect
            // 
            this.stripLayoutConnect.Items.AddRange(new Divelements.SandRibbon.WidgetBase[] {
            this.buttonConnect});
            this.stripLayoutConnect.LayoutDirection = Divelements.SandRibbon.LayoutDirection.Vertical;
            // 
            // buttonConnect
            // 
            this.buttonConnect.Image = global::CalroVex.Instruments.Rheology.Meldavio.RPA.Properties.Resources.data_connection;
            this.buttonConnect.QuickAccessKey = "D";
            this.buttonConnect.Tag = "ConnectDataBase";
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.TextContentRelation = Divelements.SandRibbon.TextContentRelation.ImageAboveText;
            this.buttonConnect.Activate += new System.EventHandler(this.item_Activate);
            // 
            // ribbonChunkDatabase
            // 
            this.ribbonChunkDatabase.FurtherOptions = false;
            this.ribbonChunkDatabase.Items.AddRange(new Divelements.SandRibbon.WidgetBase[] {this.stripLayoutConnect});
            this.ribbonChunkDatabase.Tag = "HomeTabProcedureChunk";
            this.ribbonChunkDatabase.Text = "Procedure";
            // 
            // ribbonMirenorRPA
            // 
            this.ribbonMirenorRPA.ApplicationToolTip = new Divelements.SandRibbon.SuperToolTip("File", "Click here to see everything you can do with your document.", null, true);
            this.ribbonMirenorRPA.ChunkAreaSize = 90;
            this.ribbonMirenorRPA.Controls.Add(this.ribbonHomeTab);
            this.ribbonMirenorRPA.Location = new System.Drawing.Point(0, 0);
            this.ribbonMirenorRPA.Name = "ribbonMirenorRPA";
            this.ribbonMirenorRPA.Size = new System.Drawing.Size(830, 146);
            this.ribbonMirenorRPA.TabIndex = 0;
            this.ribbonMirenorRPA.ToolBar = null;
            // 
            // ribbonHomeTab
            // 
            this.ribbonHomeTab.Chunks.AddRange(new Divelements.SandRibbon.WidgetBase[] {
            this.ribbonChunkDatabase});
            this.ribbonHomeTab.Location = new System.Drawing.Point(1, 53);
            this.ribbonHomeTab.Name = "ribbonHomeTab";
            this.ribbonHomeTab.Size = new System.Drawing.Size(828, 90);
            this.ribbonHomeTab.TabIndex = 0;
            this.ribbonHomeTab.Tag = "HomeTab";
            this.ribbonHomeTab.Text = "E&xperiment";
            // 
            // InstrumentRibbonRPA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(830, 331);
            this.Controls.Add(this.ribbonMirenorRPA);
            this.Name = "InstrumentRibbonRPA";
            this.Tag = "HomeTab";
            this.ribbonMirenorRPA.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Divelements.SandRibbon.RibbonChunk ribbonChunkDatabase;
        private Divelements.SandRibbon.Button buttonConnect;
        public Divelements.SandRibbon.Ribbon ribbonMirenorRPA;
        private Divelements.SandRibbon.RibbonTab ribbonHomeTab;
        private Divelements.SandRibbon.StripLayout stripLayoutConnect;
    }
}
