/*
 * Dialog that asks for a new ROM size and fill byte. Load resets FileSize to 0 and FillWith to
 * 255. btnOK_Click then sets FileSize from the combo box text through Module1.Text2Size and
 * FillWith from the radio buttons before closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HexTool.My.Resources;
using Microsoft.VisualBasic;

namespace HexTool
{
	partial class frmROMSize
	{
		public uint FileSize;
		public byte FillWith;
		private void frmROMSize_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{

		}

		private void frmROMSize_Load(object sender, EventArgs e)
		{
			this.Icon = HexTool.My.Resources.Resources.HexToolIcon;
			this.FileSize = 0;
			this.FillWith = 255;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Blank text closes the dialog with FileSize still 0; text that parses to 0 keeps it
			// open and shows an error.
			if (this.cmbSize.Text.Trim().Length == 0) {
				this.Close();
				return;
			}
			this.FileSize = Module1.Text2Size(this.cmbSize.Text);

			if (this.rbFF.Checked) {
				this.FillWith = 0xff;
			} else {
				this.FillWith = 0;
			}
			if (this.FileSize == 0) {
				Interaction.MsgBox("You must enter a number greater than zero!", Microsoft.VisualBasic.MsgBoxStyle.Critical, "Error");
			} else {
				this.Close();
			}
		}

		private void cmbSize_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.KeyChar = char.ToUpper(e.KeyChar);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}

}
