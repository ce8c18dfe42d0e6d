/*
 * Draws a column of nine candidate buttons, one per digit, and toggles a digit in the public
 * candidates list when its button is clicked with the left mouse button. Painting goes through an
 * off-screen bitmap. It picks one of three sprite sheets loaded from the resources by whether the
 * control is enabled and whether the digit is in the list. Painting can be held off with
 * SuspendRefresh until ResumeRefresh repaints. Each toggle raises CandidatesChanged with Add or
 * Remove and the digit, then repaints.
 */
namespace SuDoku
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Vertical selector for toggling the candidates of the current cell.
	/// </summary>
    public class CandidateSelector : System.Windows.Forms.Control
    {
        /// <summary>
        /// Digits 1 to 9 currently selected; clicks add or remove entries and the drawing reads the
        /// list, so outside code that changes it needs to repaint the control.
        /// </summary>
        public List<int> candidates = new List<int>(9);
        /// <summary>
        /// While true, OnPaint draws nothing at all.
        /// </summary>
        private bool suspendRefresh = false;
        private CandidatesChangedHandler candidatesChangedHandler;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Sprite sheets that hold nine 21-pixel-wide images side by side; image i is taken from x
        /// = i * 21.
        /// </summary>
        private Bitmap bmpCandidate;
        private Bitmap bmpCandidateDisabled;
        private Bitmap bmpCandidateSelected;

        public CandidateSelector()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            LoadResources();
        }

        private void LoadResources()
        {
            // The bitmaps are read by resource name from the resource class of the
            // SmartDeviceSuDoku project.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SmartDeviceSuDoku.Properties.Resources));
            this.bmpCandidate = (Bitmap)resources.GetObject("sCandidate");
            this.bmpCandidateDisabled = (Bitmap)resources.GetObject("sCandidateDisabled");
            this.bmpCandidateSelected = (Bitmap)resources.GetObject("sCandidateSelected");
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CandidateSelector
            // 
            this.Size = new System.Drawing.Size(23, 203);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CandidateSelector_MouseDown);
            this.ResumeLayout(false);

        }
        #endregion

        protected override void OnPaint(PaintEventArgs pe)
        {
            if (suspendRefresh == false)
            {
                // Everything is drawn to a bitmap of the control's size first and then copied in
                // one DrawImage call; together with the empty OnPaintBackground, the background is
                // never painted separately.
                using (Bitmap bmp = new Bitmap(this.Width, this.Height))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.Clear(Color.White);
                        DrawBorder(g);
                        DrawButtons(g);

                        pe.Graphics.DrawImage(bmp, 0, 0);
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
            if (this.Enabled)
                DrawEnabledButtons(g);
            else
                DrawDisabledButtons(g);
        }

        private void DrawDisabledButtons(Graphics g)
        {
            for (int i = 0; i < 9; i++)
            {
                Rectangle rec = new Rectangle(i * 21, 0, 21, 21);
                // The vertical offset i * 22 + i / 3 * 2 + 1 stacks 22-pixel slots and adds 2
                // extra pixels after every group of three: button 3 starts at 66 + 2 + 1 = 69 and
                // button 6 at 132 + 4 + 1 = 137.
                g.DrawImage(bmpCandidateDisabled, 1, i * 22 + i / 3 * 2 + 1, rec, GraphicsUnit.Pixel);
            }
        }

        private void DrawEnabledButtons(Graphics g)
        {
            for (int i = 0; i < 9; i++)
            {
                Rectangle rec = new Rectangle(i * 21, 0, 21, 21);
                // A selected digit uses the selected sprite sheet; the others use the normal one.
                if (candidates.Contains(i + 1))
                    g.DrawImage(bmpCandidateSelected, 1, i * 22 + i / 3 * 2 + 1, rec, GraphicsUnit.Pixel);
                else
                    g.DrawImage(bmpCandidate, 1, i * 22 + i / 3 * 2 + 1, rec, GraphicsUnit.Pixel);
            }
        }

        private void DrawBorder(Graphics g)
        {
            Pen pen = Pens.Black;
            Pen penDisabled = Pens.DarkGray;
            // Borders use the same slot offsets as the buttons without the 1-pixel inset, so each
            // 21-pixel image sits inside its 22-pixel frame.
            for (int i = 0; i < 9; i++)
                if (Enabled)
                    g.DrawRectangle(pen, new Rectangle(0, i * 22 + i / 3 * 2 , 22, 22));
                else
                    g.DrawRectangle(penDisabled, new Rectangle(0, i * 22 + i / 3 * 2, 22, 22));
        }

        /// <summary>
        /// Only left clicks on an enabled control act; all others are ignored.
        /// </summary>
        private void CandidateSelector_MouseDown(object sender, MouseEventArgs e)
        {
            if (!this.Enabled)
                return;

            int candidate = 0;
            if (e.Button == MouseButtons.Left)
            {
                // The hit test uses the drawing layout: button i covers y from its offset + 1 to
                // offset + 22. Example: e.Y = 70 falls in 69..90, so i = 3 and the digit is 4. A
                // click in a gap between groups matches no button, leaves candidate at 0 and
                // changes nothing.
                for (int i = 0; i < 9; i++)
                    if (e.Y >= i * 22 + i / 3 * 2 + 1 && e.Y <= i * 22 + i / 3 * 2 + 22)
                    {
                        candidate = i + 1;
                        break;
                    }

                if (candidate != 0)
                {
                    // The list is updated before the event is raised, so handlers see the new
                    // selection.
                    if (candidates.Contains(candidate))
                    {
                        candidates.Remove(candidate);
                        ChangeCandidates(ChangeMethodEnum.Remove, candidate);
                    }
                    else
                    {
                        candidates.Add(candidate);
                        ChangeCandidates(ChangeMethodEnum.Add, candidate);
                    }
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Raises CandidatesChanged only if a handler is attached.
        /// </summary>
        private void ChangeCandidates(ChangeMethodEnum changeMethod, int candidate)
        {
            if (candidatesChangedHandler != null)
                candidatesChangedHandler(this, new CandidatesChangedEventArgs(changeMethod, candidate));
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //this need overridden for designer support applications -- otherwise you will get an infinite  
            //paint loop
        }

        /// <summary>
        /// Custom accessors over a private delegate field; the Synchronized attribute makes adding
        /// and removing handlers lock on the instance.
        /// </summary>
        public event CandidatesChangedHandler CandidatesChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                candidatesChangedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                candidatesChangedHandler -= value;
            }
        }
    }
}
