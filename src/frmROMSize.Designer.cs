using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace HexTool
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class frmROMSize : System.Windows.Forms.Form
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
				// Runs in finally so the base form is disposed even if disposing the component
				// list throws.
				base.Dispose(disposing);
			}
		}

		// Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Callers read FileSize and FillWith after the dialog closes. Load resets them to 0 and
		/// 0xFF on each showing, so FileSize stays 0 when the size box is left empty or the dialog
		/// is closed with X or Escape.
		/// </summary>
		public frmROMSize()
		{
			Load += frmROMSize_Load;
			FormClosing += frmROMSize_FormClosing;
			// Each control assigned here goes through its property setter, which is what hooks up
			// the KeyPress and Click handlers.
			InitializeComponent();
		}

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.cmbSize = new System.Windows.Forms.ComboBox();
			this.Label1 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.rb00 = new System.Windows.Forms.RadioButton();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.rbFF = new System.Windows.Forms.RadioButton();
			this.btnClose = new System.Windows.Forms.Button();
			this.GroupBox1.SuspendLayout();
			this.SuspendLayout();
			//
			//cmbSize
			//
			this.cmbSize.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.cmbSize.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cmbSize.FormattingEnabled = true;
			this.cmbSize.Items.AddRange(new object[] {
				"128",
				"256",
				"512",
				"1K",
				"2K",
				"4K",
				"8K",
				"16K",
				"32K",
				"64K",
				"128K",
				"256K",
				"512K",
				"1M",
				"2M",
				"4M",
				"8M",
				"16M"
			});
			this.cmbSize.Location = new System.Drawing.Point(116, 28);
			this.cmbSize.Name = "cmbSize";
			this.cmbSize.Size = new System.Drawing.Size(82, 21);
			this.cmbSize.TabIndex = 0;
			//
			//Label1
			//
			this.Label1.AutoSize = true;
			this.Label1.Location = new System.Drawing.Point(116, 12);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(30, 13);
			this.Label1.TabIndex = 1;
			this.Label1.Text = "Size:";
			//
			//btnOK
			//
			this.btnOK.Location = new System.Drawing.Point(116, 61);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(82, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			//
			//rb00
			//
			this.rb00.AutoSize = true;
			this.rb00.Location = new System.Drawing.Point(23, 20);
			this.rb00.Name = "rb00";
			this.rb00.Size = new System.Drawing.Size(48, 17);
			this.rb00.TabIndex = 3;
			this.rb00.Text = "0x00";
			this.rb00.UseVisualStyleBackColor = true;
			//
			//GroupBox1
			//
			this.GroupBox1.Controls.Add(this.rbFF);
			this.GroupBox1.Controls.Add(this.rb00);
			this.GroupBox1.Location = new System.Drawing.Point(12, 12);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(98, 72);
			this.GroupBox1.TabIndex = 4;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "Fill with:";
			//
			//rbFF
			//
			this.rbFF.AutoSize = true;
			this.rbFF.Checked = true;
			this.rbFF.Location = new System.Drawing.Point(23, 43);
			this.rbFF.Name = "rbFF";
			this.rbFF.Size = new System.Drawing.Size(48, 17);
			this.rbFF.TabIndex = 4;
			this.rbFF.TabStop = true;
			this.rbFF.Text = "0xFF";
			this.rbFF.UseVisualStyleBackColor = true;
			//
			//btnClose
			//
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(116, 108);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(82, 23);
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "X";
			this.btnClose.UseVisualStyleBackColor = true;
			//
			//frmROMSize
			//
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f,13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(209,95);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.GroupBox1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.cmbSize);
			this.Font = new System.Drawing.Font("Tahoma",8.25f,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,0);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmROMSize";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Enter ROM Size";
			this.GroupBox1.ResumeLayout(false);
			this.GroupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		[DebuggerNonUserCode()]
		internal virtual System.Windows.Forms.ComboBox cmbSize {
			get { return _cmbSize; }
			// The handler is taken off the old control before the new one is stored, so replacing
			// a control never leaves a handler on both controls or fires it twice.
			set {
				// Typed letters are upper-cased as they are entered, so "k" and "m" show as the
				// units in the item list.
				KeyPressEventHandler eventHandler = cmbSize_KeyPress;
				if (_cmbSize != null) {
					_cmbSize.KeyPress -= eventHandler;
				}
				_cmbSize = value;
				if (_cmbSize != null) {
					_cmbSize.KeyPress += eventHandler;
				}
			}
		}
		private System.Windows.Forms.ComboBox _cmbSize;

		[DebuggerNonUserCode()]
		internal virtual System.Windows.Forms.Label Label1 {
			get { return _Label1; }
			set {
				_Label1 = value;
			}
		}
		private System.Windows.Forms.Label _Label1;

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

		[DebuggerNonUserCode()]
		internal virtual System.Windows.Forms.RadioButton rb00 {
			get { return _rb00; }
			set {
				_rb00 = value;
			}
		}
		private System.Windows.Forms.RadioButton _rb00;

		[DebuggerNonUserCode()]
		internal virtual System.Windows.Forms.GroupBox GroupBox1 {
			get { return _GroupBox1; }
			set {
				_GroupBox1 = value;
			}
		}
		private System.Windows.Forms.GroupBox _GroupBox1;

		[DebuggerNonUserCode()]
		internal virtual System.Windows.Forms.RadioButton rbFF {
			get { return _rbFF; }
			set {
				_rbFF = value;
			}
		}
		private System.Windows.Forms.RadioButton _rbFF;

		[DebuggerNonUserCode()]
		internal virtual System.Windows.Forms.Button btnClose {
			get { return _btnClose; }
			set {
				// This button also has DialogResult set to Cancel, so the form closes even without
				// this handler.
				EventHandler eventHandler = btnClose_Click;
				if (_btnClose != null) {
					_btnClose.Click -= eventHandler;
				}
				_btnClose = value;
				if (_btnClose != null) {
					_btnClose.Click += eventHandler;
				}
			}
		}
		private System.Windows.Forms.Button _btnClose;

	}
}
