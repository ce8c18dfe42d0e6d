/*
 * Connects the board viewer and the value selector. Moving the current cell updates what the
 * selector shows, and choosing a value in the selector writes it into the viewer's step and
 * repaints the board. It also suspends and resumes refreshing of both controls together.
 */
namespace SuDoku
{
    using System.Windows.Forms;

    /// <summary>
    /// 将当前格子的改变、值的选择等信息分发到各个功能组件。
    /// </summary>
    public class GameInputController
    {
        private SuDokuViewer viewer;
        private ValueSelector valueSelector;

        public GameInputController(SuDokuViewer viewer, ValueSelector valueSelector)
        {
            this.viewer = viewer;
            this.valueSelector = valueSelector;

            valueSelector.ValueChanged += new ValueChangedHandler(valueSelector_ValueChanged);
            viewer.CurrentCellChanged += new CurrentCellChangedHandler(viewer_CurrentCellChanged);

            // Called after both handlers are attached, so any CurrentCellChanged it raises already
            // updates the selector for the starting cell.
            viewer.ChangeCurrentCell(viewer.CurrentRowID, viewer.CurrentColumnID);
        }

        public void SuspendRefresh()
        {
            viewer.SuspendRefresh();
            valueSelector.SuspendRefresh();
        }

        public void ResumeRefresh()
        {
            viewer.ResumeRefresh();
            valueSelector.ResumeRefresh();
        }

        private void viewer_CurrentCellChanged(object sender, CurrentCellChangedEventArgs e)
        {
            int rowID = viewer.CurrentRowID;
            int colID = viewer.CurrentColumnID;
            // With no step or no current cell (-1), the selector is disabled and cleared to -1.
            if (viewer.step == null || rowID == -1 || colID == -1)
            {
                valueSelector.Value = -1;
                valueSelector.Enabled = false;
                valueSelector.Refresh();
            }
            else
            {
                // A board value of 0 marks an empty cell, which the selector shows as -1.
                if (viewer.step.Board[rowID, colID].Value == 0)
                {
                    valueSelector.Value = -1;
                    valueSelector.Enabled = true;
                    valueSelector.Refresh();
                }
                else
                {
                    valueSelector.Value = viewer.step.Board[rowID, colID].Value;
                    valueSelector.Enabled = true;
                    valueSelector.Refresh();
                }
            }
        }

        private void valueSelector_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            Step currentStep = viewer.step;
            int rowID = viewer.CurrentRowID;
            int colID = viewer.CurrentColumnID;

            // A -1 from the selector clears the cell to value 0 with hintMask 0; any other value
            // is written with hintMask 1. The current row and column are used as they are, so a
            // current cell must be set.
            if (e.newValue == -1)
            {
                currentStep.Board[rowID, colID].Value = 0;
                currentStep.hintMask[rowID, colID] = 0;
            }
            else
            {
                currentStep.Board[rowID, colID].Value = e.newValue;
                currentStep.hintMask[rowID, colID] = 1;
            }

            viewer.Refresh();
        }
    }
}
