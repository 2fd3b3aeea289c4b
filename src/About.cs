using System;
using System.Drawing;
using System.Windows.Forms;

namespace MillingAdvisor
{
	/// <summary>
	/// The About dialog: the program's name, version and company, and a button that closes it.
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.Label ProductLabel;
		internal System.Windows.Forms.Button OK;

		public About()
		{
			// The same version information that Form1 writes into the job file
			var info = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);

			this.ProductLabel = new System.Windows.Forms.Label();
			this.ProductLabel.Location = new System.Drawing.Point(12, 12);
			this.ProductLabel.Size = new System.Drawing.Size(296, 60);
			this.ProductLabel.Text = info.ProductName + "\nVersion " + info.FileVersion + "\n" + info.CompanyName;

			this.OK = new System.Windows.Forms.Button();
			this.OK.Location = new System.Drawing.Point(233, 80);
			this.OK.Size = new System.Drawing.Size(75, 25);
			this.OK.Text = "OK";
			this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;

			this.AcceptButton = this.OK;
			this.ClientSize = new System.Drawing.Size(320, 117);
			this.Controls.Add(this.ProductLabel);
			this.Controls.Add(this.OK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About " + info.ProductName;
		}
	}
}
