/*
 * Keeps a sudoku grid viewer, a value picker and a candidate picker in step with each other and
 * with a command list. Selecting a cell loads that cell's value and candidates into the pickers.
 * Edits made in the pickers become commands passed to cmds.Do. A state change from the commands
 * moves the viewer to the row and column it reports and reloads the pickers.
 */
namespace SuDoku
{
    public class SuDokuViewerController
    {
        SuDokuViewer viewer;
        CandidateSelector candidateSelector;
        ValueSelector valueSelector;
        OperationCommands cmds;
        public SuDokuViewerController(SuDokuViewer viewer,
                                      CandidateSelector candidateSelector,
                                      ValueSelector valueSelector,
                                      OperationCommands cmds)
        {
            this.viewer = viewer;
            this.candidateSelector = candidateSelector;
            this.valueSelector = valueSelector;
            this.cmds = cmds;
            cmds.StateChanged += new OperationStateChangedEventHandler(cmds_StateChanged);
            candidateSelector.CandidatesChanged +=
                new CandidatesChangedHandler(candidateSelector_CandidatesChanged);
            valueSelector.ValueChanged +=
                new ValueChangedHandler(valueSelector_ValueChanged);
            viewer.CurrentCellChanged +=
                new CurrentCellChangedHandler(viewer_CurrentCellChanged);
            // Runs after every handler is attached, so any CurrentCellChanged this raises reaches
            // the handler and the pickers load for the starting cell.
            viewer.ChangeCurrentCell(viewer.CurrentRowID, viewer.CurrentColumnID);
        }

        /// <summary>
        /// Pair it with ResumeRefresh to bracket a batch of updates across all three controls, as
        /// cmds_StateChanged does.
        /// </summary>
        public void SuspendRefresh()
        {
            viewer.SuspendRefresh();
            candidateSelector.SuspendRefresh();
            valueSelector.SuspendRefresh();
        }

        public void ResumeRefresh()
        {
            viewer.ResumeRefresh();
            candidateSelector.ResumeRefresh();
            valueSelector.ResumeRefresh();
        }

        void cmds_StateChanged(object sender, OperationStateChangedEventArgs e)
        {
            SuspendRefresh();
            viewer.CurrentRowID = e.CurrentRowID;
            viewer.CurrentColumnID = e.CurrentColumnID;
            viewer.Refresh();
            // Calls the cell handler directly with null arguments, which it never reads, so the
            // pickers reload for the cell the command state reports.
            viewer_CurrentCellChanged(null, null);
            ResumeRefresh();
        }

        void viewer_CurrentCellChanged(object sender, CurrentCellChangedEventArgs e)
        {
            int r = viewer.CurrentRowID;
            int c = viewer.CurrentColumnID;
            // No cell can be edited here: no step is loaded, no cell is selected (-1), or the
            // cell's hintMask is 1. Both pickers are cleared and disabled.
            if (viewer.step == null || r == -1 || c == -1 || viewer.step.hintMask[r, c] == 1)
            {
                valueSelector.Value = -1;
                valueSelector.Enabled = false;
                valueSelector.Refresh();
                candidateSelector.candidates.Clear();
                candidateSelector.Enabled = false;
                candidateSelector.Refresh();
            }
            else if (viewer.step.Board[r, c].Value == 0)
            {
                // A Value of 0 marks an empty cell, so the picker shows no value (-1) and lists
                // that cell's current candidates.
                valueSelector.Value = -1;
                valueSelector.Enabled = true;
                valueSelector.Refresh();
                candidateSelector.candidates.Clear();
                foreach (int n in viewer.step.Board[r, c].Candidates)
                    candidateSelector.candidates.Add(n);
                candidateSelector.Enabled = true;
                candidateSelector.Refresh();
            }
            else
            {
                // A filled cell shows its value, and candidate editing stays off while a value is
                // set.
                valueSelector.Value = viewer.step.Board[r, c].Value;
                valueSelector.Enabled = true;
                valueSelector.Refresh();
                candidateSelector.candidates.Clear();
                candidateSelector.Enabled = false;
                candidateSelector.Refresh();
            }
        }

        void valueSelector_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            int r = viewer.CurrentRowID;
            int c = viewer.CurrentColumnID;
            // A -1 from the picker means clear. It is stored on the board as 0, the same empty
            // marker the cell handler tests, and candidate editing is switched back on with an
            // empty list.
            if (e.newValue == -1)
            {
                cmds.Do(new SetValueCommand(r, c, viewer.step.Board[r, c], 0));
                candidateSelector.candidates.Clear();
                candidateSelector.Enabled = true;
                candidateSelector.Refresh();
            }
            else
            {
                cmds.Do(new SetValueCommand(r, c, viewer.step.Board[r, c], e.newValue));
                candidateSelector.candidates.Clear();
                candidateSelector.Enabled = false;
                candidateSelector.Refresh();
            }
            viewer.Refresh();
        }

        void candidateSelector_CandidatesChanged(object sender, CandidatesChangedEventArgs e)
        {
            int r = viewer.CurrentRowID;
            int c = viewer.CurrentColumnID;
            switch (e.ChangeMethod)
            {
                case ChangeMethodEnum.Add:
                    cmds.Do(new AddCandidateCommand(r, c, e.Candidate));
                    viewer.Refresh();
                    break;
                case ChangeMethodEnum.Remove:
                    cmds.Do(new RemoveCandidateCommand(r, c, e.Candidate));
                    viewer.Refresh();
                    break;
            }
        }
    }
}
