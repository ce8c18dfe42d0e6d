#region UsingDirectives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace SuDoku
{
    partial class LoadProgressBar
    {
        #region Construction and Destruction

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Construction and Destruction

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pgsBar = new System.Windows.Forms.ProgressBar();
            this.lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pgsBar
            // 
            this.pgsBar.Location = new System.Drawing.Point(8, 28);
            this.pgsBar.Name = "pgsBar";
            this.pgsBar.Size = new System.Drawing.Size(192, 20);
            // 
            // lblMessage
            // 
            this.lblMessage.ForeColor = System.Drawing.Color.White;
            this.lblMessage.Location = new System.Drawing.Point(8, 6);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(192, 20);
            this.lblMessage.Text = "Solving, Please wait...";
            // 
            // LoadProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.pgsBar);
            this.Controls.Add(this.lblMessage);
            this.Name = "LoadProgressBar";
            this.Size = new System.Drawing.Size(209, 56);
            this.ResumeLayout(false);

        }
    
        #endregion Component Designer generated code

        public System.Windows.Forms.ProgressBar pgsBar;
        private System.Windows.Forms.Label lblMessage;
    }
}
