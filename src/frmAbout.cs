using System;
using HexTool.My.Resources;

namespace HexTool
{
	partial class frmAbout
	{
		private void frmAbout_Load(object sender, EventArgs e)
		{
			this.Icon = HexTool.My.Resources.Resources.HexToolIcon;
			this.lblAppName.Text = Module1.appName;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}

}
