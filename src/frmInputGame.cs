/*
 * Lets the user enter a puzzle's givens into an editable viewer and, on Start, checks the puzzle
 * with the Diabolical solver before passing it to the play form. The check has two stages. First,
 * the givens must not drive any cell out of candidates; if they do, that cell is selected and
 * reported. Second, the solver must be able to finish the puzzle. Closing only hides the form, so
 * InitForm can reset it for reuse.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SuDoku;

namespace SmartDeviceSuDoku
{
    /// <summary>
    /// 输入新游戏：在空格子里填入题目的已知数，然后开始玩。
    /// </summary>
    public class frmInputGame : System.Windows.Forms.Form
    {
        private SuDokuViewer viewer;
        private ValueSelector valueSelector;
        private Button btnStart;
        private GameInputController controller;

        public frmInputGame()
        {
            InitializeComponent();
            controller = new GameInputController(viewer, valueSelector);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.viewer = new SuDoku.SuDokuViewer();
            this.valueSelector = new SuDoku.ValueSelector();
            this.btnStart = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // viewer
            // 
            this.viewer.HighLightErrorCell = false;
            this.viewer.Location = new System.Drawing.Point(3, 3);
            this.viewer.Name = "viewer";
            this.viewer.ReadOnly = false;
            this.viewer.Size = new System.Drawing.Size(203, 203);
            // 
            // valueSelector
            // 
            this.valueSelector.Location = new System.Drawing.Point(3, 212);
            this.valueSelector.Name = "valueSelector";
            this.valueSelector.Size = new System.Drawing.Size(203, 23);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(36, 248);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(167, 34);
            this.btnStart.Text = "Start Game";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // frmInputGame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.valueSelector);
            this.Controls.Add(this.viewer);
            this.MinimizeBox = false;
            this.Name = "frmInputGame";
            this.Text = "Input New Game";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmInputGame_Closing);
            this.ResumeLayout(false);
        }
        #endregion

        public void InitForm()
        {
            Step step = new Step();
            step.ClearCandidates();
            viewer.Show(step);
            viewer.ChangeCurrentCell(viewer.CurrentRowID, viewer.CurrentColumnID);
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // The entered values are copied into a fresh Step through Load, so the checks run on a
            // separate object rather than on the viewer's step.
            int[,] game = viewer.step.ToArray();
            Step s = new Step();
            s.Load(game);

            ResolveStatus resolveStatus;
            DiabolicalGameSolver solver = DiabolicalGameSolver.GetSolver();
            // A false result is the out-of-candidates case. resolveStatus then names the offending
            // cell, which is selected before the message is shown.
            if (!solver.WillOutOfCandidate(s, out resolveStatus))
            {
                viewer.CurrentRowID = resolveStatus.ErrorRowID;
                viewer.CurrentColumnID = resolveStatus.ErrorColumnID;
                viewer.ChangeCurrentCell(viewer.CurrentRowID, viewer.CurrentColumnID);
                viewer.Refresh();
                // Shown 1-based, so ErrorRowID 2 reads as row 3.
                MessageBox.Show(String.Format("Cell ({0},{1}) runs out of candidates, please check the game.", resolveStatus.ErrorRowID + 1, resolveStatus.ErrorColumnID + 1), "Error");
                return;
            }

            if (!solver.CanSolve(s))
            {
                MessageBox.Show("This game can not be solved.", "Error");
                return;
            }

            FormCollection.playForm.Show();
            // Only the givens are passed, whereas the generator form also passes a solution array.
            FormCollection.playForm.LoadGame(game);
            this.Hide();
        }

        private void frmInputGame_Closing(object sender, CancelEventArgs e)
        {
            this.Hide();
            e.Cancel = true;
        }
    }
}
