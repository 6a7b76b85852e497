namespace DravaTix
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
            this.button1 = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.input_file_txt = new System.Windows.Forms.TextBox();
            this.Run_button = new System.Windows.Forms.Button();
            this.Result = new System.Windows.Forms.RichTextBox();
            this.IpTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.DownloadLogs = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.LoopCount = new System.Windows.Forms.TextBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.Clear = new System.Windows.Forms.Button();
            this.Ver = new System.Windows.Forms.Label();
            this.copyUtilis = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(1007, 82);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(166, 31);
            this.button1.TabIndex = 0;
            this.button1.Text = "Browse";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // input_file_txt
            // 
            this.input_file_txt.Location = new System.Drawing.Point(53, 87);
            this.input_file_txt.Name = "input_file_txt";
            this.input_file_txt.Size = new System.Drawing.Size(935, 26);
            this.input_file_txt.TabIndex = 1;
            // 
            // Run_button
            // 
            this.Run_button.Location = new System.Drawing.Point(1007, 148);
            this.Run_button.Name = "Run_button";
            this.Run_button.Size = new System.Drawing.Size(166, 31);
            this.Run_button.TabIndex = 4;
            this.Run_button.Text = "Run";
            this.Run_button.UseVisualStyleBackColor = true;
            this.Run_button.Click += new System.EventHandler(this.Run_button_Click);
            // 
            // Result
            // 
            this.Result.Location = new System.Drawing.Point(53, 148);
            this.Result.Name = "Result";
            this.Result.Size = new System.Drawing.Size(935, 663);
            this.Result.TabIndex = 5;
            this.Result.Text = "";
            // 
            // IpTextBox
            // 
            this.IpTextBox.Location = new System.Drawing.Point(53, 36);
            this.IpTextBox.Name = "IpTextBox";
            this.IpTextBox.Size = new System.Drawing.Size(199, 26);
            this.IpTextBox.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 20);
            this.label1.TabIndex = 7;
            this.label1.Text = "IP";
            // 
            // DownloadLogs
            // 
            this.DownloadLogs.Location = new System.Drawing.Point(1007, 198);
            this.DownloadLogs.Name = "DownloadLogs";
            this.DownloadLogs.Size = new System.Drawing.Size(166, 31);
            this.DownloadLogs.TabIndex = 8;
            this.DownloadLogs.Text = "Download Logs";
            this.DownloadLogs.UseVisualStyleBackColor = true;
            this.DownloadLogs.Click += new System.EventHandler(this.DownloadLogs_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(1003, 117);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 20);
            this.label2.TabIndex = 10;
            this.label2.Text = "Loop Count";
            // 
            // LoopCount
            // 
            this.LoopCount.Location = new System.Drawing.Point(1101, 114);
            this.LoopCount.Name = "LoopCount";
            this.LoopCount.Size = new System.Drawing.Size(30, 26);
            this.LoopCount.TabIndex = 11;
            this.LoopCount.Text = "1";
            // 
            // Clear
            // 
            this.Clear.Location = new System.Drawing.Point(1007, 257);
            this.Clear.Name = "Clear";
            this.Clear.Size = new System.Drawing.Size(166, 31);
            this.Clear.TabIndex = 12;
            this.Clear.Text = "Clear Logs";
            this.Clear.UseVisualStyleBackColor = true;
            this.Clear.Click += new System.EventHandler(this.Clear_Click);
            // 
            // Ver
            // 
            this.Ver.AutoSize = true;
            this.Ver.Location = new System.Drawing.Point(1003, 42);
            this.Ver.Name = "Ver";
            this.Ver.Size = new System.Drawing.Size(42, 20);
            this.Ver.TabIndex = 13;
            this.Ver.Text = "v 0.1";
            // 
            // copyUtilis
            // 
            this.copyUtilis.Location = new System.Drawing.Point(277, 32);
            this.copyUtilis.Name = "copyUtilis";
            this.copyUtilis.Size = new System.Drawing.Size(166, 31);
            this.copyUtilis.TabIndex = 14;
            this.copyUtilis.Text = "Copy Utils";
            this.copyUtilis.UseVisualStyleBackColor = true;
            this.copyUtilis.Click += new System.EventHandler(this.copyUtilis_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(273, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(336, 20);
            this.label3.TabIndex = 15;
            this.label3.Text = "Below button must be call once before first run";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1202, 916);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.copyUtilis);
            this.Controls.Add(this.Ver);
            this.Controls.Add(this.Clear);
            this.Controls.Add(this.LoopCount);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.DownloadLogs);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.IpTextBox);
            this.Controls.Add(this.Result);
            this.Controls.Add(this.Run_button);
            this.Controls.Add(this.input_file_txt);
            this.Controls.Add(this.button1);
            this.Name = "Form1";
            this.Text = "Log Utility";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox input_file_txt;
        private System.Windows.Forms.Button Run_button;
        private System.Windows.Forms.RichTextBox Result;
        private System.Windows.Forms.TextBox IpTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button DownloadLogs;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox LoopCount;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button Clear;
        private System.Windows.Forms.Label Ver;
        private System.Windows.Forms.Button copyUtilis;
        private System.Windows.Forms.Label label3;
    }
}
