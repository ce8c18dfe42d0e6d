namespace SmartDeviceSuDoku
{
    partial class frmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.Button btnInputNew;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnAbout;
        private System.Windows.Forms.Button btnGenGame;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        
        #region Component Designer generated code

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnInputNew = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnAbout = new System.Windows.Forms.Button();
            this.btnGenGame = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // btnContinue
            // 
            this.btnContinue.Location = new System.Drawing.Point(36, 168);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(167, 34);
            this.btnContinue.TabIndex = 0;
            this.btnContinue.Text = "Continue Game";
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnInputNew
            // 
            this.btnInputNew.Location = new System.Drawing.Point(36, 31);
            this.btnInputNew.Name = "btnInputNew";
            this.btnInputNew.Size = new System.Drawing.Size(167, 34);
            this.btnInputNew.TabIndex = 1;
            this.btnInputNew.Text = "Input New Game";
            this.btnInputNew.Click += new System.EventHandler(this.btnInputNew_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(36, 128);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(167, 34);
            this.btnLoad.TabIndex = 2;
            this.btnLoad.Text = "Load From Disk";
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnAbout
            // 
            this.btnAbout.Location = new System.Drawing.Point(36, 225);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(167, 34);
            this.btnAbout.TabIndex = 3;
            this.btnAbout.Text = "About...";
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // btnGenGame
            // 
            this.btnGenGame.Location = new System.Drawing.Point(36, 71);
            this.btnGenGame.Name = "btnGenGame";
            this.btnGenGame.Size = new System.Drawing.Size(167, 34);
            this.btnGenGame.TabIndex = 5;
            this.btnGenGame.Text = "Auto Generate Game";
            this.btnGenGame.Click += new System.EventHandler(this.btnGenGame_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.btnGenGame);
            this.Controls.Add(this.btnAbout);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.btnInputNew);
            this.Controls.Add(this.btnContinue);            
            this.MinimizeBox = false;
            this.Name = "frmMain";
            this.Text = "SuDoku";
            this.Activated += new System.EventHandler(this.frmMain_Activated);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
