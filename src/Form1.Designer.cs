namespace DfsReverse
{
    partial class Form1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.BtnBrowse4Input = new System.Windows.Forms.Button();
            this.InputFilename = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.BtnRun = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.OutputFilename = new System.Windows.Forms.TextBox();
            this.BtnBrowse4Output = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.label3 = new System.Windows.Forms.Label();
            this.GrdMultipliers = new System.Windows.Forms.DataGridView();
            this.label4 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.GrdMultipliers)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnBrowse4Input
            // 
            this.BtnBrowse4Input.Location = new System.Drawing.Point(431, 58);
            this.BtnBrowse4Input.Name = "BtnBrowse4Input";
            this.BtnBrowse4Input.Size = new System.Drawing.Size(75, 23);
            this.BtnBrowse4Input.TabIndex = 0;
            this.BtnBrowse4Input.Text = "Browse";
            this.BtnBrowse4Input.UseVisualStyleBackColor = true;
            this.BtnBrowse4Input.Click += new System.EventHandler(this.BtnBrowse4Input_Click);
            // 
            // InputFilename
            // 
            this.InputFilename.Location = new System.Drawing.Point(22, 58);
            this.InputFilename.Name = "InputFilename";
            this.InputFilename.Size = new System.Drawing.Size(403, 20);
            this.InputFilename.TabIndex = 1;
            this.InputFilename.TextChanged += new System.EventHandler(this.InputFilename_TextChanged);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "Dfs file";
            // 
            // BtnRun
            // 
            this.BtnRun.Enabled = false;
            this.BtnRun.Location = new System.Drawing.Point(431, 344);
            this.BtnRun.Name = "BtnRun";
            this.BtnRun.Size = new System.Drawing.Size(75, 23);
            this.BtnRun.TabIndex = 2;
            this.BtnRun.Text = "Run";
            this.BtnRun.UseVisualStyleBackColor = true;
            this.BtnRun.Click += new System.EventHandler(this.BtnRun_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Input filename";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 89);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Output filename";
            // 
            // OutputFilename
            // 
            this.OutputFilename.Location = new System.Drawing.Point(22, 108);
            this.OutputFilename.Name = "OutputFilename";
            this.OutputFilename.Size = new System.Drawing.Size(403, 20);
            this.OutputFilename.TabIndex = 5;
            this.OutputFilename.TextChanged += new System.EventHandler(this.OutputFilename_TextChanged);
            // 
            // BtnBrowse4Output
            // 
            this.BtnBrowse4Output.Location = new System.Drawing.Point(431, 108);
            this.BtnBrowse4Output.Name = "BtnBrowse4Output";
            this.BtnBrowse4Output.Size = new System.Drawing.Size(75, 23);
            this.BtnBrowse4Output.TabIndex = 4;
            this.BtnBrowse4Output.Text = "Browse";
            this.BtnBrowse4Output.UseVisualStyleBackColor = true;
            this.BtnBrowse4Output.Click += new System.EventHandler(this.BtnBrowse4Output_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 141);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Multiplier(s)";
            // 
            // GrdMultipliers
            // 
            this.GrdMultipliers.AllowUserToAddRows = false;
            this.GrdMultipliers.AllowUserToDeleteRows = false;
            this.GrdMultipliers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GrdMultipliers.Location = new System.Drawing.Point(25, 158);
            this.GrdMultipliers.Name = "GrdMultipliers";
            this.GrdMultipliers.Size = new System.Drawing.Size(400, 168);
            this.GrdMultipliers.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(455, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "DFS Reverse tool reverses the data in time. This tool is used mainly for back trac" +
    "king purposes.";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 373);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(533, 22);
            this.statusStrip1.TabIndex = 12;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.toolStripProgressBar1.Visible = false;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(118, 17);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(533, 395);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.GrdMultipliers);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.OutputFilename);
            this.Controls.Add(this.BtnBrowse4Output);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.BtnRun);
            this.Controls.Add(this.InputFilename);
            this.Controls.Add(this.BtnBrowse4Input);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DFS Reverse";
            ((System.ComponentModel.ISupportInitialize)(this.GrdMultipliers)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button BtnBrowse4Input;
        private System.Windows.Forms.TextBox InputFilename;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button BtnRun;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox OutputFilename;
        private System.Windows.Forms.Button BtnBrowse4Output;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView GrdMultipliers;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
