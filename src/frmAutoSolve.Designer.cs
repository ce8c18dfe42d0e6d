namespace SmartDeviceSuDoku
{
    partial class frmAutoSolve
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.lblMessage = new System.Windows.Forms.Label();
            this.lnkMethod = new System.Windows.Forms.LinkLabel();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnFirst = new System.Windows.Forms.Button();
            this.btnLast = new System.Windows.Forms.Button();
            this.viewer = new SuDoku.SuDokuViewer();
            this.loadProgress = new SuDoku.LoadProgressBar();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(3, 238);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(234, 56);
            this.lblMessage.Text = "Message...";
            // 
            // lnkMethod
            // 
            this.lnkMethod.Location = new System.Drawing.Point(3, 218);
            this.lnkMethod.Name = "lnkMethod";
            this.lnkMethod.Size = new System.Drawing.Size(234, 20);
            this.lnkMethod.TabIndex = 2;
            this.lnkMethod.Text = "SolveStrategy";
            // 
            // btnPrevious
            // 
            this.btnPrevious.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(128)));
            this.btnPrevious.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.btnPrevious.Location = new System.Drawing.Point(209, 27);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(28, 23);
            this.btnPrevious.TabIndex = 11;
            this.btnPrevious.Text = "<";
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(128)));
            this.btnNext.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.btnNext.Location = new System.Drawing.Point(209, 51);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(28, 23);
            this.btnNext.TabIndex = 12;
            this.btnNext.Text = ">";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnFirst
            // 
            this.btnFirst.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(128)));
            this.btnFirst.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.btnFirst.Location = new System.Drawing.Point(209, 3);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(28, 23);
            this.btnFirst.TabIndex = 13;
            this.btnFirst.Text = "<<";
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // btnLast
            // 
            this.btnLast.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(128)));
            this.btnLast.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.btnLast.Location = new System.Drawing.Point(209, 75);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(28, 23);
            this.btnLast.TabIndex = 14;
            this.btnLast.Text = ">>";
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // viewer
            // 
            this.viewer.HighLightErrorCell = false;
            this.viewer.Location = new System.Drawing.Point(3, 3);
            this.viewer.Name = "viewer";
            this.viewer.ReadOnly = true;
            this.viewer.Size = new System.Drawing.Size(203, 203);
            this.viewer.TabIndex = 0;
            // 
            // loadProgress
            // 
            this.loadProgress.BackColor = System.Drawing.Color.SteelBlue;
            this.loadProgress.BorderStyle  = System.Windows.Forms.BorderStyle.FixedSingle;
            this.loadProgress.Location = new System.Drawing.Point(15, 122);
            this.loadProgress.Name = "loadProgress";
            this.loadProgress.Size = new System.Drawing.Size(209, 56);
            this.loadProgress.TabIndex = 16;
            
            // 
            // frmAutoSolve
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.loadProgress);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnFirst);
            this.Controls.Add(this.btnLast);
            this.Controls.Add(this.lnkMethod);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.viewer);
            this.MinimizeBox  =false;
            this.Name = "frmAutoSolve";
            this.Text = "AutoSolve";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmAutoSolve_Closing);
            this.ResumeLayout(false);

        }

        #endregion

        private SuDoku.SuDokuViewer viewer;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.LinkLabel lnkMethod;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnFirst;
        private System.Windows.Forms.Button btnLast;
        private SuDoku.LoadProgressBar loadProgress;
    }
}
