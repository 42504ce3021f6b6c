/*
 * Lists Helper.PortraitPacks with the first one preselected; OK copies the selected name into
 * PackToSetup and closes through its DialogResult, while Cancel leaves PackToSetup empty.
 */
namespace ToEEFE
{
	/// <summary>
	/// Lets the user pick one of Helper.PortraitPacks; OK leaves its name in PackToSetup.
	/// </summary>
	public class PortraitChanger : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lstPacks;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public string PackToSetup = "";

		public PortraitChanger()
		{
			InitializeComponent();
			this.lstPacks.Items.AddRange(Helper.PortraitPacks);
			// Selecting index 0 needs at least one pack in the list.
			this.lstPacks.SelectedIndex = 0;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lstPacks = new System.Windows.Forms.ListBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstPacks
			// 
			this.lstPacks.Location = new System.Drawing.Point(8, 8);
			this.lstPacks.Name = "lstPacks";
			this.lstPacks.Size = new System.Drawing.Size(248, 108);
			this.lstPacks.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(48, 128);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(136, 128);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// PortraitChanger
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(264, 160);
			this.Controls.Add(this.lstPacks);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PortraitChanger";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Portrait Packs";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.PackToSetup = this.lstPacks.SelectedItem.ToString();
		}
	}
}
