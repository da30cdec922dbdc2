/*
 * TESTS DRIVE A SHOWN Form1 FROM OUTSIDE, READING ITS PRIVATE FIELDS BY NAME THROUGH REFLECTION
 * AND CLICKING ITS BUTTONS AND MENU ITEMS. XUNIT BUILDS A NEW CLASS INSTANCE, SO A NEW FORM, FOR
 * EACH TEST AND DISPOSES IT AFTERWARD. PARALLEL RUNS ARE TURNED OFF BECAUSE THE TESTS SHARE
 * Application.OpenForms AND ITS MESSAGE LOOP.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Project09.Tests
{
	public class Form1Tests : IDisposable
	{
		readonly Form1 form = new Form1();

		public Form1Tests()
		{
			form.Show();
		}

		public void Dispose()
		{
			form.Dispose();
		}

		T Get<T>(string name)
		{
			// A WRONG FIELD NAME MAKES GetField RETURN NULL, SO THE TEST FAILS WITH A
			// NullReferenceException.
			return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(form);
		}

		//CLICK A MENU ITEM AND ANSWER EACH DIALOG IT OPENS, IN TURN
		void ClickAnswering(string item, params Action<Form>[] answers)
		{
			// PerformClick BLOCKS WHILE A MODAL DIALOG IS OPEN, BUT THE TIMER STILL TICKS INSIDE
			// THAT DIALOG'S MESSAGE LOOP AND CAN ANSWER IT.
			Timer timer = new Timer { Interval = 50 };
			Form last = form;
			int next = 0;
			timer.Tick += (s, e) =>
			{
				Form top = Application.OpenForms.Cast<Form>().Last();
				// CHECKING AGAINST last MEANS EACH NEW DIALOG IS ANSWERED ONCE, EVEN OVER SEVERAL
				// TICKS.
				if (top != last && top != form && next < answers.Length)
				{
					last = top;
					answers[next++](top);
				}
			};
			timer.Start();
			Get<MenuItem>(item).PerformClick();
			timer.Dispose();
			Assert.Equal(answers.Length, next);
		}

		//ALL CELLS JOINED BY CELLS - 1 WALLS OPEN ON BOTH SIDES, BORDER WHOLE
		void AssertPerfectMaze()
		{
			string[,] maze = Get<string[,]>("mazeArrayInfo");
			int n = int.Parse(Get<Label>("lblrowInput").Text), open = 0;
			// EACH CELL STRING HOLDS FOUR WALL FLAGS IN THIS ORDER, NORTH, EAST, SOUTH, WEST, WITH
			// '1' MEANING CLOSED. CELLS ARE WALKED BREADTH FIRST FROM CELL 0.
			int[] step = { -n, 1, n, -1 };
			List<int> reached = new List<int> { 0 };
			for (int i = 0; i < reached.Count; i++)
			{
				for (int wall = 0; wall < 4; wall++)
				{
					int cell = reached[i], next = cell + step[wall];
					if (maze[cell / n, cell % n][wall] == '1') continue;
					// AN OPEN WALL MUST LEAD INTO THE GRID, AND AN EAST OR WEST STEP MUST STAY IN
					// THE SAME ROW.
					Assert.True(next >= 0 && next < n * n && (wall % 2 == 0 || next / n == cell / n));
					// THE NEIGHBOUR'S OPPOSITE WALL, (wall + 2) % 4, MUST BE OPEN TOO.
					Assert.Equal('0', maze[next / n, next % n][(wall + 2) % 4]);
					open++;
					if (!reached.Contains(next)) reached.Add(next);
				}
			}
			Assert.Equal(n * n, reached.Count);
			// EACH PASSAGE IS COUNTED FROM BOTH SIDES, AND A TREE OVER n*n CELLS HAS n*n - 1
			// PASSAGES: FOR n = 20, 798.
			Assert.Equal(2 * (n * n - 1), open);
		}

		[Fact]
		public void StartShowsTheGrid()
		{
			Assert.Equal("20", Get<Label>("lblrowInput").Text);
		}

		[Fact]
		public void PlusAndMinusResizeAndResetWithinTenToFortyFive()
		{
			Button plus = Get<Button>("btnIncreaseRow"), minus = Get<Button>("btnDecreaseRow");
			Get<Button>("btnBuild").PerformClick();
			// TEN CLICKS TAKE 20 DOWN TO 10, AND THE ELEVENTH CHECKS THAT IT STOPS THERE.
			for (int i = 0; i < 11; i++) minus.PerformClick();
			Assert.Equal("10", Get<Label>("lblrowInput").Text);
			Assert.False(minus.Enabled);
			Assert.All(Get<string[,]>("mazeArrayInfo").Cast<string>(), walls => Assert.Equal("1111", walls));
			for (int i = 0; i < 36; i++) plus.PerformClick();
			Assert.Equal("45", Get<Label>("lblrowInput").Text);
			Assert.False(plus.Enabled);
			// 45 - 25 BRINGS THE SIZE BACK TO 20.
			for (int i = 0; i < 25; i++) minus.PerformClick();
		}

		[Fact]
		public void BuildMakesAPerfectMaze()
		{
			Get<Button>("btnBuild").PerformClick();
			AssertPerfectMaze();
		}

		[Fact]
		public void TimedBuildGrowsACellATickUntilTheProgressBarHides()
		{
			ProgressBar bar = Get<ProgressBar>("progressBar1");
			Get<CheckBox>("checkBoxTimed").Checked = true;
			Get<TrackBar>("trackBarBuild").Value = 1;
			Get<Button>("btnBuild").PerformClick();
			Assert.True(bar.Visible);
			while (bar.Visible)
			{
				// DoEvents LETS THE TIMER TICK, AND visitedCells MAY RUN AT MOST ONE AHEAD OF THE
				// BAR.
				Assert.True(Get<short>("visitedCells") <= bar.Value + 1);
				Application.DoEvents();
			}
			AssertPerfectMaze();
		}

		[Fact]
		public void PrintDrawsTheNorthWallsOfTheBuiltMaze()
		{
			Bitmap page = new Bitmap(500, 500);
			Get<Button>("btnBuild").PerformClick();
			ClickAnswering("printItem", preview =>
			{
				// CALLS THE PROTECTED OnPrintPage DIRECTLY SO THE PAGE IS DRAWN INTO THE BITMAP
				// INSTEAD OF ON A PRINTER.
				typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(((PrintPreviewDialog)preview).Document,
					new object[] { new PrintPageEventArgs(Graphics.FromImage(page), Rectangle.Empty, Rectangle.Empty, null) });
				preview.Close();
			});
			string[,] maze = Get<string[,]>("mazeArrayInfo");
			for (int cell = 0; cell < 400; cell++)
			{
				// THE BITMAP STARTS FULLY TRANSPARENT, SO ALPHA ABOVE 0 MEANS SOMETHING WAS DRAWN.
				// CELL 21, AT ROW 1 AND COLUMN 1, IS SAMPLED AT (50, 40).
				Assert.Equal(maze[cell / 20, cell % 20][0] == '1', page.GetPixel(cell % 20 * 20 + 30, cell / 20 * 20 + 20).A > 0);
			}
		}

		Action<Form> Enter(string cellSize)
		{
			return dialog => { Get<TextBox>("txtcellSizeInput").Text = cellSize; dialog.AcceptButton.PerformClick(); };
		}

		[Fact]
		public void CellSizeTakesOnlyAPositiveWholeNumber()
		{
			// "abc" OPENS A MESSAGE BOX, WHICH IS CLOSED, AND THE CELL SIZE STAYS 20.
			ClickAnswering("cellSizeItem", Enter("abc"), message => message.Close());
			Assert.Equal(20, Get<short>("sizeOfcell"));
			ClickAnswering("cellSizeItem", Enter("12"));
			Assert.Equal(12, Get<short>("deltaOfcell"));
			Application.DoEvents();
			// 21 * 12 + 120 = 372.
			Assert.Equal(21 * 12 + 120, form.ClientSize.Width);
			ClickAnswering("cellSizeItem", Enter("20"));
		}

		[Fact]
		public void AboutOpensItsBoxAndOkClosesIt()
		{
			ClickAnswering("aboutItem", box => box.AcceptButton.PerformClick());
		}

		[Fact]
		public void ExitClosesTheWindow()
		{
			Get<MenuItem>("exitItem").PerformClick();
			Assert.True(form.IsDisposed);
		}
	}
}
