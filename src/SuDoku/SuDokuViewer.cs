/*
 * Draws a Step as a 9 by 9 grid and lets the user pick a cell. Each paint renders into an
 * off-screen bitmap: grid lines first, then, when a step is set, each cell as a blank background
 * overlaid with a hint, a value, or small candidate digits cut from sprite strips loaded at
 * construction. Colour is chosen per cell in a fixed order: highlight code 1 to 3 from the step,
 * then, for values only, a mismatch with correctAnswer, then the selected cell, then its row or
 * column, then alternating box shading. Left clicks map pixels to a cell, update the selection and
 * raise CurrentCellChanged.
 */
namespace SuDoku {
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;

    using SmartDeviceSuDoku;

    public class SuDokuViewer : System.Windows.Forms.Control {
        private System.ComponentModel.IContainer components = null;

        private CurrentCellChangedHandler currentCellChangedHandler;

        /// <summary>
        /// -1 matches no row or column, so nothing is drawn as selected until a click sets it. Show
        /// and ReadOnly reset it to -1.
        /// </summary>
        public int CurrentRowID = -1;

        public int CurrentColumnID = -1;

        public Step step;

        /// <summary>
        /// Indexed [row, column]. DrawValue reads it whenever HighLightErrorCell is on and a value
        /// is drawn without a highlight code, so it must be set before such a paint.
        /// </summary>
        public int[,] correctAnswer;

        private bool readOnly = false;
		
		private bool highLightErrorCell = true;
		
		/// <summary>
		/// While true, OnPaint draws nothing at all.
		/// </summary>
		private bool suspendRefresh = false;
        
        private Bitmap bmpHint, bmpSelectedHint, bmpSelectedLineHint, bmpAlternateHint;

        private Bitmap bmpValue, bmpSelectedValue, bmpSelectedLineValue, bmpAlternateValue, bmpErrorValue;

        private Bitmap bmpBlank, bmpSelectedBlank, bmpSelectedLineBlank, bmpAlternateBlank;

        private Bitmap bmpAlternateCandidates, bmpCandidates, bmpFixedCandidates, bmpRemovedCandidates, bmpSelectedCandidates, bmpSelectedLineCandidates;
        
        private Bitmap bmpHintColor1, bmpHintColor2, bmpHintColor3;
        
        private Bitmap bmpValueColor1, bmpValueColor2, bmpValueColor3;
        
        private Bitmap bmpBlankColor1, bmpBlankColor2, bmpBlankColor3;
        
        private Bitmap bmpCandidatesColor1, bmpCandidatesColor2, bmpCandidatesColor3;

        public SuDokuViewer() {

            InitializeComponent();

            LoadResources();
        }

        /// <summary>
        /// Each image is fetched by name and cast to Bitmap. The draw methods read value and hint
        /// images as strips of 21-pixel digits 1 to 9 side by side, and candidate images as strips
        /// of 7-pixel digits.
        /// </summary>
        private void LoadResources() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmartDeviceSuDoku.Properties.Resources));
            bmpHint = (Bitmap)resources.GetObject("Hints");
            bmpSelectedHint = (Bitmap)resources.GetObject("SelectedHints");
            bmpSelectedLineHint = (Bitmap)resources.GetObject("SelectedLineHints");
            bmpAlternateHint = (Bitmap)resources.GetObject("AlternateHints");
            bmpValue = (Bitmap)resources.GetObject("Value");
            bmpSelectedValue = (Bitmap)resources.GetObject("SelectedValue");
            bmpSelectedLineValue = (Bitmap)resources.GetObject("SelectedLineValue");
            bmpAlternateValue = (Bitmap)resources.GetObject("AlternateValue");
            bmpErrorValue = (Bitmap)resources.GetObject("ErrorValue");
            bmpBlank = (Bitmap)resources.GetObject("Blank");
            bmpSelectedBlank = (Bitmap)resources.GetObject("SelectedBlank");
            bmpSelectedLineBlank = (Bitmap)resources.GetObject("SelectedLineBlank");
            bmpAlternateBlank = (Bitmap)resources.GetObject("AlternateBlank");
            bmpAlternateCandidates = (Bitmap)resources.GetObject("AlternateCandidates");
            bmpCandidates = (Bitmap)resources.GetObject("Candidates");
            bmpFixedCandidates = (Bitmap)resources.GetObject("FixedCandidates");
            bmpRemovedCandidates = (Bitmap)resources.GetObject("RemovedCandidates");
            bmpSelectedCandidates = (Bitmap)resources.GetObject("SelectedCandidates");
            bmpSelectedLineCandidates = (Bitmap)resources.GetObject("SelectedLineCandidates");
            bmpHintColor1 = (Bitmap)resources.GetObject("HintsColor1");
            bmpHintColor2 = (Bitmap)resources.GetObject("HintsColor2");
            bmpHintColor3 = (Bitmap)resources.GetObject("HintsColor3");
            bmpValueColor1 = (Bitmap)resources.GetObject("ValueColor1");
            bmpValueColor2 = (Bitmap)resources.GetObject("ValueColor2");
            bmpValueColor3 = (Bitmap)resources.GetObject("ValueColor3");
            bmpBlankColor1 = (Bitmap)resources.GetObject("BlankColor1");
            bmpBlankColor2 = (Bitmap)resources.GetObject("BlankColor2");
            bmpBlankColor3 = (Bitmap)resources.GetObject("BlankColor3");
            bmpCandidatesColor1 = (Bitmap)resources.GetObject("CandidatesColor1");
            bmpCandidatesColor2 = (Bitmap)resources.GetObject("CandidatesColor2");
            bmpCandidatesColor3 = (Bitmap)resources.GetObject("CandidatesColor3");
        }

        public event CurrentCellChangedHandler CurrentCellChanged {
            // Synchronized serializes add and remove on this instance.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                currentCellChangedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                currentCellChangedHandler -= value;
            }
        }

        /// <summary>
        /// Builds the whole image in a fresh bitmap and copies it to the screen in one DrawImage.
        /// Grid lines go down before cells so the cell images sit inside them.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe) {
			if (!suspendRefresh){
				using(Bitmap bmp=new Bitmap(Width,Height)){
					using(Graphics g=Graphics.FromImage(bmp)){
						g.Clear(Color.White);
						DrawBoard(g);
						if (step != null) DrawStep(g);
						pe.Graphics.DrawImage(bmp, 0, 0);
					}
				}
			}
        }
		
		/// <summary>
		/// Left empty because OnPaint covers the control with its own white-cleared bitmap, so no
		/// separate background draw is needed.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e) {}
		
		public void SuspendRefresh(){
			this.suspendRefresh=true;
		}
		
		/// <summary>
		/// Refresh forces an immediate repaint, so changes made while suspended appear at once.
		/// </summary>
		public void ResumeRefresh(){
			this.suspendRefresh=false;
			this.Refresh();
		}

        /// <summary>
        /// The blank is drawn first even without a step, so selection shading still shows;
        /// everything else is layered on top of it.
        /// </summary>
        private void DrawCell(Graphics g, int rowID, int colID) {
            DrawBlank(g, rowID, colID);

            if (step == null) return;

            // Hint cells show the board value with hint images, whatever the original board holds.
            if (step.hintMask[rowID, colID] == 1) {
                DrawHint(g, rowID, colID, step.Board[rowID, colID].Value);
            } else {
                // The null check must stay first. The later branches read OriginalBoard[rowID,
                // colID].HasValue, and && reaches that only when Board has a value, a case this
                // branch already takes for a null entry.
                if (step.Board[rowID, colID].HasValue && step.OriginalBoard[rowID, colID] == null) {
                    DrawValue(g, rowID, colID, step.Board[rowID, colID].Value);
                } else if (step.Board[rowID, colID].HasValue && step.OriginalBoard[rowID, colID].HasValue) {
                    DrawValue(g, rowID, colID, step.Board[rowID, colID].Value);
                } else if (step.Board[rowID, colID].HasValue && !step.OriginalBoard[rowID, colID].HasValue) {
                    if (step.OriginalBoard[rowID, colID].Candidates.Count > 1) {
                        DrawCandidates(g, rowID, colID, step.OriginalBoard[rowID, colID].Candidates);
                        DrawFixedCandidate(g, rowID, colID, step.Board[rowID, colID].Value);
                    } else {
                        DrawValue(g, rowID, colID, step.Board[rowID, colID].Value);
                    }
                } else {
                    // Draws an unsolved cell: current candidates, then removed ones overlaid, then
                    // a fixed mark if Value is nonzero even though HasValue is false.
                    DrawCandidates(g, rowID, colID, step.Board[rowID, colID].Candidates);
                    DrawRemovedCandidates(g, rowID, colID, step.RemovedCandidate[rowID, colID]);
                    if (step.Board[rowID, colID].Value != 0)
                        DrawFixedCandidate(g, rowID, colID, step.Board[rowID, colID].Value);
                }
            }
        }

        /// <summary>
        /// Candidate sprites are 7 by 7, taken at (n - 1) * 7 in the strip and placed in a 3 by 3
        /// grid inside the 21-pixel cell. Digit 5 lands at (7, 7) from the cell corner and digit 9
        /// at (14, 14).
        /// </summary>
        private void DrawFixedCandidate(Graphics g, int rowID, int colID, int fixedCandidates) {
            Rectangle sourceRect = new Rectangle((fixedCandidates - 1) * 7, 0, 7, 7);
            int x = OffsetX(colID) + (fixedCandidates - 1) % 3 * 7;
            int y = OffsetY(rowID) + (fixedCandidates - 1) / 3 * 7;
            g.DrawImage(bmpFixedCandidates, x, y, sourceRect, GraphicsUnit.Pixel);
        }

        private void DrawRemovedCandidates(Graphics g, int rowID, int colID, System.Collections.Generic.List<int> removedCandidates) {
            foreach (int candidate in removedCandidates) {
                Rectangle sourceRect = new Rectangle((candidate - 1) * 7, 0, 7, 7);
                int x = OffsetX(colID) + (candidate - 1) % 3 * 7;
                int y = OffsetY(rowID) + (candidate - 1) / 3 * 7;
                g.DrawImage(bmpRemovedCandidates, x, y, sourceRect, GraphicsUnit.Pixel);
            }
        }

        private void DrawCandidates(Graphics g, int rowID, int colID, System.Collections.Generic.List<int> candidates) {
            foreach (int candidate in candidates) {
                Rectangle sourceRect = new Rectangle((candidate - 1) * 7, 0, 7, 7);
                int x = OffsetX(colID) + (candidate - 1) % 3 * 7;
                int y = OffsetY(rowID) + (candidate - 1) / 3 * 7;
                // Highlight codes 1 to 3 override selection and shading. Selection shading covers
                // the whole row and column of the current cell.
                if (step.highlight[rowID, colID] == 1) {
                    g.DrawImage(bmpCandidatesColor1, x, y, sourceRect, GraphicsUnit.Pixel);
                } else if (step.highlight[rowID, colID] == 2) {
                    g.DrawImage(bmpCandidatesColor2, x, y, sourceRect, GraphicsUnit.Pixel);
                } else if (step.highlight[rowID, colID] == 3) {
                    g.DrawImage(bmpCandidatesColor3, x, y, sourceRect, GraphicsUnit.Pixel);
                } else {
                    if (rowID == CurrentRowID && colID == CurrentColumnID) {
                        g.DrawImage(bmpSelectedCandidates, x, y, sourceRect, GraphicsUnit.Pixel);
                    } else if (rowID == CurrentRowID || colID == CurrentColumnID) {
                        g.DrawImage(bmpSelectedLineCandidates, x, y, sourceRect, GraphicsUnit.Pixel);
                    } else {
                        // An odd sum of box row and box column gives a checkerboard: boxes 1, 3, 5
                        // and 7 use the alternate images, and boxes 0, 2, 4, 6 and 8 the plain
                        // ones.
                        if ((rowID / 3 + colID / 3) % 2 == 1)
                            g.DrawImage(bmpAlternateCandidates, x, y, sourceRect, GraphicsUnit.Pixel);
                        else
                            g.DrawImage(bmpCandidates, x, y, sourceRect, GraphicsUnit.Pixel);
                    }
                }
            }
        }

        private void DrawValue(Graphics g, int rowID, int colID, int v) {
            // Digit v starts at (v - 1) * 21 in the strip, so digit 4 is read from x = 63.
            Rectangle sourceRect = new Rectangle((v - 1) * 21, 0, 21, 21);
            if (step.highlight[rowID, colID] == 1) {
                g.DrawImage(bmpValueColor1, OffsetX(colID), OffsetY(rowID), sourceRect, GraphicsUnit.Pixel);
            }else if (step.highlight[rowID, colID] == 2) {
                g.DrawImage(bmpValueColor2, OffsetX(colID), OffsetY(rowID), sourceRect, GraphicsUnit.Pixel);
            }else if (step.highlight[rowID, colID] == 3) {
                g.DrawImage(bmpValueColor3, OffsetX(colID), OffsetY(rowID), sourceRect, GraphicsUnit.Pixel);
			} else if (highLightErrorCell && step.Board[rowID, colID].Value != correctAnswer[rowID, colID]) {
				g.DrawImage(bmpErrorValue, OffsetX(colID), OffsetY(rowID), sourceRect, GraphicsUnit.Pixel);
            }else if (rowID == CurrentRowID && colID == CurrentColumnID) {
                g.DrawImage(bmpSelectedValue, OffsetX(colID), OffsetY(rowID), sourceRect, GraphicsUnit.Pixel);
            } else if (rowID == CurrentRowID || colID == CurrentColumnID) {
                g.DrawImage(bmpSelectedLineValue, OffsetX(colID), OffsetY(rowID), sourceRect, GraphicsUnit.Pixel);
            } else {
				if ((rowID / 3 + colID / 3) % 2 == 1)
					g.DrawImage(bmpAlternateValue, OffsetX(colID), OffsetY(rowID), sourceRect, GraphicsUnit.Pixel);
				else
					g.DrawImage(bmpValue, OffsetX(colID), OffsetY(rowID), sourceRect, GraphicsUnit.Pixel);
			}
        }

        private void DrawHint(Graphics g, int rowID, int colID, int hint) {
            Rectangle sourceRect = new Rectangle((hint - 1) * 21, 0, 21, 21);
            if (step.highlight[rowID, colID] == 1) {
                g.DrawImage(bmpHintColor1, OffsetX(colID), OffsetY(rowID), sourceRect, GraphicsUnit.Pixel);
            } else if (step.highlight[rowID, colID] == 2) {
                g.DrawImage(bmpHintColor2, OffsetX(colID), OffsetY(rowID), sourceRect, GraphicsUnit.Pixel);
            } else if (step.highlight[rowID, colID] == 3) {
                g.DrawImage(bmpHintColor3, OffsetX(colID), OffsetY(rowID), sourceRect, GraphicsUnit.Pixel);
            } else if (rowID == CurrentRowID && colID == CurrentColumnID) {
                g.DrawImage(bmpSelectedHint, OffsetX(colID), OffsetY(rowID), sourceRect, GraphicsUnit.Pixel);
            } else if (rowID == CurrentRowID || colID == CurrentColumnID) {
                g.DrawImage(bmpSelectedLineHint, OffsetX(colID), OffsetY(rowID), sourceRect, GraphicsUnit.Pixel);
            } else {
                if ((rowID / 3 + colID / 3) % 2 == 1)
                    g.DrawImage(bmpAlternateHint, OffsetX(colID), OffsetY(rowID), sourceRect, GraphicsUnit.Pixel);
                else
                    g.DrawImage(bmpHint, OffsetX(colID), OffsetY(rowID), sourceRect, GraphicsUnit.Pixel);
            }
        }

        private void DrawBlank(Graphics g, int rowID, int colID) {
            // Highlight backgrounds return early so selection or shading cannot paint over them.
            // With no step, only selection and shading apply.
            if (step != null) {
                if (step.highlight[rowID, colID] == 1) {
                    g.DrawImage(bmpBlankColor1, OffsetX(colID), OffsetY(rowID), new Rectangle(0, 0, 21, 21), GraphicsUnit.Pixel);
                    return;
                } else if (step.highlight[rowID, colID] == 2) {
                    g.DrawImage(bmpBlankColor2, OffsetX(colID), OffsetY(rowID), new Rectangle(0, 0, 21, 21), GraphicsUnit.Pixel);
                    return;
                } else if (step.highlight[rowID, colID] == 3) {
                    g.DrawImage(bmpBlankColor3, OffsetX(colID), OffsetY(rowID), new Rectangle(0, 0, 21, 21), GraphicsUnit.Pixel);
                    return;
                }
            }

            if (rowID == CurrentRowID && colID == CurrentColumnID) {
                g.DrawImage(bmpSelectedBlank, OffsetX(colID), OffsetY(rowID), new Rectangle(0, 0, 21, 21), GraphicsUnit.Pixel);
            } else if (rowID == CurrentRowID || colID == CurrentColumnID) {
                g.DrawImage(bmpSelectedLineBlank, OffsetX(colID), OffsetY(rowID), new Rectangle(0, 0, 21, 21), GraphicsUnit.Pixel);
            } else {
                if ((rowID / 3 + colID / 3) % 2 == 1)
                    g.DrawImage(bmpAlternateBlank, OffsetX(colID), OffsetY(rowID), new Rectangle(0, 0, 21, 21), GraphicsUnit.Pixel);
                else
                    g.DrawImage(bmpBlank, OffsetX(colID), OffsetY(rowID), new Rectangle(0, 0, 21, 21), GraphicsUnit.Pixel);
            }
        }

        private void DrawStep(Graphics g) {
            for (int rowID = 0; rowID < 9; rowID++) {
                for (int colID = 0; colID < 9; colID++)
                    DrawCell(g, rowID, colID);
            }
        }

        /// <summary>
        /// Each 22-pixel square starts at the cell pitch without the 1-pixel inset, so neighbouring
        /// cells in a box share a border line. The extra 2 pixels after every third cell give two
        /// lines with one pixel between them at box edges.
        /// </summary>
        private void DrawBoard(Graphics g) {

            Pen p = Pens.Black;

            for (int rowID = 0; rowID < 9; rowID++)
                for (int colID = 0; colID < 9; colID++)
                    g.DrawRectangle(p, new Rectangle(colID * 22 + colID / 3 * 2, rowID * 22 + rowID / 3 * 2, 22, 22));
        }

        /// <summary>
        /// The pitch is 22 pixels, plus 2 after each box, plus 1 to sit inside the border. Column 4
        /// gives 4 * 22 + 1 * 2 + 1 = 91 and column 8 gives 181, so the grid ends at pixel 202 and
        /// fits the 203-pixel control.
        /// </summary>
        private int OffsetX(int colID) {
            return colID * 22 + colID / 3 * 2 + 1;
        }

        private int OffsetY(int rowID) {
            return rowID * 22 + rowID / 3 * 2 + 1;
        }

        private void SuDokuViewer_MouseDown(object sender, MouseEventArgs e) {
            if (ReadOnly) return;

            // x receives the row index and y the column index, the order ChangeCurrentCell passes
            // them on.
            bool yFlag = false, xFlag = false;
            int x = 0, y = 0;

            int locationX = e.X;
            int locationY = e.Y;

            if (e.Button == MouseButtons.Left) {
                for (int rowID = 0; rowID < 9; rowID++) {
                    // Each hit range runs from the inset to inset + 21. Pixels in the gaps between
                    // boxes match nothing: y = 67 or 68 lies between row 2 (45 to 66) and row 3
                    // (69 to 90), so such a click is ignored.
                    if (locationY >= OffsetY(rowID) && locationY <= OffsetY(rowID) + 21) {
                        x = rowID; yFlag = true; break;
                    }
                }
                for (int colID = 0; colID < 9; colID++) {
                    if (locationX >= OffsetX(colID) && locationX <= OffsetX(colID) + 21) {
                        y = colID; xFlag = true; break;
                    }
                }
                // The selection changes only when both axes hit a cell, and the event is raised
                // before the repaint.
                if (yFlag && xFlag) {
                    CurrentRowID = x;
                    CurrentColumnID = y;
                    ChangeCurrentCell(x, y);

                    Refresh();
                }
            }
        }

        /// <summary>
        /// Replaces the step, clears the selection and repaints at once, so highlight and error
        /// colouring then come from the new step.
        /// </summary>
        public void Show(Step step) {
            this.step = step;
            this.CurrentRowID = -1;
            this.CurrentColumnID = -1;
            this.Refresh();
        }

        public bool ReadOnly {
            get {
                return this.readOnly;
            }
            // Setting the value either way clears the selection but does not repaint, so the old
            // selection stays on screen until the next paint.
            set {
                this.readOnly = value;
                this.CurrentRowID = -1;
                this.CurrentColumnID = -1;
            }
        }

		public bool HighLightErrorCell {
            get {
                return this.highLightErrorCell;
            }
            set {
				this.highLightErrorCell = value;
            }
        }
		
        /// <summary>
        /// Public, so callers can raise the event for any cell without changing CurrentRowID or
        /// CurrentColumnID. Nothing is raised when no handler is attached.
        /// </summary>
        public void ChangeCurrentCell(int newX, int newY) {
            if (currentCellChangedHandler != null) currentCellChangedHandler(this, new CurrentCellChangedEventArgs(newX, newY));
        }

        /// <summary>
        /// After the designer container, disposes every loaded bitmap, skipping any that the
        /// resource lookup left null.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            if (disposing) {
                foreach (Bitmap bmp in new Bitmap[] { bmpHint, bmpSelectedHint, bmpSelectedLineHint, bmpAlternateHint,
                    bmpValue, bmpSelectedValue, bmpSelectedLineValue, bmpAlternateValue, bmpErrorValue,
                    bmpBlank, bmpSelectedBlank, bmpSelectedLineBlank, bmpAlternateBlank,
                    bmpAlternateCandidates, bmpCandidates, bmpFixedCandidates, bmpRemovedCandidates, bmpSelectedCandidates, bmpSelectedLineCandidates,
                    bmpHintColor1, bmpHintColor2, bmpHintColor3, bmpValueColor1, bmpValueColor2, bmpValueColor3,
                    bmpBlankColor1, bmpBlankColor2, bmpBlankColor3, bmpCandidatesColor1, bmpCandidatesColor2, bmpCandidatesColor3 })
                    if (bmp != null) bmp.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a 203 by 203 size, which holds the grid's last pixel at 202, and wires the click
        /// handler.
        /// </summary>
        private void InitializeComponent() {

            this.SuspendLayout();
            // 
            // SuDokuViewer
            // 
            this.Size = new System.Drawing.Size(203, 203);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SuDokuViewer_MouseDown);

            this.ResumeLayout(false);
        }
    }
}
