namespace Project09
{
	public partial class Form1
	{
		//REQUIRED FOR WINDOWS FORM DESIGNER SUPPORT
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.groupBoxMazeOptions = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lblrowInput = new System.Windows.Forms.Label();
			this.btnIncreaseRow = new System.Windows.Forms.Button();
			this.btnDecreaseRow = new System.Windows.Forms.Button();
			this.btnBuild = new System.Windows.Forms.Button();
			this.checkBoxTimed = new System.Windows.Forms.CheckBox();
			this.trackBarBuild = new System.Windows.Forms.TrackBar();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			this.groupBoxMazeOptions.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.groupBoxMazeOptions.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.label1, this.btnDecreaseRow, this.lblrowInput, this.btnIncreaseRow,
				this.checkBoxTimed, this.trackBarBuild, this.btnBuild, this.progressBar1});
			this.groupBoxMazeOptions.Location = new System.Drawing.Point(425, 15);
			this.groupBoxMazeOptions.Size = new System.Drawing.Size(110, 205);
			this.groupBoxMazeOptions.Text = "Maze Options";
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Text = "Grid Size:";
			this.btnDecreaseRow.Location = new System.Drawing.Point(8, 40);
			this.btnDecreaseRow.Size = new System.Drawing.Size(26, 23);
			this.btnDecreaseRow.Text = "-";
			this.btnDecreaseRow.Click += new System.EventHandler(this.btnDecreaseRow_Click);
			this.lblrowInput.Location = new System.Drawing.Point(47, 44);
			this.lblrowInput.Size = new System.Drawing.Size(26, 16);
			this.btnIncreaseRow.Location = new System.Drawing.Point(76, 40);
			this.btnIncreaseRow.Size = new System.Drawing.Size(26, 23);
			this.btnIncreaseRow.Text = "+";
			this.btnIncreaseRow.Click += new System.EventHandler(this.btnIncreaseRow_Click);
			this.checkBoxTimed.Location = new System.Drawing.Point(2, 70);
			this.checkBoxTimed.Text = "Timed";
			this.trackBarBuild.Location = new System.Drawing.Point(2, 94);
			this.trackBarBuild.Minimum = 1;
			this.trackBarBuild.Maximum = 200;
			this.trackBarBuild.Value = 20;
			this.btnBuild.Location = new System.Drawing.Point(8, 144);
			this.btnBuild.Text = "Build Maze";
			this.btnBuild.Click += new System.EventHandler(this.btnBuild_Click);
			this.progressBar1.Location = new System.Drawing.Point(5, 176);
			this.progressBar1.Step = 1;
			this.progressBar1.Visible = false;
			this.ClientSize = new System.Drawing.Size(540, 440);
			this.Controls.Add(this.groupBoxMazeOptions);
			this.Text = "Maze Builder";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
		}
	}
}
