using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace HexTool
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class frmAbout : System.Windows.Forms.Form
	{

		// Form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try {
				if (disposing && components != null) {
					components.Dispose();
				}
			} finally {
				base.Dispose(disposing);
			}
		}

		// Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		public frmAbout()
		{
			Load += frmAbout_Load;
			InitializeComponent();
		}

		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.picLogo = new System.Windows.Forms.PictureBox();
			this.lblAppName = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			//picLogo
			//
			this.picLogo.Image = HexTool.My.Resources.Resources.HexToolLogo;
			this.picLogo.Location = new System.Drawing.Point(12, 12);
			this.picLogo.Name = "picLogo";
			this.picLogo.Size = new System.Drawing.Size(64, 64);
			this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picLogo.TabIndex = 0;
			this.picLogo.TabStop = false;
			//
			//lblAppName
			//
			this.lblAppName.AutoSize = true;
			this.lblAppName.Location = new System.Drawing.Point(88, 12);
			this.lblAppName.Name = "lblAppName";
			this.lblAppName.Size = new System.Drawing.Size(60, 13);
			this.lblAppName.TabIndex = 1;
			this.lblAppName.Text = "HexTool";
			//
			//btnOK
			//
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(136, 53);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(82, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			//
			//frmAbout
			//
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f,13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(230,88);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblAppName);
			this.Controls.Add(this.picLogo);
			this.Font = new System.Drawing.Font("Tahoma",8.25f,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,0);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About HexTool";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		[DebuggerNonUserCode()]
		internal virtual System.Windows.Forms.PictureBox picLogo {
			get { return _picLogo; }
			set {
				_picLogo = value;
			}
		}
		private System.Windows.Forms.PictureBox _picLogo;

		[DebuggerNonUserCode()]
		internal virtual System.Windows.Forms.Label lblAppName {
			get { return _lblAppName; }
			set {
				_lblAppName = value;
			}
		}
		private System.Windows.Forms.Label _lblAppName;

		[DebuggerNonUserCode()]
		internal virtual System.Windows.Forms.Button btnOK {
			get { return _btnOK; }
			set {
				EventHandler eventHandler = btnOK_Click;
				if (_btnOK != null) {
					_btnOK.Click -= eventHandler;
				}
				_btnOK = value;
				if (_btnOK != null) {
					_btnOK.Click += eventHandler;
				}
			}
		}
		private System.Windows.Forms.Button _btnOK;

	}
}
