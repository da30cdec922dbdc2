using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace Project09
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		//MENU ITEMS
		private System.Windows.Forms.MainMenu menuBar;
		private System.Windows.Forms.MenuItem fileMenu;
		private System.Windows.Forms.MenuItem helpMenu;
		private System.Windows.Forms.MenuItem aboutItem;
		private System.Windows.Forms.MenuItem printItem;
		private System.Windows.Forms.MenuItem cellSizeItem;
		private System.Windows.Forms.MenuItem exitItem;

		//FORM ITEMS
		private System.Windows.Forms.Form aboutBox;
		private System.Windows.Forms.Form cellSize;
		private System.Windows.Forms.TextBox txtcellSizeInput;
		private System.Windows.Forms.Button btnIncreaseRow;
		private System.Windows.Forms.Button btnDecreaseRow;
		private System.Windows.Forms.Label lblrowInput;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.GroupBox groupBoxMazeOptions;
		private System.Windows.Forms.Button btnBuild;
		private System.Windows.Forms.CheckBox checkBoxTimed;
		private System.Windows.Forms.TrackBar trackBarBuild;
		private System.Windows.Forms.ProgressBar progressBar1;

		//MAZE PROPERTIES
		const short MAX = 45;
		/// <summary>
		/// rowInput and colInput count grid lines, so there is one cell fewer than each. The
		/// default 21 gives a 20 x 20 maze of 20-pixel cells.
		/// </summary>
		static short sizeOfcell = 20, deltaOfcell = 20, rowInput = 21, colInput = 21, totalCells;
		static short currentRow = 0, currentCol = 0, visitedCells = 1, neighboringCellsIntact = 0;
		/// <summary>
		/// Each entry holds four '1'/'0' characters for the north, east, south and west walls. A
		/// cell still at "1111" has not been visited yet.
		/// </summary>
		static string[,] mazeArrayInfo = new string[MAX, MAX];
		static string neighborCellState;
		//VARIABLES
		static short index;
		static short oldCellImage;
		static string tempStr;
		static Random rnd;
		static bool selectedIntactNeighbor = false;
		/// <summary>
		/// The two stacks are always pushed and popped together, so the same depth in each gives
		/// the row and column of one cell on the path back.
		/// </summary>
		static System.Collections.Stack rowStack = new System.Collections.Stack();
		static System.Collections.Stack colStack = new System.Collections.Stack();

		/// <summary>
		/// Form1 class constructor.
		/// </summary>
		public Form1()
		{
			//
			// Required for Windows Form Designer support.
			//
			InitializeComponent();
			// Every build step calls Invalidate, so double buffering and painting only in WM_PAINT
			// keep the redraws from flickering.
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		///////////////////////
		// FORM SETUP 
		///////////////////////

		//FORM LOAD EVENT
		private void Form1_Load(object sender, System.EventArgs e)
		{
			Setup_Menu();
			displayGridSize();
			initMazeInfo();
		}

		private void Form1_Paint(object sender, PaintEventArgs e)
		{
			drawGrid(e);
			drawMaze(sizeOfcell, e);
		}


		/////////////////////
		// FORM BUTTON FUNCTIONS
		/////////////////////

		//INCREASE THE GRID BUTTON CLICK
		private void btnIncreaseRow_Click(object sender, System.EventArgs e)
        {
			upSizeGrid();
		}

		//DECREASE THE GRID BUTTON CLICK
		private void btnDecreaseRow_Click(object sender, System.EventArgs e)
        {
			downSizeGrid();
		}

		//BUILD THE MAZE BUTTON CLICK
		private void btnBuild_Click(object sender, System.EventArgs e)
		{	
			//CHECK TO SEE IF THE TIMED MAZE BUILDER IS BEING USED.
			if(checkBoxTimed.Checked && btnBuild.Enabled) //IS TIMED MAZE IS CHECKED DO THIS...
            {
				//RESET PENDING VARIABLES AND VALUES
				initMazeInfo();
					  
				//START THE TIMER
				timer1.Enabled = true;

				//RESET PROGRESS BAR 
				progressBar1.Value = progressBar1.Minimum;
				progressBar1.Visible = true;
				// Each tick makes one step and advances the bar. With 21 grid lines the bar holds
				// 21 * 21 * 2 = 882 steps.
				progressBar1.Maximum = (colInput * rowInput) * 2; //TOTAL STEPS WHICH IS (ROW * COL) * 2

				//REFRESH FORM
				Invalidate();
			}
            else //IF TIMED MAZE IS NOT CHECKED DO THIS...
            {
				//STOP THE TIMER (SHOULD THERE BE ONE RUNNING)
				timer1.Enabled = false;

				//TURN OFF THE PROGRESSBAR
				progressBar1.Visible = false;

				//REQUIRED VARIABLES
				initMazeInfo();

				//MAZE BUILDER
				buildMaze();

				//REFRESH FORM
				Invalidate();

			}		
		}

		//TIMER METHOD FOR TIMED MAZE BUILD
		private void timer1_Tick(object sender, EventArgs e)
        {
			// A new interval only applies from the next tick, so moving the track bar changes the
			// speed during a build.
			timer1.Interval = trackBarBuild.Value;
			buildMazeTimed();
			
			progressBar1.PerformStep();
			//TURN OFF THE PROGRESSBAR WHEN THE BUILD IS COMPLETE
			if (progressBar1.Value == progressBar1.Maximum)
            {
				progressBar1.Value = progressBar1.Minimum;
				progressBar1.Enabled = false;
				progressBar1.Visible = false;
            }
			
		}

		//PRINT-PREVIEW & PRINT FUNCTIONS
		private void pdoc_PrintPage(object sender, PrintPageEventArgs e)
		{
			printResult(sizeOfcell,e);
		}

		/////////////////////
		// GRID FUNCTIONS
		/////////////////////

		//DRAW THE GRID LINES AND SIZE THE FORM TO FIT
		private void drawGrid(PaintEventArgs e)
		{
			short line;
			Graphics g = e.Graphics;
			Pen gridPen = new Pen(Color.LightGray);
			short lineY = deltaOfcell;
			short lineX;

			//RESIZE THE FORM TO THE GRID
			this.ClientSize = new Size(colInput * sizeOfcell + 120, sizeOfcell * rowInput + lineY);

			//HORIZONTAL LINES
			for (line = 1; line <= colInput; line++)
			{
				g.DrawLine(gridPen, sizeOfcell, sizeOfcell * line, colInput * sizeOfcell, lineY);
				lineY += sizeOfcell;
			}

			//VERTICAL LINES
			lineX = sizeOfcell;
			for (line = 1; line <= rowInput; line++)
			{
				g.DrawLine(gridPen, sizeOfcell * line, sizeOfcell, lineX, sizeOfcell * rowInput);
				lineX += sizeOfcell;
			}

			gridPen.Dispose();
		}

		//INCREASE THE GRID SIZE BY ONE
		private void upSizeGrid()
		{
			// The label shows cells, one fewer than rowInput. Growing stops at 45 cells, which
			// exactly fills the 45 x 45 mazeArrayInfo array (indices 0..44).
			if (Convert.ToInt16(lblrowInput.Text) < MAX)
			{
				btnDecreaseRow.Enabled = true;
				btnIncreaseRow.Enabled = true;
				rowInput++;
				colInput++;
				lblrowInput.Text = Convert.ToString(Convert.ToInt16(lblrowInput.Text) + 1);
				initMazeInfo();

				if (checkBoxTimed.Checked)
				{
					progressBar1.Enabled = true;
					progressBar1.Value = progressBar1.Minimum;
					progressBar1.Visible = true;
					Invalidate();
				}
				else
				{
					progressBar1.Enabled = false;
					progressBar1.Value = progressBar1.Minimum;
					progressBar1.Visible = false;
					timer1.Enabled = false;
					Invalidate();
				}
			}
			else
			{
				btnIncreaseRow.Enabled = false;
			}
		}

		//DECREASE THE GRID SIZE BY ONE
		private void downSizeGrid()
		{
			// At least 10 cells per side are kept, so rowInput never drops below 11.
			if (Convert.ToInt16(lblrowInput.Text) > 10)
			{
				btnDecreaseRow.Enabled = true;
				btnIncreaseRow.Enabled = true;
				rowInput--;
				colInput--;
				lblrowInput.Text = Convert.ToString(Convert.ToInt16(lblrowInput.Text) - 1);
				initMazeInfo();

				if (checkBoxTimed.Checked)
				{
					progressBar1.Enabled = true;
					progressBar1.Value = progressBar1.Minimum;
					progressBar1.Visible = true;
					Invalidate();
				}
				else
				{
					progressBar1.Enabled = false;
					progressBar1.Value = progressBar1.Minimum;
					progressBar1.Visible = false;
					timer1.Enabled = false;
					Invalidate();
				}
			}
			else
			{
				btnDecreaseRow.Enabled = false;
			}
		}

		//SHOW THE CURRENT GRID SIZE
		private void displayGridSize()
		{
			lblrowInput.Text = Convert.ToString(rowInput - 1);
			if (Convert.ToInt16(lblrowInput.Text) <= 10)
			{
				btnDecreaseRow.Enabled = false;
			}
		}

		/////////////////////
		// MAZE FUNCTIONS
		/////////////////////

		//ALL FOUR WALLS (NORTH, EAST, SOUTH, WEST) ON EVERY CELL, A RANDOM START CELL
		private void initMazeInfo()
		{
			// The whole array is reset, not just the visible part, so cells left over from a
			// larger grid cannot keep open walls.
			for (short row = 0; row < MAX; row++)
			{
				for (short col = 0; col < MAX; col++)
				{
					mazeArrayInfo[row, col] = "1111";
				}
			}
			// Counting cells rather than lines, 20 x 20 gives 400. The largest grid, 45 x 45 =
			// 2025, still fits in a short.
			totalCells = (short)((rowInput - 1) * (colInput - 1));
			visitedCells = 1;
			rowStack.Clear();
			colStack.Clear();
			rnd = new Random();
			// Next(n) returns 0..n-1, so the start cell is always inside the grid.
			currentRow = (short)rnd.Next(rowInput - 1);
			currentCol = (short)rnd.Next(colInput - 1);
		}

		//BUILD THE WHOLE MAZE AT ONCE
		private void buildMaze()
		{
			while (visitedCells < totalCells)
			{
				buildMazeTimed();
			}
		}

		//ONE STEP OF THE MAZE BUILD
		private void buildMazeTimed()
		{
			short[] rowStep = { -1, 0, 1, 0 }, colStep = { 0, 1, 0, -1 };

			if (visitedCells >= totalCells)
			{
				return;
			}

			//NEIGHBORS INSIDE THE GRID WITH ALL FOUR WALLS INTACT
			tempStr = "";
			for (index = 0; index < 4; index++)
			{
				int row = currentRow + rowStep[index], col = currentCol + colStep[index];
				if (row >= 0 && row < rowInput - 1 && col >= 0 && col < colInput - 1 && mazeArrayInfo[row, col] == "1111")
				{
					tempStr += index;
				}
			}
			neighboringCellsIntact = (short)tempStr.Length;
			if (neighboringCellsIntact > 0)
			{
				//KNOCK DOWN THE WALL TO A RANDOM ONE ON BOTH SIDES, MOVE THERE
				index = (short)(tempStr[rnd.Next(neighboringCellsIntact)] - '0');
				// Removing one character and inserting "0" replaces only this wall and keeps the
				// string at four characters.
				mazeArrayInfo[currentRow, currentCol] = mazeArrayInfo[currentRow, currentCol].Remove(index, 1).Insert(index, "0");
				rowStack.Push(currentRow);
				colStack.Push(currentCol);
				currentRow += rowStep[index];
				currentCol += colStep[index];
				neighborCellState = mazeArrayInfo[currentRow, currentCol];
				// (index + 2) % 4 is the opposite wall. Leaving north (0) opens the new cell's
				// south wall (2), so the passage is open from both sides.
				mazeArrayInfo[currentRow, currentCol] = neighborCellState.Remove((index + 2) % 4, 1).Insert((index + 2) % 4, "0");
				visitedCells++;
			}
			else
			{
				//DEAD END: GO BACK TO THE LAST CELL
				currentRow = (short)rowStack.Pop();
				currentCol = (short)colStack.Pop();
			}
			Invalidate();
		}

		//DRAW THE MAZE WALLS ON THE FORM
		private void drawMaze(short size, PaintEventArgs e)
		{
			drawWalls(size, e.Graphics);
		}

		//DRAW THE MAZE WALLS ON THE PRINTED PAGE
		private void printResult(short size, PrintPageEventArgs e)
		{
			drawWalls(size, e.Graphics);
		}

		//DRAW EVERY WALL THAT STILL STANDS
		private void drawWalls(short size, Graphics g)
		{
			Pen wallPen = new Pen(Color.Black, 2);

			for (short row = 0; row < rowInput - 1; row++)
			{
				for (short col = 0; col < colInput - 1; col++)
				{
					string walls = mazeArrayInfo[row, col];
					// Cell (row, col) is offset by one cell, so the maze starts at (size, size)
					// and lines up with the grid lines from drawGrid.
					int x = size * (col + 1), y = size * (row + 1);
					if (walls[0] == '1') g.DrawLine(wallPen, x, y, x + size, y);
					if (walls[1] == '1') g.DrawLine(wallPen, x + size, y, x + size, y + size);
					if (walls[2] == '1') g.DrawLine(wallPen, x, y + size, x + size, y + size);
					if (walls[3] == '1') g.DrawLine(wallPen, x, y, x, y + size);
				}
			}

			wallPen.Dispose();
		}

		/////////////////////
		// MENU FUNCTIONS
		/////////////////////

		//BUILD THE MENU BAR
		private void Setup_Menu()
		{
			printItem = new MenuItem("&Print", printItem_Click);
			cellSizeItem = new MenuItem("&Cell Size", cellSizeItem_Click);
			exitItem = new MenuItem("E&xit", exitItem_Click);
			aboutItem = new MenuItem("&About", aboutItem_Click);
			fileMenu = new MenuItem("&File", new MenuItem[] { printItem, cellSizeItem, exitItem });
			helpMenu = new MenuItem("&Help", new MenuItem[] { aboutItem });
			menuBar = new MainMenu(new MenuItem[] { fileMenu, helpMenu });
			this.Menu = menuBar;
		}

		//PRINT PREVIEW OF THE MAZE
		private void printItem_Click(object sender, System.EventArgs e)
		{
			PrintDocument pdoc = new PrintDocument();
			PrintPreviewDialog preview = new PrintPreviewDialog();

			pdoc.PrintPage += pdoc_PrintPage;
			preview.Document = pdoc;
			preview.ShowDialog(this);
		}

		//ASK FOR A NEW CELL SIZE
		private void cellSizeItem_Click(object sender, System.EventArgs e)
		{
			txtcellSizeInput = new TextBox();
			txtcellSizeInput.Text = Convert.ToString(sizeOfcell);
			cellSize = newDialog("Cell Size", txtcellSizeInput);
			cellSize.CancelButton = newDialogButton(cellSize, "Cancel", DialogResult.Cancel, 115);

			if (cellSize.ShowDialog(this) == DialogResult.OK)
			{
				// TryParse rejects text that is not a whole number and values beyond the range of
				// a short. Zero and negatives would collapse the grid.
				if (Int16.TryParse(txtcellSizeInput.Text, out short newSize) && newSize > 0)
				{
					sizeOfcell = newSize;
					// deltaOfcell must track sizeOfcell because drawGrid uses it as the first
					// horizontal line's y and as the bottom margin.
					deltaOfcell = newSize;
					Invalidate();
				}
				else
				{
					MessageBox.Show("Enter a whole number above zero.", "Cell Size");
				}
			}
		}

		//SHOW THE ABOUT BOX
		private void aboutItem_Click(object sender, System.EventArgs e)
		{
			Label lblAbout = new Label();

			lblAbout.Text = "Maze Builder\nBuilds a random maze on a grid.";
			aboutBox = newDialog("About", lblAbout);
			aboutBox.ShowDialog(this);
		}

		//END THE PROGRAM
		private void exitItem_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		//A SMALL FIXED DIALOG WITH ITS CONTENT AND AN OK BUTTON
		private Form newDialog(string title, Control content)
		{
			Form dialog = new Form();
			dialog.Text = title;
			dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
			dialog.ClientSize = new Size(220, 90);
			content.SetBounds(10, 12, 200, 40);
			dialog.Controls.Add(content);
			// The OK button sits at x = 10 and the Cancel button at x = 115, so both fit side by
			// side in the 220-pixel dialog.
			dialog.AcceptButton = newDialogButton(dialog, "OK", DialogResult.OK, 10);
			return dialog;
		}

		//ADD A BUTTON THAT CLOSES THE DIALOG WITH ITS RESULT
		private Button newDialogButton(Form dialog, string text, DialogResult result, int left)
		{
			Button button = new Button();
			button.SetBounds(left, 55, 95, 23);
			button.Text = text;
			button.DialogResult = result;
			dialog.Controls.Add(button);
			return button;
		}
	}
}
