/*
 * Shows an up-down box, limited to 3 through 8, starting at Helper.PCCount; OK stores the value
 * back and sets Helper.OK_TO_UPDATE, while Cancel changes neither.
 */
namespace ToEEFE
{
	/// <summary>
	/// Lets the user pick the maximum party size, from 3 to 8, into Helper.PCCount.
	/// </summary>
	public class MaxPlayers : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown nudPCs;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public MaxPlayers()
		{
			InitializeComponent();
			// Cleared first, so the flag reads true only after this dialog's OK.
			Helper.OK_TO_UPDATE = false;
			this.nudPCs.Value = Helper.PCCount;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.nudPCs = new System.Windows.Forms.NumericUpDown();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.nudPCs)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(232, 24);
			this.label1.Text = "Maximum number of players (3 to 8):";
			// 
			// nudPCs
			// 
			this.nudPCs.Location = new System.Drawing.Point(240, 8);
			this.nudPCs.Maximum = new decimal(8);
			this.nudPCs.Minimum = new decimal(3);
			this.nudPCs.Name = "nudPCs";
			this.nudPCs.Size = new System.Drawing.Size(48, 20);
			this.nudPCs.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(64, 40);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(152, 40);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// MaxPlayers
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(296, 72);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.nudPCs);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MaxPlayers";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Maximum Number Of Players";
			((System.ComponentModel.ISupportInitialize)(this.nudPCs)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Helper.PCCount = (int)this.nudPCs.Value;
			Helper.OK_TO_UPDATE = true;
			this.Close();
		}
	}
}
