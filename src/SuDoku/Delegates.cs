/*
 * Declares the event delegate signatures for changes to the current cell, candidates, values and
 * operation state, and for plain messages, along with the argument class that carries the new
 * current cell's two coordinates.
 */
using System;

namespace SuDoku
{
    public delegate void CurrentCellChangedHandler(object sender, CurrentCellChangedEventArgs e);

    public delegate void CandidatesChangedHandler(object sender, CandidatesChangedEventArgs e);

    public delegate void ValueChangedHandler(object sender, ValueChangedEventArgs e);

    public delegate void OperationStateChangedEventHandler(object sender, OperationStateChangedEventArgs e);

    public delegate void MessageHandler(string message);

    public class CurrentCellChangedEventArgs : EventArgs
    {
        public int newX;
        public int newY;

        public CurrentCellChangedEventArgs(int newX, int newY)
        {
            this.newX = newX;
            this.newY = newY;
        }
    }
}
