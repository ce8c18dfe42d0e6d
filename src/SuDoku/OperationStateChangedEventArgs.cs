/*
 * Event arguments carrying a row and column index, both set through the constructor and exposed as
 * public fields.
 */
using System;

namespace SuDoku
{
    public class OperationStateChangedEventArgs : EventArgs
    {
        public int CurrentRowID = 0;
        public int CurrentColumnID = 0;

        public OperationStateChangedEventArgs(int rowID, int colID)
        {
            CurrentRowID = rowID;
            CurrentColumnID = colID;
        }
    }
}
