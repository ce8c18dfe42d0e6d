/*
 * Dialog that solves a puzzle with the shared DiabolicalHintGameSolver instance and lets the user
 * page through the recorded steps. Solve resets every empty cell's candidates, sizes the progress
 * bar by the number of empty cells, subscribes OnSolveProgress for the duration of the solve, and
 * on success shows the first step. steps and currentStep are the state the navigation buttons
 * read, and RefreshNavigationButtonState enables a button only where a move is possible. Closing
 * hides the form instead of disposing it, so the same instance can be shown again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SuDoku;

namespace SmartDeviceSuDoku
{
    public partial class frmAutoSolve : Form
    {
        /// <summary>
        /// Replaced by the list the solver builds; empty until a solve runs.
        /// </summary>
        private List<Step> steps = new List<Step>();
        private int currentStep = 0;

        /// <summary>
        /// Constructor For AutoSolve Dialog
        /// </summary>
        public frmAutoSolve()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Solves the puzzle step by step and shows the first step
        /// </summary>
        /// <param name="step">puzzle to solve</param>
        public void Solve(Step step)
        {
            // Prepare mutates the caller's step before the solver sees it.
            Prepare(step);
            steps.Clear();

            int cellCount = 0;
            for (int row = 0; row < 9; row++)
            {
                for (int col = 0; col < 9; col++)
                {
                    // Cells with value 0 are the empty ones; their count becomes the progress bar
                    // maximum.
                    if (step.Board[row,col].Value == 0)
                        cellCount += 1;
                }
            }

            loadProgress.Show();
            // Refresh paints the bar right away, because the solve runs on this thread before
            // control returns to the message loop.
            loadProgress.Refresh();

            loadProgress.pgsBar.Maximum = cellCount;
            loadProgress.pgsBar.Value = 0;

            AbstractHintGameSolver solver = DiabolicalHintGameSolver.GetSolver();
            // The handler is detached on both exits so the shared solver stops calling this form;
            // removing with a new delegate works because delegate equality compares target and
            // method.
            solver.SolveProgress += new SolveProgressHandler(OnSolveProgress);
            if (!solver.Solve(step, out steps))
            {
                loadProgress.Hide();
                solver.SolveProgress-= new SolveProgressHandler(OnSolveProgress);
                MessageBox.Show("This SuDoku problem can not be solve by this program yet!");
                return;
            }
            loadProgress.Hide();
            solver.SolveProgress-= new SolveProgressHandler(OnSolveProgress);

            currentStep = 0;
            ShowStep(steps[0]);
            RefreshNavigationButtonState();
        }

        private void OnSolveProgress()
        {
            // Advances one tick per progress event and repaints immediately.
            loadProgress.pgsBar.Value +=  1;
            loadProgress.Refresh();
        }

        private void Prepare(Step step)
        {
            for (int row = 0; row < 9; row++)
            {
                for (int col = 0; col < 9; col++)
                {
                    if (step.Board[row, col].Value == 0)
                    {
                        // Every empty cell starts from the full 1 to 9 set and is then pruned by
                        // placed values.
                        step.Board[row, col].Candidates.Clear();
                        for (int i = 1; i <= 9; i++)
                            step.Board[row, col].Candidates.Add(i);
                    }
                }
            }

            step.RemoveUnPossiableCandidates();
            // Drops the removals that pruning just logged, so the starting step shows no removed
            // candidates.
            step.ClearRemovedCandidate();
        }

        private void ShowStep(Step step)
        {
            viewer.Show(step);
            lblMessage.Text = step.SolvingDetail;
            lnkMethod.Text = step.SolvingMethod.ToString();
        }

        /// <summary>
        /// Shows Move first Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            if (steps.Count > 0)
            {
                currentStep = 0;
                ShowStep(steps[0]);
                RefreshNavigationButtonState();
            }
        }

        /// <summary>
        /// Shows Move Last Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLast_Click(object sender, EventArgs e)
        {
            if (steps.Count > 0)
            {
                currentStep = steps.Count - 1;
                ShowStep(steps[currentStep]);
                RefreshNavigationButtonState();
            }
        }

        /// <summary>
        /// Shows Move Previous Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (steps.Count > 0)
                if (currentStep > 0)
                {
                    // The pre-decrement moves the index before the lookup, and the guard above
                    // keeps it at 0 or more.
                    ShowStep(steps[--currentStep]);
                    RefreshNavigationButtonState();
                }
        }

        /// <summary>
        /// Shows Move Next Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (steps.Count > 0)
                if (currentStep < steps.Count - 1)
                {
                    ShowStep(steps[++currentStep]);
                    RefreshNavigationButtonState();
                }
        }

        /// <summary>
        /// Refreshs Navigation Button
        /// </summary>
        private void RefreshNavigationButtonState()
        {
            // With zero or one step there is nowhere to move, so every button is disabled.
            if (steps.Count <= 1)
            {
                btnFirst.Enabled = false;
                btnPrevious.Enabled = false;
                btnNext.Enabled = false;
                btnLast.Enabled = false;
            }
            else if (currentStep == 0)
            {
                btnFirst.Enabled = false;
                btnPrevious.Enabled = false;
                btnNext.Enabled = true;
                btnLast.Enabled = true;
            }
            else if (currentStep == steps.Count - 1)
            {
                btnFirst.Enabled = true;
                btnPrevious.Enabled = true;
                btnNext.Enabled = false;
                btnLast.Enabled = false;
            }
            else
            {
                btnFirst.Enabled = true;
                btnPrevious.Enabled = true;
                btnNext.Enabled = true;
                btnLast.Enabled = true;
            }
        }

        /// <summary>
        /// Closing of Auto Solve Dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmAutoSolve_Closing(object sender, CancelEventArgs e)
        {
            this.Hide();
            // Cancelling the close keeps the form alive for the next Solve.
            e.Cancel =  true;
        }


    }
}
