namespace Image2Text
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
            this.uiClose = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.uiConvert = new System.Windows.Forms.Button();
            this.uiBrowseOutput = new System.Windows.Forms.Button();
            this.uiOutputDir = new System.Windows.Forms.TextBox();
            this.uiInputDir = new System.Windows.Forms.TextBox();
            this.uiBrowseInput = new System.Windows.Forms.Button();
            this.uiInputDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.uiOutputDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.uiStatuslbl = new System.Windows.Forms.ToolStripStatusLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.uiGoogleDir = new System.Windows.Forms.TextBox();
            this.uiBrowseGoogle = new System.Windows.Forms.Button();
            this.uiGoogleDialog = new System.Windows.Forms.OpenFileDialog();
            this.label4 = new System.Windows.Forms.Label();
            this.uiPDFFile = new System.Windows.Forms.TextBox();
            this.uiBrowsePDF = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.uiPDFDialog = new System.Windows.Forms.OpenFileDialog();
            this.uiConvertToImage = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiClose
            // 
            this.uiClose.Location = new System.Drawing.Point(281, 170);
            this.uiClose.Name = "uiClose";
            this.uiClose.Size = new System.Drawing.Size(75, 23);
            this.uiClose.TabIndex = 17;
            this.uiClose.Text = "Close";
            this.uiClose.UseVisualStyleBackColor = true;
            this.uiClose.Click += new System.EventHandler(this.uiClose_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 147);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Output Directory:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Input Directory:";
            // 
            // uiConvert
            // 
            this.uiConvert.Location = new System.Drawing.Point(200, 170);
            this.uiConvert.Name = "uiConvert";
            this.uiConvert.Size = new System.Drawing.Size(75, 23);
            this.uiConvert.TabIndex = 14;
            this.uiConvert.Text = "Convert";
            this.uiConvert.UseVisualStyleBackColor = true;
            this.uiConvert.Click += new System.EventHandler(this.uiConvert_Click);
            // 
            // uiBrowseOutput
            // 
            this.uiBrowseOutput.Location = new System.Drawing.Point(345, 142);
            this.uiBrowseOutput.Name = "uiBrowseOutput";
            this.uiBrowseOutput.Size = new System.Drawing.Size(75, 23);
            this.uiBrowseOutput.TabIndex = 13;
            this.uiBrowseOutput.Text = "Browse";
            this.uiBrowseOutput.UseVisualStyleBackColor = true;
            this.uiBrowseOutput.Click += new System.EventHandler(this.uiBrowseOutput_Click);
            // 
            // uiOutputDir
            // 
            this.uiOutputDir.Location = new System.Drawing.Point(114, 144);
            this.uiOutputDir.Name = "uiOutputDir";
            this.uiOutputDir.ReadOnly = true;
            this.uiOutputDir.Size = new System.Drawing.Size(229, 20);
            this.uiOutputDir.TabIndex = 12;
            // 
            // uiInputDir
            // 
            this.uiInputDir.Location = new System.Drawing.Point(114, 32);
            this.uiInputDir.Name = "uiInputDir";
            this.uiInputDir.ReadOnly = true;
            this.uiInputDir.Size = new System.Drawing.Size(229, 20);
            this.uiInputDir.TabIndex = 11;
            // 
            // uiBrowseInput
            // 
            this.uiBrowseInput.Location = new System.Drawing.Point(345, 30);
            this.uiBrowseInput.Name = "uiBrowseInput";
            this.uiBrowseInput.Size = new System.Drawing.Size(75, 23);
            this.uiBrowseInput.TabIndex = 10;
            this.uiBrowseInput.Text = "Browse";
            this.uiBrowseInput.UseVisualStyleBackColor = true;
            this.uiBrowseInput.Click += new System.EventHandler(this.uiBrowseInput_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uiStatuslbl});
            this.statusStrip1.Location = new System.Drawing.Point(0, 204);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(430, 22);
            this.statusStrip1.TabIndex = 18;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // uiStatuslbl
            // 
            this.uiStatuslbl.Name = "uiStatuslbl";
            this.uiStatuslbl.Size = new System.Drawing.Size(118, 17);
            this.uiStatuslbl.Text = "toolStripStatusLabel1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(134, 13);
            this.label3.TabIndex = 21;
            this.label3.Text = "Google credential file (json)";
            // 
            // uiGoogleDir
            // 
            this.uiGoogleDir.Location = new System.Drawing.Point(152, 6);
            this.uiGoogleDir.Name = "uiGoogleDir";
            this.uiGoogleDir.ReadOnly = true;
            this.uiGoogleDir.Size = new System.Drawing.Size(191, 20);
            this.uiGoogleDir.TabIndex = 20;
            // 
            // uiBrowseGoogle
            // 
            this.uiBrowseGoogle.Location = new System.Drawing.Point(345, 4);
            this.uiBrowseGoogle.Name = "uiBrowseGoogle";
            this.uiBrowseGoogle.Size = new System.Drawing.Size(75, 23);
            this.uiBrowseGoogle.TabIndex = 19;
            this.uiBrowseGoogle.Text = "Browse";
            this.uiBrowseGoogle.UseVisualStyleBackColor = true;
            this.uiBrowseGoogle.Click += new System.EventHandler(this.uiBrowseGoogle_Click);
            // 
            // uiGoogleDialog
            // 
            this.uiGoogleDialog.FileName = "openFileDialog1";
            this.uiGoogleDialog.Filter = "Google Credential File|*.json";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 86);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 24;
            this.label4.Text = "Input PDF:";
            // 
            // uiPDFFile
            // 
            this.uiPDFFile.Location = new System.Drawing.Point(114, 83);
            this.uiPDFFile.Name = "uiPDFFile";
            this.uiPDFFile.ReadOnly = true;
            this.uiPDFFile.Size = new System.Drawing.Size(229, 20);
            this.uiPDFFile.TabIndex = 23;
            // 
            // uiBrowsePDF
            // 
            this.uiBrowsePDF.Location = new System.Drawing.Point(345, 81);
            this.uiBrowsePDF.Name = "uiBrowsePDF";
            this.uiBrowsePDF.Size = new System.Drawing.Size(75, 23);
            this.uiBrowsePDF.TabIndex = 22;
            this.uiBrowsePDF.Text = "Browse";
            this.uiBrowsePDF.UseVisualStyleBackColor = true;
            this.uiBrowsePDF.Click += new System.EventHandler(this.uiBrowsePDF_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(35, 60);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(16, 13);
            this.label5.TabIndex = 25;
            this.label5.Text = "or";
            // 
            // uiPDFDialog
            // 
            this.uiPDFDialog.FileName = "PDF File";
            this.uiPDFDialog.Filter = "PDF File|*.pdf";
            // 
            // uiConvertToImage
            // 
            this.uiConvertToImage.Location = new System.Drawing.Point(114, 170);
            this.uiConvertToImage.Name = "uiConvertToImage";
            this.uiConvertToImage.Size = new System.Drawing.Size(80, 23);
            this.uiConvertToImage.TabIndex = 26;
            this.uiConvertToImage.Text = "PDF2Image";
            this.uiConvertToImage.UseVisualStyleBackColor = true;
            this.uiConvertToImage.Click += new System.EventHandler(this.uiConvertToImage_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 226);
            this.Controls.Add(this.uiConvertToImage);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.uiPDFFile);
            this.Controls.Add(this.uiBrowsePDF);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.uiGoogleDir);
            this.Controls.Add(this.uiBrowseGoogle);
            this.Controls.Add(this.uiClose);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiConvert);
            this.Controls.Add(this.uiBrowseOutput);
            this.Controls.Add(this.uiOutputDir);
            this.Controls.Add(this.uiInputDir);
            this.Controls.Add(this.uiBrowseInput);
            this.Controls.Add(this.statusStrip1);
            this.Name = "Form1";
            this.Text = "Image2Text";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button uiClose;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button uiConvert;
        private System.Windows.Forms.Button uiBrowseOutput;
        private System.Windows.Forms.TextBox uiOutputDir;
        private System.Windows.Forms.TextBox uiInputDir;
        private System.Windows.Forms.Button uiBrowseInput;
        private System.Windows.Forms.FolderBrowserDialog uiInputDialog;
        private System.Windows.Forms.FolderBrowserDialog uiOutputDialog;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel uiStatuslbl;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox uiGoogleDir;
        private System.Windows.Forms.Button uiBrowseGoogle;
        private System.Windows.Forms.OpenFileDialog uiGoogleDialog;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox uiPDFFile;
        private System.Windows.Forms.Button uiBrowsePDF;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.OpenFileDialog uiPDFDialog;
        private System.Windows.Forms.Button uiConvertToImage;


    }
}
