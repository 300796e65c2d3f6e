/*
 * Runs a conversion over solution and project files. Main stores the command-line arguments in
 * AppArgs before the form starts, Load starts a one-millisecond timer, and the first tick either
 * converts the given paths or, with no arguments, asks for files with a multi-select dialog.
 * Convert empties the log box, hands the paths and LogMessage to XtraConverter.ConvertAll so
 * progress text is appended to the box, then shows a summary of the returned counts. The button
 * opens the same dialog at any later time.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;


namespace DevExpress.XtraConverter {
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set by Main before Application.Run, so the first timer tick can read it; null or an
		/// empty array means the user is asked to pick files instead.
		/// </summary>
		public string[] AppArgs;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox textBox1;
		private System.ComponentModel.IContainer components;
		
		public MainForm()
		{
			InitializeComponent();		
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if ( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.button1 = new System.Windows.Forms.Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Interval = 1;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(16, 16);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(848, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "Open solution/project for convert";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(16, 48);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(848, 448);
			this.textBox1.TabIndex = 1;
			this.textBox1.Text = "";
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(882, 512);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.textBox1,
																		  this.button1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainForm";
			this.Text = "XtraConverter";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		[STAThread]
		static void Main(string[] args)
		{
			MainForm mf = new MainForm();
			mf.AppArgs = args;
			Application.Run(mf);
		}

		/// <summary>
		/// Matches MessageDelegate so ConvertAll can report progress through it; each call appends
		/// to the box rather than replacing it, so callers supply their own line breaks.
		/// </summary>
		void LogMessage(string format, params object[] args){
			// Formatting only when arguments are given lets argument-less messages contain literal
			// braces without a format error.
			string message = args.Length > 0 ? string.Format(format, args) : format;
			// Turns bare "\n" into "\r\n" for the text box, then collapses the "\r\r\n" that an
			// existing "\r\n" becomes.
			message = message.Replace("\n", "\r\n").Replace("\r\r\n", "\r\n");
			textBox1.Text += message;
			// Larger than any text length, so the caret lands at the end before scrolling.
			textBox1.SelectionStart = int.MaxValue;
			textBox1.ScrollToCaret();
		}

		void Convert(ICollection jobList){
			textBox1.Text = string.Empty;
			ConversionResults res = XtraConverter.ConvertAll(new MessageDelegate(LogMessage), jobList);
			string msg = "Projects processed: {0}, successfully converted: {1}, failed conversion: {2}\n";
			// The icon follows only the failure count: for example 5 processed, 4 converted and 1
			// failed shows the Error icon, while 0 failures shows Information.
			MessageBox.Show(this, string.Format(msg, res.Processed, res.Converted, res.WithErrors),
				this.Text, MessageBoxButtons.OK, res.WithErrors > 0 ? MessageBoxIcon.Error : MessageBoxIcon.Information);
		}

		void AskUserAndConvert(){
			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				openFileDialog.Filter = "Visual Studio Solutions (*.sln)|*.sln|Visual C# Projects (*.csproj)|*.csproj|Visual Basic Projects (*.vbproj)|*.vbproj|Convertable files (*.csproj;*.vbproj;*.sln)|*.csproj;*.vbproj;*.sln|All files (*.*)|*.*";
				// FilterIndex is 1-based, so 1 opens the dialog on the first of the five filter
				// pairs, the .sln entry.
				openFileDialog.FilterIndex = 1;
				openFileDialog.InitialDirectory = ".";
				openFileDialog.Multiselect = true;
				// InitialDirectory "." is the process's working directory, and RestoreDirectory
				// puts that working directory back after the dialog closes, so later relative
				// paths still resolve the same way.
				openFileDialog.RestoreDirectory = true;

				if(openFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					// FileNames holds every selected path, so several files are converted in one
					// run; cancelling converts nothing.
					Convert(openFileDialog.FileNames);
				}
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			AskUserAndConvert();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Stopped first so the modal dialog's message loop cannot fire this tick again; the
			// conversion runs once.
			timer1.Stop();
			if (AppArgs == null || AppArgs.Length == 0)
				AskUserAndConvert();
			else
				Convert(AppArgs);
		}

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			// Defers the work to the first timer tick, after Load has returned, instead of running
			// it inside Load.
			timer1.Start();
		}
	}
}
