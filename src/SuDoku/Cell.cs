/*
 * Holds one board square: its row, its column, its placed value and the list of digits still
 * possible there. Assigning a value empties the candidate list, and a cell counts as having a
 * value exactly when that list is empty. ToString and Clone both branch on that test.
 */
using System;
using System.Collections.Generic;
namespace SuDoku
{
	#region class Cell
	public class Cell:ICloneable
	{
        int _value = 0;
        public int Value
        {
            get { return _value; }
            set
            {
                _value = value;
                // HasValue is read from this list, so any assignment, 0 included, makes HasValue
                // true until candidates are added again.
                this.Candidates.Clear();
            }
        }

        private int _rowID;
        public int RowID
        {
            get { return _rowID; }
            set { _rowID = value; }
        }
        private int _colID;
        public int ColID
        {
            get { return _colID; }
            set { _colID = value; }
        }
		/// <summary>
		/// Public and replaceable; Clone gives each copy its own list rather than sharing this one.
		/// </summary>
		public System.Collections.Generic.List<int> Candidates;
        public bool HasValue
        {
            get { return this.Candidates.Count == 0; }                        
        }
        public void RemoveCandidate(int v)
        {
            // The digit is removed before the check, so the list is already empty when the
            // exception is thrown. Removing from a list that was already empty also throws.
            this.Candidates.Remove(v);
            if (this.Candidates.Count == 0)
                throw new OutOfCandidateException(this.RowID, this.ColID);
        }
		public Cell(int rowID ,int colID)
		{
			RowID = rowID ;
			ColID = colID ;
            this.Candidates = new List<int>();
            // A new cell starts with all of 1 to 9 as candidates.
            for (int i = 1; i < 10; i++)
                this.Candidates.Add(i);
		}
		public override string ToString()
		{
            if (this.HasValue)
                return this.Value.ToString().Trim();
            else
            {
                
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("【");
                foreach (int v in this.Candidates)
                    sb.Append(string.Format("{0},", v));
                // Drops the trailing comma. The list is non-empty here because HasValue is false,
                // so {2,5} renders as 【2,5】.
                sb.Remove(sb.Length - 1, 1);
                sb.Append("】");

                return sb.ToString();
            }
				
		
		}
        public object Clone()
        {
            Cell copy = new Cell(this.RowID , this.ColID);
            if (this.HasValue)
            {
                // The constructor filled in 1 to 9; setting Value clears that, and a fresh empty
                // list is then attached.
                copy.Value = this.Value;
                copy.Candidates = new List<int>();
            }
            else
            {
                // Copies digit by digit, so later edits to either cell's candidates leave the
                // other unchanged.
                copy.Candidates.Clear();
                foreach (int v in this.Candidates)
                    copy.Candidates.Add(v);
            }
            
            return copy;
        }
	}
	#endregion
}
