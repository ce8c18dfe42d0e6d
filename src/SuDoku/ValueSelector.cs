/*
 * Windows Forms control showing nine digit buttons in three groups of three, drawn from bitmap
 * strips. A left click on a button toggles Value between that digit and -1, repaints, and raises
 * ValueChanged. A disabled control ignores clicks and draws with the disabled bitmap and a gray
 * border. Painting goes to an off-screen bitmap that is copied in one call, background painting is
 * skipped, and SuspendRefresh stops painting until ResumeRefresh clears the flag and repaints.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace SuDoku
{
    public class ValueSelector : System.Windows.Forms.Control
    {
        private ValueChangedHandler valueChangedHandler; // 宣告一個ValueChangedHandler型別的變數
        // 定義事件，事件成員實際上就是一個宣告為Private的ValueChangedHandler型別變數
        public event ValueChangedHandler ValueChanged {
            [System.Runtime.CompilerServices.MethodImpl(
               System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { valueChangedHandler += value; }
            
            [System.Runtime.CompilerServices.MethodImpl(
               System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { valueChangedHandler -= value; }
        }

        private Bitmap bmpCandidate;
        private Bitmap bmpCandidateDisabled;
        private Bitmap bmpCandidateSelected;

        /// <summary>
        /// The selected digit from 1 to 9, or -1 when none is selected. Setting it directly shows
        /// on the next paint and raises no event.
        /// </summary>
        public int Value = -1;
        
        private bool suspendRefresh = false;

        private System.ComponentModel.IContainer components = null;

        public ValueSelector()
        {
            if (!suspendRefresh) {
                InitializeComponent();
                LoadResources();
            } 
        }

        private void LoadResources()
        {
            // Each bitmap is read as a strip of nine 21-pixel-wide images, which the draw methods
            // slice by digit.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SmartDeviceSuDoku.Properties.Resources));

            bmpCandidate         = (Bitmap)resources.GetObject("sCandidate");            
            bmpCandidateDisabled = (Bitmap)resources.GetObject("sCandidateDisabled");
            bmpCandidateSelected = (Bitmap)resources.GetObject("sCandidateSelected");
        }
    
    
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (!suspendRefresh) {
                // Drawing to a temporary bitmap first and copying it once avoids showing a partly
                // drawn control.
                using (Bitmap tmpBmp = new Bitmap(Width, Height)) {
                    using (Graphics g = Graphics.FromImage(tmpBmp)) {
                        g.Clear(Color.White);
                  
                        DrawBorder(g);
                        DrawButtons(g);

                        pe.Graphics.DrawImage(tmpBmp, 0, 0);
                    }
                }
            }
        }

        public void SuspendRefresh()
        {
            suspendRefresh = true;
        }

        public void ResumeRefresh()
        {
            suspendRefresh = false;
            Refresh();
        }

        private void DrawButtons(Graphics g)
        {
            if (Enabled)
                DrawEnabledButtons(g);
            else
                DrawDisabledButtons(g);
        }

        private void DrawDisabledButtons(Graphics g)
        {
            for (int j = 0; j < 9; j++)
            {
                Rectangle MapRect = new Rectangle(j * 21, 0, 21, 21);
                // Button j's left border sits at j*22 plus 2 extra pixels for each completed
                // group, and the image goes 1 pixel inside it: for j=4 the image is drawn at
                // 88+2+1 = 91.
                g.DrawImage(bmpCandidateDisabled, j * 22 + j /3 * 2 + 1, 1, MapRect, GraphicsUnit.Pixel);
            }
        }

        private void DrawEnabledButtons(Graphics g)
        {
            for (int j = 0; j < 9; j++)
            {
                Rectangle MapRect = new Rectangle(j * 21, 0, 21, 21);

                if (Value == j + 1)
                    g.DrawImage(bmpCandidateSelected, j * 22 + j /3 * 2 + 1, 1, MapRect, GraphicsUnit.Pixel);
                else
                    g.DrawImage(bmpCandidate, j * 22 + j / 3 * 2 + 1, 1, MapRect, GraphicsUnit.Pixel);
            }
        }
        
        private void DrawBorder(Graphics g)
        {
            int i;
            
            Pen pen = Pens.Black;
            Pen penDisabled = Pens.DarkGray;
            
            // DrawRectangle covers width+1 pixels, so neighbouring 22-pixel boxes in a group share
            // an edge, and the last box ends at 8*22+4+22 = 202.
            for (i = 0; i < 9; i++)
                if (Enabled)
                    g.DrawRectangle(pen, new Rectangle(i * 22 + i /3 * 2 , 0, 22, 22));
                else
                    g.DrawRectangle(penDisabled, new Rectangle(i * 22 + i / 3 * 2, 0, 22, 22));

        }

       
        private void ValueSelector_MouseDown(object sender, MouseEventArgs e)
        {
            if (!Enabled)
                return;

            if (e.Button == MouseButtons.Left) {
                for (int i=0; i<9; i++) { 
                    // A hit runs from 1 to 22 pixels past the button's left border. A click in a
                    // gap between groups matches nothing, yet the repaint and ValueChanged below
                    // still run with the unchanged Value.
                    if (e.X >= i * 22 + i / 3 * 2 + 1  && e.X <= i * 22 + i / 3 * 2 + 22) {
                        // Clicking the selected digit again clears the selection to -1.
                        if (Value == i+1)
                            Value = -1;
                        else 
                            Value = i+1;
                        break;
                    }                        
                }
                Refresh();
                ChangeValue(Value);
            }
        }

        private void ChangeValue(int newValue)
        {
            if (valueChangedHandler != null)
                valueChangedHandler(this, new ValueChangedEventArgs(newValue));
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // skip this so there's no flicker
        }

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

        /// <summary>
        /// Width 203 fits the last box edge at pixel 202, and height 23 fits a 22-pixel box drawn
        /// with its bottom edge.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            
            this.Size = new System.Drawing.Size(203, 23);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ValueSelector_MouseDown);
            
            this.ResumeLayout(false);
        }


    }

}
