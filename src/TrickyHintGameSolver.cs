/*
 * Holds the hardest hint solver: a shared instance whose strategies run from single candidate
 * through pairs and triples to a no-solution check. Also holds the mutable row/column pair
 * Coordinate and a triples strategy. TriplesStrategy scans every row, column and box and finds
 * three empty cells tied to exactly three values. It strips candidates in place and reports
 * success if any unit changed.
 */
using System;


namespace SuDoku
{
	public class TrickyHintGameSolver : AbstractHintGameSolver
	{
		private static TrickyHintGameSolver solver = null;

		public static TrickyHintGameSolver GetSolver()
		{
			if( solver == null )
				solver = new TrickyHintGameSolver();
			return solver;
		}
		protected TrickyHintGameSolver() 
		{}
		
		protected override void InitResolvers()
		{
			Strategies.Add( new HintSingleCandidateStrategy() );
			Strategies.Add( new HintSinglePositionStrategy() );
			Strategies.Add( new HintCandidateLineStrategy() );
			Strategies.Add( new HintMultiLinesInRowStrategy() );
			Strategies.Add( new HintMultiLinesInColStrategy() );
			Strategies.Add( new HintPairsStrategy() );
			Strategies.Add( new HintTriplesStrategy() );
			Strategies.Add( new HintNoSolutionStrategy() );
		}
	}

	public class Coordinate
	{
		int rowID;
		public int RowID
		{
			get{ return rowID; }
			set{ rowID = value; }
		}
		int colID;
		public int ColID
		{
			get{ return colID; }
			set{ colID = value; }
		}
		public Coordinate( int RowID, int ColID )
		{
			this.RowID = RowID;
			this.ColID = ColID;
		}
	}

	public class TriplesStrategy:IStrategy
	{
		Step step;
		/// <summary>
		/// Changes the given step's cells directly, with no copy made.
		/// </summary>
		public ResolveStatus Solve(Step step)
		{
			this.step = step;
			bool successed = false;
			// All 27 units are checked even after one succeeds, so one call may change several.
			for( int i = 0; i< 9; i++ )
			{
				if( HasTriples( step.Rows[i] ) )
					successed = true;
			}
			for( int i = 0; i< 9; i++ )
			{
				if( HasTriples( step.Columns[i] ) )
					successed = true;
			}
			for( int i = 0; i< 9; i++ )
			{
				if( HasTriples( step.Boxs[i] ) )
					successed = true;
			}
			if( successed )
			{
				step.SolvingMethod = SolveMethod.HidenTriples;
				return new ResolveStatus( Status.Successed );
			}
			else 
				return new ResolveStatus( Status.CanNotResolve );
		}
		bool HasTriples( CellCollection cells )
		{
			bool successed = false;
			Cell c1,c2,c3;
			System.Collections.Generic.List<int> tripleValues = null;

			System.Collections.Generic.List<Cell> emptyCells = new System.Collections.Generic.List<Cell>();
			foreach( Cell cell in cells )
			{
				if( cell.HasValue==false )
					emptyCells.Add( cell );
			}
			if( emptyCells.Count < 3 )
				return false;
			
			// Tries every set of three empty cells, so five empty cells give ten sets.
			for( int i=0; i<emptyCells.Count-2; i++ )
			{
				for( int j=i+1; j<emptyCells.Count-1; j++ )
				{
					for( int k=j+1; k<emptyCells.Count; k++ )
					{
						c1 = emptyCells[i];
						c2 = emptyCells[j];
						c3 = emptyCells[k];
						tripleValues = GetTripleValue( emptyCells,c1,c2,c3 );
						if( tripleValues.Count == 3 )
						{
							// Both removals run for every triple. In a naked triple the trio holds
							// no other values, and in a hidden one the other cells lack the three
							// values, so only one loop can change anything.
							foreach( Cell c in emptyCells )
							{
								if( c==c1 || c==c2||c==c3 )
								{
									for( int n=1; n<=9; n++ )
									{
										if( !tripleValues.Contains( n ) && c.Candidates.Contains( n ) )
										{
											successed = true;
											c.Candidates.Remove( n );
											
										}
									}
								}
								else
								{
									for( int n=1; n<=9; n++ )
									{
										if( tripleValues.Contains( n ) && c.Candidates.Contains( n ) )
										{
											successed = true;
											c.Candidates.Remove( n );
									
										}
									}
								}
							}
						}
							
						
					}
					
					
				}
			}
			
			return successed;
		}
		System.Collections.Generic.List<int> GetTripleValue( System.Collections.Generic.List<Cell> cells, Cell c1,Cell c2, Cell c3 )
		{	
			bool isOnlyOne;
			System.Collections.Generic.List<int> values = new System.Collections.Generic.List<int>();
			System.Collections.Generic.List<int> result = new System.Collections.Generic.List<int>();

			foreach( int c in c1.Candidates )
			{
				values.Add( c );
			}
			foreach( int c in c2.Candidates )
			{
				if( !values.Contains( c ) )
					values.Add( c );
			}
			foreach( int c in c3.Candidates )
			{
				if( !values.Contains( c ) )
					values.Add( c );
			}
			
			// A union of exactly three values is a naked triple, for example {2,5}, {5,7} and
			// {2,7}.
			if( values.Count == 3 )
				return values;
			// Otherwise only values that no other empty cell of the unit holds are kept. isOnlyOne
			// is set when another cell does hold the value, and that value is dropped.
			foreach( int c in values )
			{
				isOnlyOne = false;
				result.Add( c );
				foreach( Cell cell in cells )
				{
					if( cell==c1 || cell==c2|| cell==c3 )
						continue;
					if( cell.Candidates.Contains( c ) )
					{
						isOnlyOne = true;
						break;
					}
				}
				if( isOnlyOne )
					result.Remove( c );
			}
			return result;
		}
	}


}
