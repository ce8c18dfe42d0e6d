/*
 * Fixed nine-slot group of cells that can be enumerated, searched and told to drop a candidate
 * from every member. Also defines an empty Column subtype and the event data for a changed value.
 */
using System;

namespace SuDoku
{
	public class CellCollection : System.Collections.Generic.IEnumerable<Cell>
	{
		/// <summary>
		/// Slots start null, and RemoveCandidate and ToString expect all nine to have been set.
		/// </summary>
		private Cell[] Items = new Cell[9];
		public Cell this[int index]
		{
			get
			{
				return Items[index];
			}
			set
			{
				Items[index] = value;
			}
		}
		public bool Contains( Cell cell )
		{
			foreach( Cell c in Items )
			{
				if( cell == c )
					return true;
			}
			return false;
		}
		public virtual void RemoveCandidate( int v )
		{
			foreach( Cell c in Items )
				c.RemoveCandidate( v );
		}
		/// <summary>
		/// Each cell prints as its value between spaces, or " 0 " when empty, followed by CRLF.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			for(int i=0; i<9; i++)
				builder.Append( (Items[i].HasValue?String.Format(" {0} ",Items[i].Value):" 0 ") );
			builder.Append("\r\n");
			return builder.ToString();
		}
		
		public System.Collections.Generic.IEnumerator<Cell> GetEnumerator() {
		    foreach (Cell h in Items) {
		      yield return h;
		    }
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
	    	foreach ( object h in Items) {
        		yield return h;
    		}
		}
	}
	public class Column : CellCollection
	{

	}
	public class ValueChangedEventArgs:EventArgs
	{
		public int newValue;
		public ValueChangedEventArgs( int newValue )
		{
			this.newValue = newValue;
		}
	}
}
