/*
 * Builds a random puzzle in three phases that share the generator's fields. First it fills a
 * complete valid grid row by row with backtracking. Then it clears centrally symmetric pairs of
 * cells while an easy solver still copes, and then single cells while the caller's solver still
 * copes. hintMask marks which cells of completeGameGrid stay as clues, and PrepareQuestion copies
 * them into question after each change. The file also holds an exception for a cell and an
 * undo/redo command history saved as text.
 */
using System;

namespace SuDoku
{
	public class GameGenerator
	{
		#region 引发消息事件
		public event MessageHandler MessageEvent;
		#endregion

		#region 方法：生成游戏
		// 依据游戏解答算法gameSolver生成一个游戏，返回游戏题目
		// 生成游戏后会发送消息(创建游戏网格，开始穷举变换等）
		// 游戏网格是一个9*9的二维整型数组。每个方格的值在1-9之间。
		public int[,] Generate(IGameSolver gameSolver)
		{
			// Order matters: CreatCompleteGameGrid runs Init, which resets hintMask, hintCells and
			// boxHintCnt, and the first removal step depends on those values.
			SendMessage( "Generating Complete game grid..." );
			CreatCompleteGameGrid();
			SendMessage( "First step processing..." );
			RemoveHintFirstStep();
			SendMessage( "Second step processing..." );
			RemoveHintSecondStep( gameSolver );
			PrepareQuestion();
			// The returned array is the generator's own question field, so a later Generate call
			// rewrites it.
			return question;
		}
		#endregion

		#region 方法：挖洞第二步。
		// 去掉更多的已知数（每个box至少去掉一个）
		private void RemoveHintSecondStep( IGameSolver gameSolver)
		{
			int idx;
			int nZeroOption = 0;
			Coordinate c;
			Step s =  new Step();
			int removeSuccesedCount=0;
			// Only cells that are still clues after the first step are tried here.
			hintCells.Clear();
			for(int i=0;i<9;i++)
				for(int j=0;j<9;j++)
					if( hintMask[i,j]==1 )
						hintCells.Add( new Coordinate( i,j ) );
			// Stops after five rejected removals in a row or when no clue is left to try. Each
			// tried cell leaves hintCells whether it is kept or restored, so no cell is tried
			// twice.
			while( nZeroOption<5 && hintCells.Count>0 )
			{
				idx = rand.Next( 0, hintCells.Count );
				c = hintCells[idx];
				hintCells.Remove( c );
				hintMask[c.RowID, c.ColID] = 0;
				PrepareQuestion();	
				s.Load( question );
				if( gameSolver.CanSolve( s ) )
				{
					SendMessage( String.Format( "   {0} hint removed successed.",++removeSuccesedCount ) );		
					nZeroOption = 0;			
				}
				else 
				{
					hintMask[c.RowID, c.ColID] = 1;
					nZeroOption++;
				}
			}
		}
		#endregion
		
		#region 方法：挖洞第一步。
		// 至少保证每个box拥有5个hint
		private void RemoveHintFirstStep()
		{
			int idx = 0;
			Coordinate c;
			IGameSolver easySolver = EasyGameSolver.GetSolver();
			Step step =  new Step();
			int removeSuccesedCount=0;
			// Ends after 22 accepted pair removals, or when no listed cell lies in a box that
			// still has 5 or more clues. The Exists check also guarantees that the do-while below
			// can find such a cell.
			while( removeSuccesedCount<22 && hintCells.Exists( delegate( Coordinate o ){ return boxHintCnt[o.RowID/3*3 + o.ColID/3] >= 5; } ) )
			{
				// The box index is row/3*3 + col/3, so (4,7) gives 1*3+2 = 5.
				do{
					idx = rand.Next( 0, hintCells.Count );
					c = hintCells[idx];
				}while( boxHintCnt[(c.RowID)/3 * 3 + c.ColID/3 ] < 5 );
				// 中心对称挖一个
				hintMask[c.RowID, c.ColID] = 0;
				// The mirror of (r,c) through the centre is (8-r,8-c), so (1,6) mirrors (7,2).
				hintMask[8-c.RowID, 8-c.ColID] = 0;
				PrepareQuestion();	
				// 对称挖洞测试题目是否有解，有解保留，无解恢复
				// 挖洞要保证易挖洞算法(暂时）可解
				step.Load( question );
				// Acceptance here is judged by the easy solver, not by the solver passed to
				// Generate.
				if( easySolver.CanSolve( step ) )
				{
					boxHintCnt[(c.RowID)/3*3 + (c.ColID)/3]--;
					boxHintCnt[(8-c.RowID)/3*3 + (8-c.ColID)/3]--;
					++removeSuccesedCount;
				}
				else 
				{
					hintMask[c.RowID, c.ColID] = 1;
					hintMask[8-c.RowID, 8-c.ColID] = 1;
				}
				// The cell and its mirror leave hintCells whatever the outcome, so neither is
				// picked again in this step.
				hintCells.Remove( c );
				// 删除其对称Cell.
				foreach( Coordinate o in hintCells )
					if( o.RowID == (8-c.RowID) && o.ColID == (8 -c.ColID ) )
					{
						c = o;
						break;
					}
				hintCells.Remove( c );
			}
		}
		#endregion

		#region 方法：根据hintMask 生成游戏题目question
		private void PrepareQuestion()
		{
			for(int i=0;i<9;i++)
				for(int j=0;j<9;j++)
					if( hintMask[i,j]==1 )
						question[i,j] = completeGameGrid[i,j];
					else
						question[i,j] = 0;
		}
		#endregion

		#region 方法：归类创建完整的数独游戏格
		// 这个算法（也可以说是一种策略）基于以下的思维创作思路模型。
		// 该模型认为: 
		// 数独的9*9个格分别是 9row X 9col,9row X 9candidate, 9col X 9candidate 空格计划。数独的创建实质就是把9个空格计划依次填满的过程。
		// 数独创建方法是: 
		// 1、 随机挑选出一个空格计划（你可以随机决定是先填 row,col 还是candidate）。
		// 2、 在空格计划中随机挑选一个空格 （保证满足3）。
		// 3、 在所选的空格中随机填入一个空的候选数。
		// 4、 随机挑选下一个候选数，如果有候选数，重复1-4，如果无候选数，执行5。
		// 5、 判断空格计划填满否，如果填满重复1-4，如果未填满执行6。
		// 6、 撤销2-4的动作。
		// 重复进行1，2，3，4，5，6直到填满9个空格计划为止。
		// 注: 详细代码实现见注释。
		private void CreatCompleteGameGrid()
		{
			// Each pass fills one random row with 1 to 9 in order. freeCols[k] lists the row's
			// empty columns still open for value k+1. When a value finds no legal column, earlier
			// values are moved. When even value 1 runs out, some filled rows are torn down and the
			// loop restarts at L1.
			Init();		

			while( freeRows.Count!=0 )
			{
			L1:
				// 随机选择一个空行
				int currentRow = RandomTakeAFreeRow();
				// 根据随机选出的空行初始化空余的列集合
				InitFreeCols();
				int currentCol;
				// 随机选择一个空的候选数，循环直到把9个数都试完
				for( int candidate=1; candidate <= 9; )
				{
					//随机挑选该候选数的空余列
					currentCol = RandomTakeAFreeCol( candidate );
					// 如果无冲突,确定该值相关剩余空格中相关候选数为可选状态，继续下一个数的试验	
					if( !HasConflict( currentRow, currentCol,candidate ) )
					{
						// Example: in an empty row, value 1 lands in column 4, and freeCols[1]
						// becomes the other eight columns for value 2.
						EnsureCandidate( currentRow,currentCol,candidate);
						candidate++;
					}
					// 如果有冲突
					else
					{
						// 撤销最后一个数值的赋值，并改变所赋值的候选数
						if( !UndoCandidateAssignment( currentRow, currentCol, ref candidate ) )
						{
							// 如果所有的候选数都已经试过，撤销行相关的数据
							UndoRowAssignment();						
							// The current row is still in freeRows and was zeroed by the undo, so
							// it may be picked again.
							goto L1; // 重来这一行
						}	
					}
				}

				//该行可以填满，将该行设置为已完成状态，并放入已填满栈中。然后进行下一行的试验
				freeRows.Remove( currentRow );
				// The stack keeps fill order, so UndoRowAssignment clears the most recently
				// finished rows first.
				filledRows.Push( currentRow );
			}
		}
		// 撤销行相关的数据,
		void UndoRowAssignment()
		{
			// Pops counter%5 rows, so successive dead ends undo 1, 2, 3, 4, then 0 rows. Popped
			// rows are zeroed and become free again.
			counter++;
			int row;
			for( int i=0; i<(counter%5) && filledRows.Count>0; i++ )
			{
				row = filledRows.Pop();
				for(int j=0;j<9;j++)
					completeGameGrid[row,j] = 0;
				freeRows.Add( row );
			}
		}
		// 撤销最后候选值的赋值，并重置候选值为候选集合中下个候选值
		private bool UndoCandidateAssignment( int currentRow, int currentCol, ref int candidate )
		{
			// 排除本次撤销的候选值;
			freeCols[candidate-1].Remove( currentCol );
			// While the value has no column left, step back to the previous value, erase it and
			// drop its column from that value's list so another column is tried. Example: value 3
			// runs out, so value 2 in column 6 is erased and column 6 leaves freeCols[1].
			while( freeCols[candidate-1].Count==0 )
			{
				if( --candidate==0 )
					break;
				// 如果当前候选集合被试验完成，撤销该候选值的所有赋值，调入下一个候选值
				for( int i=0; i<9; i++ )
					if( completeGameGrid[currentRow,i] == candidate )
					{
						freeCols[candidate-1].Remove( i );
						completeGameGrid[currentRow,i] = 0;
					}
			}
			// False means even value 1 has no column left, so the whole row is abandoned.
			return candidate!=0;
		}
		
		// 确定该值填满 且确定在其他可填写的相关格中都作为候选集中可选
		private void EnsureCandidate( int currentRow, int currentCol, int candidate )
		{ 
			completeGameGrid[currentRow,currentCol] = candidate;
			// freeCols has nine lists, so there is no list to seed after value 9.
			if( candidate<9 )
			{
				for(int i=0;i<9;i++)
					if( completeGameGrid[currentRow,i]==0 )
						freeCols[candidate].Add( i );
			}
		}
		// 随机挑选一个候选数的空余列
		private int RandomTakeAFreeCol( int candidate )
		{
			return freeCols[candidate-1][rand.Next( 0, freeCols[candidate-1].Count )];
		}
		// 初始化空余列的集合
		private void InitFreeCols()
		{
			for(int i=0;i<9;i++)
				freeCols[i].Clear();
			// Only value 1 starts with columns, and later values get theirs as earlier ones are
			// placed.
			for(int i=0;i<9;i++)
				freeCols[0].Add( i );
		}
		// 随机挑选一个空行
		private int RandomTakeAFreeRow()
		{
			return freeRows[rand.Next( 0, freeRows.Count )];
		}
		// 初始化数据
		private void Init()
		{
			// 完整游戏网格
			completeGameGrid = new int[9,9];
			// 初始化游戏缺省Hints Mark		
			freeRows.Clear();
			for( int i=0;i<9;i++ )
			{
				// 按照box(3x3)划分的 标记.
				boxHintCnt[i] = 9;
				freeRows.Add( i );
			}
			filledRows.Clear();
			hintCells.Clear();
			for(int i=0;i<9;i++)
				freeCols[i] = new System.Collections.Generic.List<int>( 9 );
			for( int i=0;i<9;i++ )
			{
				for( int j=0;j<9;j++ )
				{
					hintCells.Add( new Coordinate( i, j ) );
					// Every cell starts as a clue, and hintCells holds all 81 coordinates.
					hintMask[i,j] = 1;
				}
			}
			counter = 0;
		}
		// 是否有冲突
		private bool HasConflict( int RowID, int ColID, int candidate )
		{
			// Check this row
			for( int i=0;i<9;i++ )
				if( completeGameGrid[RowID,i]==candidate ) return true;
			// Check this col
			for( int i=0;i<9;i++ )
				if( completeGameGrid[i,ColID]==candidate ) return true;
			// From Top left of the box.
			int startRow = RowID/3;
			// These are box indices 0..2, and times 3 they give the box's top-left cell, so row 5
			// gives rows 3..5.
			int startCol = ColID/3;
			for(int i=startRow*3;i<(startRow+1)*3;i++)
				for(int j=startCol*3;j<(startCol+1)*3;j++)
					if( (completeGameGrid[i,j])==candidate ) return true;
			return false;
		}
		#endregion

		#region 方法：显示每个游戏格的值
		// 没有实际用途的方法
		// 本可以去掉的....
		// 不过可以用来显示游戏网格里的数据。
		public void Show()
		{
			for(int i=0;i<9;i++)
			{
				for(int j=0;j<9;j++)
					Console.Write("{0}, ",completeGameGrid[i,j] );
				Console.WriteLine();
			}
		}
		#endregion

		#region 方法：引发消息事件
		// 发送消息
		private void SendMessage( string message )
		{
			if( MessageEvent != null )
				MessageEvent( message );
		}
		#endregion
		
		#region 数据成员/构造
		private int[,] completeGameGrid = new int[9,9];
		private int[,] hintMask = new int[9,9];
		private int[,] question = new int[9,9];
		private System.Collections.Generic.List<int> freeRows = new System.Collections.Generic.List<int>(9);
		private System.Collections.Generic.List<int>[] freeCols = new System.Collections.Generic.List<int>[9];
		private System.Collections.Generic.Stack<int> filledRows = new System.Collections.Generic.Stack<int>(9);
		private int counter=0;
		/// <summary>
		/// Clue count per box, indexed row/3*3+col/3, read and updated only by the first removal
		/// step.
		/// </summary>
		private int[] boxHintCnt = new int[9];
		private System.Collections.Generic.List<Coordinate> hintCells = new System.Collections.Generic.List<Coordinate>();
		static private System.Random rand = new System.Random( (int)DateTime.Now.Ticks );
		#endregion
	}

	/// <summary>
	/// Reports a cell. RowID and ColID read through to coordinate, and the Coordinate constructor
	/// stores the given object itself.
	/// </summary>
	public class OutOfCandidateException : Exception
	{
		public int RowID
		{
			get{ return coordinate.RowID; }
		}
		public int ColID
		{
			get{ return coordinate.ColID; }
		}
		public Coordinate coordinate = new Coordinate(0,0);
		public OutOfCandidateException( int rowID, int colID )
		{
			coordinate.RowID = rowID;
			coordinate.ColID = colID;
		}
		public OutOfCandidateException( Coordinate c )
		{
			coordinate = c;
		}
	}
	
	/// <summary>
	/// Linear undo/redo history of commands applied to step. currentIndex points at the last
	/// applied command and is -1 when the history is empty.
	/// </summary>
	public class OperationCommands
	{
		public  System.Collections.Generic.List<ICommand> cmds = new System.Collections.Generic.List<ICommand>();
		private int currentIndex = -1;
		public Step step;

		#region StateChangedEvent
		public event OperationStateChangedEventHandler StateChanged;
		#endregion

		#region functions
		public bool CanUnDo
		{
			// Index 0 is never undone, so the first command always stays applied.
			get{ return (currentIndex>0);}	
		}
		public bool CanReDo
		{
			get{ return (currentIndex<cmds.Count-1);}
		}

		/// <summary>
		/// Reads the file as UTF-8 and rebuilds cmds from lines of the form Name:row:col:data,
		/// skipping the empty strings that splitting CRLF leaves. It neither applies the commands
		/// to step nor moves currentIndex, so call MoveToLastStep afterwards.
		/// </summary>
		public void LoadFromFile( string fileName )
		{
			ICommand c = null;
			cmds.Clear();
			System.Text.StringBuilder builder = new System.Text.StringBuilder(); 
			using ( System.IO.FileStream fs = System.IO.File.OpenRead( fileName ) )
			{
				byte[] buffer = new byte[1024];
				System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding( true );
				int count = fs.Read( buffer, 0, buffer.Length ); 
				while( count > 0 ) 
				{ 
					builder.Append( utf8.GetString( buffer, 0,  count ) );
					count = fs.Read( buffer, 0, buffer.Length ); 
				} 
			}
			string[] lines = builder.ToString().Split(	new char[]{ '\r', '\n' } ); 
			foreach( string l in lines )
			{	
				if( l.Length==0 )
					continue;
				string[] sa = l.Split(new char[]{':'});
				int rowID = Convert.ToInt32( sa[1] );
				int colID = Convert.ToInt32( sa[2] );			
				switch( sa[0] )
				{
					case "LoadStep":
						c = new LoadStepCommand();
						break;
					case "SetValue":
						c = new SetValueCommand();
						break;
					case "AddCandidate":
						c = new AddCandidateCommand();
						break;
					case "RemoveCandidate":
						c = new RemoveCandidateCommand();
						break;
					case "AutoCandidate":
						c = new AutoCandidateCommand();
						break;						
				}
				c.InitCommand( rowID, colID, sa[3] );
				cmds.Add( c );
			}
		}

		public void MoveToLastStep()
		{
			currentIndex = cmds.Count-1;
			RefreshState( cmds[currentIndex].CurrentRowID, cmds[currentIndex].CurrentColumnID );
		}
		public void WriteToFile( string fileName )
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			// Only commands up to currentIndex are written, so undone commands are left out of the
			// file.
			for(int i=0;i<=currentIndex;i++)
			{
				builder.Append(cmds[i].ToString());
				builder.Append("\r\n");
			}
			using( System.IO.FileStream fs = System.IO.File.Create( fileName ) )
			{
				System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding( true );
				byte[] buffer = utf8.GetBytes( builder.ToString() );
				fs.Write( buffer, 0, buffer.Length );
			}

		}
		public void Do( ICommand cmd )
		{
			// A new command discards every undone one. With 5 commands and currentIndex 2,
			// commands 3 and 4 are removed.
			if( currentIndex < cmds.Count-1 )
			{
				while( currentIndex < cmds.Count-1 )
					cmds.RemoveAt( cmds.Count-1 );
			}
			
			cmd.Do( step );
			cmds.Add( cmd );
			++currentIndex;
			RefreshState( cmds[currentIndex].CurrentRowID, cmds[currentIndex].CurrentColumnID );
			
		}
		public void Undo()
		{
			if( currentIndex > 0 )
			{
				// Undo the current step
				cmds[currentIndex].Undo( step );
				--currentIndex;
				// Reports the cell of the command just undone, which now sits at currentIndex+1.
				RefreshState( cmds[currentIndex+1].CurrentRowID, cmds[currentIndex+1].CurrentColumnID );		
			}
		}
		public void Redo()
		{
			if( currentIndex < cmds.Count-1 )
			{
				++currentIndex;
				cmds[currentIndex].Do( step );
				RefreshState( cmds[currentIndex].CurrentRowID, cmds[currentIndex].CurrentColumnID );

			}
		}	
		#endregion

		#region 内部实现
		private void RefreshState( int rowID, int colID )
		{
			if( StateChanged != null )
				StateChanged( this, new OperationStateChangedEventArgs( rowID, colID ) );
		}

		public void Clear()
		{
			cmds.Clear();
			currentIndex = -1;
		}	
		#endregion
	}
}
