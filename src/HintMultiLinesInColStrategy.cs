/*
 * Looks at one value at a time for a vertical band of three boxes where the value's cells in two
 * boxes lie in exactly two grid columns. It then removes the value from those columns in the third
 * box. Solve clones the step, and the helpers share the fields candidate, candidateMap,
 * boxHasCandidate and newStep, so they must run in this order: map, box flags, checks. It stops at
 * the first value that removes anything, and records highlights, removed candidates and a
 * description on the clone.
 */
using System;
using System.Collections.Generic;

namespace SuDoku
{
	///<summary>
	///查看Candidates的分布
	///如果有候选数只存在于一个box中的两个col中（且这个候选数在这两个col的另一个box中出现）消除另一个box中除此两个col外的其他col中的候选数。
	///如果有候选数只存在于一个box中的两个Line中（且这个候选数在这两个line的另一个box中出现）消除另一个box中这两个line中的其他候选数。
	///</summary>
	public class HintMultiLinesInColStrategy:IHintStrategy
	{
		/// <summary>
		/// 按照当前候选数对原始cell作对应Cell候选数记录。
		/// 当前cell中没有该候选数，则对应位置为0，否则为候选数的值
		/// 目的是为了方便计算候选数的相关操作。
		/// </summary>
		int[,] candidateMap;
		/// <summary>
		/// 按照候选数和Candidate map记录该候选数是否被box占有，占有则为真，否则为假。
		/// </summary>
		bool[,] boxHasCandidate;
		int candidate;
		Step newStep;
		/// <summary>
		/// 进行所有候选数的计算，直到有候选数成功。
		/// </summary>
		public ResolveStatus Solve( Step step, out Step newStep )
		{
			newStep = (Step)step.Clone();
			this.newStep = newStep;
			newStep.BackupOriginalBoard();
			for( candidate = 1; candidate <= 9; candidate++ )
			{
				// 生成候选数Map
				GetCandidateMap();
				// 生成Candidate box占有情况
				GenBoxHasCandidate();
				// 检查并处理Box占有情况。
				if( CheckBoxCols() )
					return new ResolveStatus( Status.Successed );
			}

			return new ResolveStatus( Status.CanNotResolve ); 
		}
		/// <summary>
		/// 计算candidateMap 
		/// </summary>
		private void GetCandidateMap()
		{
			candidateMap = new int[9,9];
			for( int i=0;i<9;i++ )
				for( int j=0;j<9;j++ )
					if( !newStep.Board[i,j].HasValue && newStep.Board[i,j].Candidates.Contains( candidate ) )
						candidateMap[i,j] = candidate;
		}
		/// <summary>
		/// 根据candidateMap的数据生成boxHasCandidate数据
		/// </summary>
		private void GenBoxHasCandidate()
		{
			boxHasCandidate = new bool[3,3];
			for( int i=0; i<9; i++ )
			{
				int cnt = 0;
				foreach( Cell c in newStep.Boxs[i] )
					cnt += candidateMap[c.RowID,c.ColID];
				// Every non-zero map entry equals candidate, so a positive sum means the box holds
				// the value somewhere.
				if( cnt==0 )
					boxHasCandidate[i/3,i%3] = false;
				else
					boxHasCandidate[i/3,i%3] = true;
			}
		}
		/// <summary>
		/// 对每列的3个Box进行Candidate占有检查
		/// </summary>
		private bool CheckBoxCols()
		{
			// boxHasCandidate[r,c] uses box row and box column, so [0,i], [1,i] and [2,i] are
			// boxes i, 3+i and 6+i. A band is skipped unless all three boxes hold the value.
			for( int i=0; i<3; i++ )
				if( boxHasCandidate[0,i] && boxHasCandidate[1,i] && boxHasCandidate[2,i] && CheckBoxCol( i ) )
					return true;
			return false;
		}
		/// <summary>
		/// 对两个Box候选数是否冲突进行处理
		/// </summary>
		/// <param name="n">
		/// 当前Boxcol的序号： 0，1，2
		/// </param>
		private bool CheckBoxCol( int n )
		{
			for( int i=0; i<2; i++ )
			{
				for( int j=i+1; j<3; j++ )
				{
					List<int> cols = GetCandidateLocatedCols( i*3+n, j*3+n );
					// (3-i-j)*3+n picks the remaining box. For n=1 with boxes 1 and 7 (i=0, j=2)
					// it gives box 4.
					if( cols.Count==2 && CanRemoveCandidate( (3-i-j)*3+n, cols ) )
					{
						Render( i*3+n, j*3+n, (3-i-j)*3+n, cols );
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// 
		/// 找出两个候选box在候选数在列上的分布
		/// 及占据的候选数的列集合
		/// </summary>
		/// <param name="boxID1">Box1的位置序号（0-8）</param>
		/// <param name="boxID2">Box2的位置序号（0-8）</param>
		/// <returns>
		/// 返回box1，box2列 候选数占据的列集合
		/// </returns>
		private List<int> GetCandidateLocatedCols( int boxID1, int boxID2 )
		{
			// Collects distinct grid column numbers, not positions inside the box.
			List<int> cols = new List<int>();
			foreach( Cell c in newStep.Boxs[boxID1] )
			{
				if( candidateMap[c.RowID,c.ColID]==candidate && !cols.Contains( c.ColID ) )
					cols.Add( c.ColID );
			}
			foreach( Cell c in newStep.Boxs[boxID2] )
			{
				if( candidateMap[c.RowID,c.ColID]==candidate && !cols.Contains( c.ColID ) )
					cols.Add( c.ColID );
			}
			return cols;
		}
		/// <summary>
		///判断boxID箱子是否存在可去除候选数（剔除的候选数是否位于cols集合中)
		///</summary>
		private bool CanRemoveCandidate( int boxID, List<int> cols )
		{
			// True only if the third box still holds the value in one of the two columns, so a
			// band with nothing to remove is not reported.
			foreach( Cell c in newStep.Boxs[boxID] )
				if( candidateMap[c.RowID,c.ColID]==candidate && cols.Contains( c.ColID ) )
					return true;
			return false;
		}
		/// <summary>
		/// 对步骤进行候选操作
		/// </summary>
		private void Render( int boxID1, int boxID2, int boxID3, System.Collections.Generic.List<int> cols )
		{
			// Highlight codes: 3 for the pair boxes' cells holding the value, 2 for their other
			// cells, and 1 for cells where the value is removed.
			foreach( Cell c in newStep.Boxs[boxID1])
			{
				if( candidateMap[c.RowID,c.ColID]==candidate )
					newStep.highlight[c.RowID, c.ColID] = 3;
				else
					newStep.highlight[c.RowID, c.ColID] = 2;
				
			}
			foreach( Cell c in newStep.Boxs[boxID2])
			{
				if( candidateMap[c.RowID,c.ColID] == candidate )
					newStep.highlight[c.RowID, c.ColID] = 3;
				else
					newStep.highlight[c.RowID, c.ColID] = 2;
			}
			foreach( Cell c in newStep.Boxs[boxID3])
			{
				if( cols.Contains( c.ColID ) && candidateMap[c.RowID,c.ColID]==candidate)
				{
					newStep.highlight[c.RowID, c.ColID] = 1;
					newStep.Board[c.RowID, c.ColID].RemoveCandidate( candidate );
					newStep.RemovedCandidate[c.RowID, c.ColID].Add( candidate );
				}
			}
			newStep.SolvingMethod = SolveMethod.MultiLines;
			// Box numbers are shown 1-based.
			newStep.SolvingDetail = String.Format( "Candidates for {0} in box {1} and {2} force the candidates in box {3} to be in the remaining line.",
						candidate,
						boxID1+1,
						boxID2+1,
						boxID3+1 );
		}
	}
}
