namespace FiscalStatisticManager
{
    partial class MainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ExportButton = new System.Windows.Forms.Button();
            this.lblConnectionText = new System.Windows.Forms.Label();
            this.lblDataForExport = new System.Windows.Forms.Label();
            this.lblServerConnect = new System.Windows.Forms.Label();
            this.ConnectionServerResultPictureBox = new System.Windows.Forms.PictureBox();
            this.ServerPictureBox = new System.Windows.Forms.PictureBox();
            this.DataForExportResult = new System.Windows.Forms.PictureBox();
            this.DataForExportPictureBox = new System.Windows.Forms.PictureBox();
            this.ConnectDBResult = new System.Windows.Forms.PictureBox();
            this.DataPictureBox = new System.Windows.Forms.PictureBox();
            this.SendData_ProgressBar = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectionServerResultPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ServerPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataForExportResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataForExportPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectDBResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ExportButton
            // 
            this.ExportButton.Location = new System.Drawing.Point(343, 173);
            this.ExportButton.Name = "ExportButton";
            this.ExportButton.Size = new System.Drawing.Size(99, 23);
            this.ExportButton.TabIndex = 0;
            this.ExportButton.Text = "Export";
            this.ExportButton.UseVisualStyleBackColor = true;
            this.ExportButton.Click += new System.EventHandler(this.ExportButton_Click);
            // 
            // lblConnectionText
            // 
            this.lblConnectionText.AutoSize = true;
            this.lblConnectionText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblConnectionText.ForeColor = System.Drawing.SystemColors.Window;
            this.lblConnectionText.Location = new System.Drawing.Point(62, 26);
            this.lblConnectionText.Name = "lblConnectionText";
            this.lblConnectionText.Size = new System.Drawing.Size(202, 20);
            this.lblConnectionText.TabIndex = 4;
            this.lblConnectionText.Text = "Connection with Data Base";
            // 
            // lblDataForExport
            // 
            this.lblDataForExport.AutoSize = true;
            this.lblDataForExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDataForExport.ForeColor = System.Drawing.SystemColors.Window;
            this.lblDataForExport.Location = new System.Drawing.Point(62, 75);
            this.lblDataForExport.Name = "lblDataForExport";
            this.lblDataForExport.Size = new System.Drawing.Size(326, 20);
            this.lblDataForExport.TabIndex = 7;
            this.lblDataForExport.Text = "Récupération des données pour l\'exportation";
            // 
            // lblServerConnect
            // 
            this.lblServerConnect.AutoSize = true;
            this.lblServerConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblServerConnect.ForeColor = System.Drawing.SystemColors.Window;
            this.lblServerConnect.Location = new System.Drawing.Point(62, 130);
            this.lblServerConnect.Name = "lblServerConnect";
            this.lblServerConnect.Size = new System.Drawing.Size(169, 20);
            this.lblServerConnect.TabIndex = 10;
            this.lblServerConnect.Text = "Connection with server";
            // 
            // ConnectionServerResultPictureBox
            // 
            this.ConnectionServerResultPictureBox.Location = new System.Drawing.Point(410, 120);
            this.ConnectionServerResultPictureBox.Name = "ConnectionServerResultPictureBox";
            this.ConnectionServerResultPictureBox.Size = new System.Drawing.Size(32, 32);
            this.ConnectionServerResultPictureBox.TabIndex = 11;
            this.ConnectionServerResultPictureBox.TabStop = false;
            // 
            // ServerPictureBox
            // 
            this.ServerPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("ServerPictureBox.Image")));
            this.ServerPictureBox.Location = new System.Drawing.Point(12, 118);
            this.ServerPictureBox.Name = "ServerPictureBox";
            this.ServerPictureBox.Size = new System.Drawing.Size(44, 44);
            this.ServerPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ServerPictureBox.TabIndex = 9;
            this.ServerPictureBox.TabStop = false;
            // 
            // DataForExportResult
            // 
            this.DataForExportResult.Location = new System.Drawing.Point(410, 67);
            this.DataForExportResult.Name = "DataForExportResult";
            this.DataForExportResult.Size = new System.Drawing.Size(32, 32);
            this.DataForExportResult.TabIndex = 8;
            this.DataForExportResult.TabStop = false;
            // 
            // DataForExportPictureBox
            // 
            this.DataForExportPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("DataForExportPictureBox.Image")));
            this.DataForExportPictureBox.Location = new System.Drawing.Point(12, 64);
            this.DataForExportPictureBox.Name = "DataForExportPictureBox";
            this.DataForExportPictureBox.Size = new System.Drawing.Size(44, 44);
            this.DataForExportPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.DataForExportPictureBox.TabIndex = 6;
            this.DataForExportPictureBox.TabStop = false;
            // 
            // ConnectDBResult
            // 
            this.ConnectDBResult.Location = new System.Drawing.Point(410, 20);
            this.ConnectDBResult.Name = "ConnectDBResult";
            this.ConnectDBResult.Size = new System.Drawing.Size(32, 32);
            this.ConnectDBResult.TabIndex = 5;
            this.ConnectDBResult.TabStop = false;
            // 
            // DataPictureBox
            // 
            this.DataPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("DataPictureBox.Image")));
            this.DataPictureBox.Location = new System.Drawing.Point(12, 12);
            this.DataPictureBox.Name = "DataPictureBox";
            this.DataPictureBox.Size = new System.Drawing.Size(44, 44);
            this.DataPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.DataPictureBox.TabIndex = 3;
            this.DataPictureBox.TabStop = false;
            // 
            // SendData_ProgressBar
            // 
            this.SendData_ProgressBar.Location = new System.Drawing.Point(21, 185);
            this.SendData_ProgressBar.Name = "SendData_ProgressBar";
            this.SendData_ProgressBar.Size = new System.Drawing.Size(282, 11);
            this.SendData_ProgressBar.TabIndex = 13;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(49)))), ((int)(((byte)(51)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(454, 210);
            this.Controls.Add(this.SendData_ProgressBar);
            this.Controls.Add(this.ConnectionServerResultPictureBox);
            this.Controls.Add(this.lblServerConnect);
            this.Controls.Add(this.ServerPictureBox);
            this.Controls.Add(this.DataForExportResult);
            this.Controls.Add(this.lblDataForExport);
            this.Controls.Add(this.DataForExportPictureBox);
            this.Controls.Add(this.ConnectDBResult);
            this.Controls.Add(this.lblConnectionText);
            this.Controls.Add(this.DataPictureBox);
            this.Controls.Add(this.ExportButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.ConnectionServerResultPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ServerPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataForExportResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataForExportPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectDBResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button ExportButton;
        private System.Windows.Forms.PictureBox DataPictureBox;
        private System.Windows.Forms.Label lblConnectionText;
        private System.Windows.Forms.PictureBox ConnectDBResult;
        private System.Windows.Forms.PictureBox DataForExportPictureBox;
        private System.Windows.Forms.Label lblDataForExport;
        private System.Windows.Forms.PictureBox DataForExportResult;
        private System.Windows.Forms.PictureBox ServerPictureBox;
        private System.Windows.Forms.Label lblServerConnect;
        private System.Windows.Forms.PictureBox ConnectionServerResultPictureBox;
        private System.Windows.Forms.ProgressBar SendData_ProgressBar;
    }
}
