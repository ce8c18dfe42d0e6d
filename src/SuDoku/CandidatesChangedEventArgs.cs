/*
 * Event data naming one candidate digit and whether it was added or removed; the viewer controller
 * turns each one into a candidate command.
 */
using System;
using System.Windows.Forms;

namespace SuDoku
{
    public enum ChangeMethodEnum
    {
        Add,
        Remove
    }

    public class CandidatesChangedEventArgs : EventArgs
    {
        public ChangeMethodEnum ChangeMethod;
        public int Candidate;
        public CandidatesChangedEventArgs(ChangeMethodEnum changeMethod, int candidate)
        {
            this.ChangeMethod = changeMethod;
            this.Candidate = candidate;
        }
    }
}
