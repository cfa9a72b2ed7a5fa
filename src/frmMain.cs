/*
 * Main window of a hex viewer and editor. It loads an Intel HEX file or a raw binary into one
 * List<byte>, shows that list in a HexBox through a DynamicByteProvider, and writes it back out
 * only as a raw binary. Data flows from LoadHex, LoadBin or btnNew_Click into hexBytes, and the
 * HexBox is detached from the provider during each refill and attached again afterward. Control
 * events are wired in the property setters that InitializeComponent assigns through, and each menu
 * item clicks the matching toolbar button. FileType and FilePath are set on each load or new image
 * and decide whether Save overwrites a file or falls back to Save As.
 */
using Be.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace HexTool
{
	[DesignerGenerated]
	public class frmMain : Form
	{
		/// <summary>
		/// Kind of image currently loaded. btnSave_Click does nothing for None and always goes
		/// through Save As for HEX. For BIN it overwrites FilePath in place when that file exists.
		/// </summary>
		public enum HexToolFileType
		{
			None,
			HEX,
			BIN
		}

		/// <summary>
		/// LoadHex ends with NoError, or with the fault it met last, which it reports in a message box
		/// with the line of the fault.
		/// </summary>
		public enum HexParseResult
		{
			/// <summary>
			/// Starting value in LoadHex, meaning no fault has been seen yet. Only if it is still
			/// Unknown after the loop does LoadHex set NoError and update the window title.
			/// </summary>
			Unknown = -1,
			NoError,
			BadStartCode,
			BadChecksum,
			AddressOutOfRange
		}

		private IContainer components;

		[AccessedThroughProperty("MenuStrip1")]
		private MenuStrip _MenuStrip1;

		[AccessedThroughProperty("FileToolStripMenuItem")]
		private ToolStripMenuItem _FileToolStripMenuItem;

		[AccessedThroughProperty("HelpToolStripMenuItem")]
		private ToolStripMenuItem _HelpToolStripMenuItem;

		[AccessedThroughProperty("StatusStrip1")]
		private StatusStrip _StatusStrip1;

		[AccessedThroughProperty("ToolStrip1")]
		private ToolStrip _ToolStrip1;

		[AccessedThroughProperty("btnOpen")]
		private ToolStripButton _btnOpen;

		[AccessedThroughProperty("btnSave")]
		private ToolStripButton _btnSave;

		[AccessedThroughProperty("ToolStripSeparator1")]
		private ToolStripSeparator _ToolStripSeparator1;

		[AccessedThroughProperty("NewToolStripMenuItem")]
		private ToolStripMenuItem _NewToolStripMenuItem;

		[AccessedThroughProperty("OpenToolStripMenuItem")]
		private ToolStripMenuItem _OpenToolStripMenuItem;

		[AccessedThroughProperty("AboutToolStripMenuItem")]
		private ToolStripMenuItem _AboutToolStripMenuItem;

		[AccessedThroughProperty("hBox")]
		private HexBox _hBox;

		[AccessedThroughProperty("btnGoto")]
		private ToolStripButton _btnGoto;

		[AccessedThroughProperty("txtAddress")]
		private ToolStripTextBox _txtAddress;

		[AccessedThroughProperty("ToolStripStatusLabel1")]
		private ToolStripStatusLabel _ToolStripStatusLabel1;

		[AccessedThroughProperty("lblCurrentLine")]
		private ToolStripStatusLabel _lblCurrentLine;

		[AccessedThroughProperty("ToolStripStatusLabel3")]
		private ToolStripStatusLabel _ToolStripStatusLabel3;

		[AccessedThroughProperty("lblCurrentColumn")]
		private ToolStripStatusLabel _lblCurrentColumn;

		[AccessedThroughProperty("ToolStripStatusLabel5")]
		private ToolStripStatusLabel _ToolStripStatusLabel5;

		[AccessedThroughProperty("lblSize")]
		private ToolStripStatusLabel _lblSize;

		[AccessedThroughProperty("ToolStripStatusLabel7")]
		private ToolStripStatusLabel _ToolStripStatusLabel7;

		[AccessedThroughProperty("lblAddressDec")]
		private ToolStripStatusLabel _lblAddressDec;

		[AccessedThroughProperty("SaveToolStripMenuItem")]
		private ToolStripMenuItem _SaveToolStripMenuItem;

		[AccessedThroughProperty("SaveAsToolStripMenuItem")]
		private ToolStripMenuItem _SaveAsToolStripMenuItem;

		[AccessedThroughProperty("ToolStripMenuItem2")]
		private ToolStripSeparator _ToolStripMenuItem2;

		[AccessedThroughProperty("ToolStripMenuItem1")]
		private ToolStripSeparator _ToolStripMenuItem1;

		[AccessedThroughProperty("ToolStripMenuItem3")]
		private ToolStripSeparator _ToolStripMenuItem3;

		[AccessedThroughProperty("ExitToolStripMenuItem")]
		private ToolStripMenuItem _ExitToolStripMenuItem;

		[AccessedThroughProperty("ToolStripSeparator3")]
		private ToolStripSeparator _ToolStripSeparator3;

		[AccessedThroughProperty("btnEditMode")]
		private ToolStripButton _btnEditMode;

		[AccessedThroughProperty("lblAddressHex")]
		private ToolStripStatusLabel _lblAddressHex;

		[AccessedThroughProperty("ToolStripStatusLabel2")]
		private ToolStripStatusLabel _ToolStripStatusLabel2;

		[AccessedThroughProperty("lblByteHex")]
		private ToolStripStatusLabel _lblByteHex;

		[AccessedThroughProperty("lblByteDec")]
		private ToolStripStatusLabel _lblByteDec;

		[AccessedThroughProperty("lblByteBin")]
		private ToolStripStatusLabel _lblByteBin;

		[AccessedThroughProperty("btnNew")]
		private ToolStripButton _btnNew;

		[AccessedThroughProperty("ToolStripSeparator4")]
		private ToolStripSeparator _ToolStripSeparator4;

		[AccessedThroughProperty("tip")]
		private ToolTip _tip;

		[AccessedThroughProperty("ToolStripSeparator6")]
		private ToolStripSeparator _ToolStripSeparator6;

		[AccessedThroughProperty("ToolStripStatusLabel4")]
		private ToolStripStatusLabel _ToolStripStatusLabel4;

		[AccessedThroughProperty("txtSelLength")]
		private ToolStripStatusLabel _txtSelLength;

		private uint ADDRESS_MASK;

		/// <summary>
		/// The one byte list behind the editor. It is handed to the DynamicByteProvider in
		/// frmMain_Load, refilled by LoadHex, LoadBin and btnNew_Click, and written out by SaveBin.
		/// </summary>
		private List<byte> hexBytes;

		/// <summary>
		/// Created once in frmMain_Load over hexBytes and assigned to hBox again after each refill.
		/// hBox_ByteProviderChanged reads its Length for the size label.
		/// </summary>
		private DynamicByteProvider byteProvider;

		private bool fEditMode;

		/// <summary>
		/// Result of the last Goto attempt: true after a bad or out-of-range address.
		/// txtAddress_KeyDown reads it to decide whether focus moves to the hex box. It starts
		/// true.
		/// </summary>
		private bool fAddressError;

		/// <summary>
		/// Caret address, copied from hBox.SelectionStart on every selection move.
		/// </summary>
		private uint CurrentPosition;

		private byte CurrentByte;

		/// <summary>
		/// Set by each load, by New, and by opening an unknown extension. It drives btnSave_Click.
		/// </summary>
		private HexToolFileType FileType;

		/// <summary>
		/// Full path of the last opened file. It is empty after New or after opening a file that
		/// does not exist. Save overwrites it only when FileType is BIN and the file exists.
		/// </summary>
		private string FilePath;

		private string FileName;

		/// <summary>
		/// Hooks the form-level KeyDown and Load handlers, then builds the controls. hexBytes must
		/// exist before frmMain_Load runs, because that handler wraps it in the byte provider.
		/// </summary>
		public frmMain()
		{
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
			base.Load += new System.EventHandler(this.frmMain_Load);
			this.ADDRESS_MASK = 65535u;
			this.hexBytes = new List<byte>();
			this.fEditMode = false;
			this.fAddressError = true;
			this.CurrentPosition = 0u;
			this.CurrentByte = 0;
			this.FileType = HexToolFileType.None;
			this.FilePath = "";
			this.FileName = "";
			this.InitializeComponent();
		}

		/// <summary>
		/// Disposes the component container, which owns the ToolTip, before the base form disposes
		/// its controls.
		/// </summary>
		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && this.components != null)
				{
					this.components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Creates and lays out the menu, toolbar, status strip and hex box. Each assignment such
		/// as this.btnOpen = new ToolStripButton() runs the property setter that attaches its event
		/// handler, so the event wiring lives in the properties below. The hex box starts read-only
		/// and the address box starts disabled until an image is loaded or created. KeyPreview lets
		/// frmMain_KeyDown see shortcuts before the focused control does.
		/// </summary>
		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
			this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.NewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.OpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.SaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SaveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.AboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.StatusStrip1 = new System.Windows.Forms.StatusStrip();
			this.ToolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblCurrentLine = new System.Windows.Forms.ToolStripStatusLabel();
			this.ToolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblCurrentColumn = new System.Windows.Forms.ToolStripStatusLabel();
			this.ToolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
			this.txtSelLength = new System.Windows.Forms.ToolStripStatusLabel();
			this.ToolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblSize = new System.Windows.Forms.ToolStripStatusLabel();
			this.ToolStripStatusLabel7 = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblAddressDec = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblAddressHex = new System.Windows.Forms.ToolStripStatusLabel();
			this.ToolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblByteDec = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblByteHex = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblByteBin = new System.Windows.Forms.ToolStripStatusLabel();
			this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnNew = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.btnOpen = new System.Windows.Forms.ToolStripButton();
			this.btnSave = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btnEditMode = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.btnGoto = new System.Windows.Forms.ToolStripButton();
			this.txtAddress = new System.Windows.Forms.ToolStripTextBox();
			this.ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.hBox = new Be.Windows.Forms.HexBox();
			this.tip = new System.Windows.Forms.ToolTip(this.components);
			this.MenuStrip1.SuspendLayout();
			this.StatusStrip1.SuspendLayout();
			this.ToolStrip1.SuspendLayout();
			base.SuspendLayout();
			this.MenuStrip1.Items.AddRange(new ToolStripItem[]
			{
				this.FileToolStripMenuItem,
				this.HelpToolStripMenuItem
			});
			this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
			this.MenuStrip1.Name = "MenuStrip1";
			this.MenuStrip1.Size = new System.Drawing.Size(644, 24);
			this.MenuStrip1.TabIndex = 0;
			this.MenuStrip1.Text = "MenuStrip1";
			this.FileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.NewToolStripMenuItem,
				this.ToolStripMenuItem2,
				this.OpenToolStripMenuItem,
				this.ToolStripMenuItem1,
				this.SaveToolStripMenuItem,
				this.SaveAsToolStripMenuItem,
				this.ToolStripMenuItem3,
				this.ExitToolStripMenuItem
			});
			this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
			this.FileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.FileToolStripMenuItem.Text = "File";
			this.NewToolStripMenuItem.Image = HexTool.My.Resources.Resources.NewDocumentHS;
			this.NewToolStripMenuItem.Name = "NewToolStripMenuItem";
			this.NewToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
			this.NewToolStripMenuItem.Text = "New...";
			this.ToolStripMenuItem2.Name = "ToolStripMenuItem2";
			this.ToolStripMenuItem2.Size = new System.Drawing.Size(118, 6);
			this.OpenToolStripMenuItem.Image = HexTool.My.Resources.Resources.openHS;
			this.OpenToolStripMenuItem.Name = "OpenToolStripMenuItem";
			this.OpenToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
			this.OpenToolStripMenuItem.Text = "Open...";
			this.ToolStripMenuItem1.Name = "ToolStripMenuItem1";
			this.ToolStripMenuItem1.Size = new System.Drawing.Size(118, 6);
			this.SaveToolStripMenuItem.Image = HexTool.My.Resources.Resources.saveHS;
			this.SaveToolStripMenuItem.Name = "SaveToolStripMenuItem";
			this.SaveToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
			this.SaveToolStripMenuItem.Text = "Save";
			this.SaveAsToolStripMenuItem.Name = "SaveAsToolStripMenuItem";
			this.SaveAsToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
			this.SaveAsToolStripMenuItem.Text = "Save as...";
			this.ToolStripMenuItem3.Name = "ToolStripMenuItem3";
			this.ToolStripMenuItem3.Size = new System.Drawing.Size(118, 6);
			this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
			this.ExitToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
			this.ExitToolStripMenuItem.Text = "Exit";
			this.HelpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.AboutToolStripMenuItem
			});
			this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
			this.HelpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.HelpToolStripMenuItem.Text = "Help";
			this.AboutToolStripMenuItem.Image = HexTool.My.Resources.Resources.Help;
			this.AboutToolStripMenuItem.Name = "AboutToolStripMenuItem";
			this.AboutToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
			this.AboutToolStripMenuItem.Text = "About";
			this.StatusStrip1.Items.AddRange(new ToolStripItem[]
			{
				this.ToolStripStatusLabel1,
				this.lblCurrentLine,
				this.ToolStripStatusLabel3,
				this.lblCurrentColumn,
				this.ToolStripStatusLabel4,
				this.txtSelLength,
				this.ToolStripStatusLabel5,
				this.lblSize,
				this.ToolStripStatusLabel7,
				this.lblAddressDec,
				this.lblAddressHex,
				this.ToolStripStatusLabel2,
				this.lblByteDec,
				this.lblByteHex,
				this.lblByteBin
			});
			this.StatusStrip1.Location = new System.Drawing.Point(0, 501);
			this.StatusStrip1.Name = "StatusStrip1";
			this.StatusStrip1.Size = new System.Drawing.Size(644, 24);
			this.StatusStrip1.TabIndex = 1;
			this.StatusStrip1.Text = "StatusStrip1";
			this.ToolStripStatusLabel1.Name = "ToolStripStatusLabel1";
			this.ToolStripStatusLabel1.Size = new System.Drawing.Size(32, 19);
			this.ToolStripStatusLabel1.Text = "Line:";
			this.lblCurrentLine.BorderSides = ToolStripStatusLabelBorderSides.Right;
			this.lblCurrentLine.BorderStyle = Border3DStyle.Etched;
			this.lblCurrentLine.Name = "lblCurrentLine";
			this.lblCurrentLine.Size = new System.Drawing.Size(17, 19);
			this.lblCurrentLine.Text = "0";
			this.ToolStripStatusLabel3.Name = "ToolStripStatusLabel3";
			this.ToolStripStatusLabel3.Size = new System.Drawing.Size(28, 19);
			this.ToolStripStatusLabel3.Text = "Col:";
			this.lblCurrentColumn.BorderSides = ToolStripStatusLabelBorderSides.Right;
			this.lblCurrentColumn.BorderStyle = Border3DStyle.Etched;
			this.lblCurrentColumn.Name = "lblCurrentColumn";
			this.lblCurrentColumn.Size = new System.Drawing.Size(17, 19);
			this.lblCurrentColumn.Text = "0";
			this.ToolStripStatusLabel4.Name = "ToolStripStatusLabel4";
			this.ToolStripStatusLabel4.Size = new System.Drawing.Size(25, 19);
			this.ToolStripStatusLabel4.Text = "Sel:";
			this.txtSelLength.BorderSides = ToolStripStatusLabelBorderSides.Right;
			this.txtSelLength.BorderStyle = Border3DStyle.Etched;
			this.txtSelLength.Name = "txtSelLength";
			this.txtSelLength.Size = new System.Drawing.Size(17, 19);
			this.txtSelLength.Text = "0";
			this.ToolStripStatusLabel5.Name = "ToolStripStatusLabel5";
			this.ToolStripStatusLabel5.Size = new System.Drawing.Size(30, 19);
			this.ToolStripStatusLabel5.Text = "Size:";
			this.lblSize.BorderSides = ToolStripStatusLabelBorderSides.Right;
			this.lblSize.BorderStyle = Border3DStyle.Etched;
			this.lblSize.Name = "lblSize";
			this.lblSize.Size = new System.Drawing.Size(82, 19);
			this.lblSize.Text = "0 KB (0 bytes)";
			this.ToolStripStatusLabel7.Name = "ToolStripStatusLabel7";
			this.ToolStripStatusLabel7.Size = new System.Drawing.Size(52, 19);
			this.ToolStripStatusLabel7.Text = "Address:";
			this.lblAddressDec.Name = "lblAddressDec";
			this.lblAddressDec.Size = new System.Drawing.Size(13, 19);
			this.lblAddressDec.Text = "0";
			this.lblAddressHex.BorderSides = ToolStripStatusLabelBorderSides.Right;
			this.lblAddressHex.BorderStyle = Border3DStyle.Etched;
			this.lblAddressHex.Name = "lblAddressHex";
			this.lblAddressHex.Size = new System.Drawing.Size(34, 19);
			this.lblAddressHex.Text = "0x00";
			this.ToolStripStatusLabel2.Name = "ToolStripStatusLabel2";
			this.ToolStripStatusLabel2.Size = new System.Drawing.Size(39, 19);
			this.ToolStripStatusLabel2.Text = "Value:";
			this.lblByteDec.Name = "lblByteDec";
			this.lblByteDec.Size = new System.Drawing.Size(13, 19);
			this.lblByteDec.Text = "0";
			this.lblByteHex.Name = "lblByteHex";
			this.lblByteHex.Size = new System.Drawing.Size(30, 19);
			this.lblByteHex.Text = "0x00";
			this.lblByteBin.Name = "lblByteBin";
			this.lblByteBin.Size = new System.Drawing.Size(68, 19);
			this.lblByteBin.Text = "0b00000000";
			this.ToolStrip1.Items.AddRange(new ToolStripItem[]
			{
				this.btnNew,
				this.ToolStripSeparator4,
				this.btnOpen,
				this.btnSave,
				this.ToolStripSeparator1,
				this.btnEditMode,
				this.ToolStripSeparator6,
				this.btnGoto,
				this.txtAddress,
				this.ToolStripSeparator3
			});
			this.ToolStrip1.Location = new System.Drawing.Point(0, 24);
			this.ToolStrip1.Name = "ToolStrip1";
			this.ToolStrip1.Size = new System.Drawing.Size(644, 25);
			this.ToolStrip1.TabIndex = 2;
			this.ToolStrip1.Text = "ToolStrip1";
			this.btnNew.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnNew.Image = HexTool.My.Resources.Resources.NewDocumentHS;
			this.btnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(23, 22);
			this.btnNew.Text = "ToolStripButton1";
			this.btnNew.ToolTipText = "New";
			this.ToolStripSeparator4.Name = "ToolStripSeparator4";
			this.ToolStripSeparator4.Size = new System.Drawing.Size(6, 25);
			this.btnOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnOpen.Image = HexTool.My.Resources.Resources.openHS;
			this.btnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(23, 22);
			this.btnOpen.Text = "ToolStripButton1";
			this.btnOpen.ToolTipText = "Open file...";
			this.btnSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnSave.Image = HexTool.My.Resources.Resources.saveHS;
			this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(23, 22);
			this.btnSave.Text = "Save";
			this.ToolStripSeparator1.Name = "ToolStripSeparator1";
			this.ToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			this.btnEditMode.CheckOnClick = true;
			this.btnEditMode.Image = HexTool.My.Resources.Resources.EditTableHS;
			this.btnEditMode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnEditMode.Name = "btnEditMode";
			this.btnEditMode.Size = new System.Drawing.Size(47, 22);
			this.btnEditMode.Text = "Edit";
			this.btnEditMode.ToolTipText = "Toggle Edit mode";
			this.ToolStripSeparator6.Name = "ToolStripSeparator6";
			this.ToolStripSeparator6.Size = new System.Drawing.Size(6, 25);
			this.btnGoto.Image = HexTool.My.Resources.Resources.forward;
			this.btnGoto.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnGoto.Name = "btnGoto";
			this.btnGoto.Size = new System.Drawing.Size(53, 22);
			this.btnGoto.Text = "Goto";
			this.btnGoto.ToolTipText = "Goto address";
			this.txtAddress.BorderStyle = BorderStyle.FixedSingle;
			this.txtAddress.Enabled = false;
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.Size = new System.Drawing.Size(78, 25);
			this.txtAddress.TextBoxTextAlign = HorizontalAlignment.Right;
			this.txtAddress.ToolTipText = "Address";
			this.ToolStripSeparator3.Name = "ToolStripSeparator3";
			this.ToolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			this.hBox.BackgroundImageLayout = ImageLayout.None;
			this.hBox.Dock = DockStyle.Fill;
			this.hBox.Font = new System.Drawing.Font("Consolas", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.hBox.InfoForeColor = System.Drawing.Color.Empty;
			this.hBox.LineInfoVisible = true;
			this.hBox.Location = new System.Drawing.Point(0, 49);
			this.hBox.Name = "hBox";
			this.hBox.ReadOnly = true;
			this.hBox.ShadowSelectionColor = System.Drawing.Color.FromArgb(100, 60, 188, 255);
			this.hBox.Size = new System.Drawing.Size(644, 452);
			this.hBox.StringViewVisible = true;
			this.hBox.TabIndex = 3;
			this.hBox.UseFixedBytesPerLine = true;
			this.hBox.VScrollBarVisible = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(644, 525);
			base.Controls.Add(this.hBox);
			base.Controls.Add(this.StatusStrip1);
			base.Controls.Add(this.ToolStrip1);
			base.Controls.Add(this.MenuStrip1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.KeyPreview = true;
			this.MainMenuStrip = this.MenuStrip1;
			base.Name = "frmMain";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "HexTool";
			this.MenuStrip1.ResumeLayout(false);
			this.MenuStrip1.PerformLayout();
			this.StatusStrip1.ResumeLayout(false);
			this.StatusStrip1.PerformLayout();
			this.ToolStrip1.ResumeLayout(false);
			this.ToolStrip1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Properties with a plain setter only store the control; the ones for controls with
		/// handlers swap those handlers in their setter.
		/// </summary>
		internal virtual MenuStrip MenuStrip1
		{
			get
			{
				return this._MenuStrip1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._MenuStrip1 = value;
			}
		}

		internal virtual ToolStripMenuItem FileToolStripMenuItem
		{
			get
			{
				return this._FileToolStripMenuItem;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._FileToolStripMenuItem = value;
			}
		}

		internal virtual ToolStripMenuItem HelpToolStripMenuItem
		{
			get
			{
				return this._HelpToolStripMenuItem;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._HelpToolStripMenuItem = value;
			}
		}

		internal virtual StatusStrip StatusStrip1
		{
			get
			{
				return this._StatusStrip1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._StatusStrip1 = value;
			}
		}

		internal virtual ToolStrip ToolStrip1
		{
			get
			{
				return this._ToolStrip1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ToolStrip1 = value;
			}
		}

		/// <summary>
		/// The setter moves the Click handler: it removes the handler from the old button, if any,
		/// and adds it to the new one, so replacing the control never leaves the handler on both.
		/// </summary>
		internal virtual ToolStripButton btnOpen
		{
			get
			{
				return this._btnOpen;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = new EventHandler(this.btnOpen_Click);
				if (this._btnOpen != null)
				{
					this._btnOpen.Click -= eventHandler;
				}
				this._btnOpen = value;
				if (this._btnOpen != null)
				{
					this._btnOpen.Click += eventHandler;
				}
			}
		}

		internal virtual ToolStripButton btnSave
		{
			get
			{
				return this._btnSave;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = new EventHandler(this.btnSave_Click);
				if (this._btnSave != null)
				{
					this._btnSave.Click -= eventHandler;
				}
				this._btnSave = value;
				if (this._btnSave != null)
				{
					this._btnSave.Click += eventHandler;
				}
			}
		}

		internal virtual ToolStripSeparator ToolStripSeparator1
		{
			get
			{
				return this._ToolStripSeparator1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ToolStripSeparator1 = value;
			}
		}

		internal virtual ToolStripMenuItem NewToolStripMenuItem
		{
			get
			{
				return this._NewToolStripMenuItem;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = new EventHandler(this.NewToolStripMenuItem_Click);
				if (this._NewToolStripMenuItem != null)
				{
					this._NewToolStripMenuItem.Click -= eventHandler;
				}
				this._NewToolStripMenuItem = value;
				if (this._NewToolStripMenuItem != null)
				{
					this._NewToolStripMenuItem.Click += eventHandler;
				}
			}
		}

		internal virtual ToolStripMenuItem OpenToolStripMenuItem
		{
			get
			{
				return this._OpenToolStripMenuItem;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = new EventHandler(this.OpenToolStripMenuItem_Click);
				if (this._OpenToolStripMenuItem != null)
				{
					this._OpenToolStripMenuItem.Click -= eventHandler;
				}
				this._OpenToolStripMenuItem = value;
				if (this._OpenToolStripMenuItem != null)
				{
					this._OpenToolStripMenuItem.Click += eventHandler;
				}
			}
		}

		internal virtual ToolStripMenuItem AboutToolStripMenuItem
		{
			get
			{
				return this._AboutToolStripMenuItem;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = new EventHandler(this.AboutToolStripMenuItem_Click);
				if (this._AboutToolStripMenuItem != null)
				{
					this._AboutToolStripMenuItem.Click -= eventHandler;
				}
				this._AboutToolStripMenuItem = value;
				if (this._AboutToolStripMenuItem != null)
				{
					this._AboutToolStripMenuItem.Click += eventHandler;
				}
			}
		}

		/// <summary>
		/// Three handlers follow the hex box. Caret moves update the position and byte labels,
		/// selection length updates the Sel label, and a provider change updates the size label.
		/// </summary>
		internal virtual HexBox hBox
		{
			get
			{
				return this._hBox;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler selectionStartChangedHandler = new EventHandler(this.hBox_SelectionStartChanged);
				EventHandler byteProviderChangedHandler = new EventHandler(this.hBox_ByteProviderChanged);
				EventHandler selectionLengthChangedHandler = new EventHandler(this.hBox_SelectionLengthChanged);
				if (this._hBox != null)
				{
					this._hBox.SelectionStartChanged -= selectionStartChangedHandler;
					this._hBox.ByteProviderChanged -= byteProviderChangedHandler;
					this._hBox.SelectionLengthChanged -= selectionLengthChangedHandler;
				}
				this._hBox = value;
				if (this._hBox != null)
				{
					this._hBox.SelectionStartChanged += selectionStartChangedHandler;
					this._hBox.ByteProviderChanged += byteProviderChangedHandler;
					this._hBox.SelectionLengthChanged += selectionLengthChangedHandler;
				}
			}
		}

		internal virtual ToolStripButton btnGoto
		{
			get
			{
				return this._btnGoto;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = new EventHandler(this.btnGoto_Click);
				if (this._btnGoto != null)
				{
					this._btnGoto.Click -= eventHandler;
				}
				this._btnGoto = value;
				if (this._btnGoto != null)
				{
					this._btnGoto.Click += eventHandler;
				}
			}
		}

		/// <summary>
		/// Enter runs Goto through KeyDown, and KeyPress normalizes letter case. GotFocus selects
		/// the whole text so that a newly typed address replaces the old one.
		/// </summary>
		internal virtual ToolStripTextBox txtAddress
		{
			get
			{
				return this._txtAddress;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				KeyPressEventHandler keyPressHandler = new KeyPressEventHandler(this.txtAddress_KeyPress);
				KeyEventHandler keyDownHandler = new KeyEventHandler(this.txtAddress_KeyDown);
				EventHandler gotFocusHandler = new EventHandler(this.txtAddress_GotFocus);
				if (this._txtAddress != null)
				{
					this._txtAddress.KeyPress -= keyPressHandler;
					this._txtAddress.KeyDown -= keyDownHandler;
					this._txtAddress.GotFocus -= gotFocusHandler;
				}
				this._txtAddress = value;
				if (this._txtAddress != null)
				{
					this._txtAddress.KeyPress += keyPressHandler;
					this._txtAddress.KeyDown += keyDownHandler;
					this._txtAddress.GotFocus += gotFocusHandler;
				}
			}
		}

		internal virtual ToolStripStatusLabel ToolStripStatusLabel1
		{
			get
			{
				return this._ToolStripStatusLabel1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ToolStripStatusLabel1 = value;
			}
		}

		internal virtual ToolStripStatusLabel lblCurrentLine
		{
			get
			{
				return this._lblCurrentLine;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lblCurrentLine = value;
			}
		}

		internal virtual ToolStripStatusLabel ToolStripStatusLabel3
		{
			get
			{
				return this._ToolStripStatusLabel3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ToolStripStatusLabel3 = value;
			}
		}

		internal virtual ToolStripStatusLabel lblCurrentColumn
		{
			get
			{
				return this._lblCurrentColumn;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lblCurrentColumn = value;
			}
		}

		internal virtual ToolStripStatusLabel ToolStripStatusLabel5
		{
			get
			{
				return this._ToolStripStatusLabel5;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ToolStripStatusLabel5 = value;
			}
		}

		internal virtual ToolStripStatusLabel lblSize
		{
			get
			{
				return this._lblSize;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lblSize = value;
			}
		}

		internal virtual ToolStripStatusLabel ToolStripStatusLabel7
		{
			get
			{
				return this._ToolStripStatusLabel7;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ToolStripStatusLabel7 = value;
			}
		}

		internal virtual ToolStripStatusLabel lblAddressDec
		{
			get
			{
				return this._lblAddressDec;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lblAddressDec = value;
			}
		}

		internal virtual ToolStripMenuItem SaveToolStripMenuItem
		{
			get
			{
				return this._SaveToolStripMenuItem;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = new EventHandler(this.SaveToolStripMenuItem_Click);
				if (this._SaveToolStripMenuItem != null)
				{
					this._SaveToolStripMenuItem.Click -= eventHandler;
				}
				this._SaveToolStripMenuItem = value;
				if (this._SaveToolStripMenuItem != null)
				{
					this._SaveToolStripMenuItem.Click += eventHandler;
				}
			}
		}

		internal virtual ToolStripMenuItem SaveAsToolStripMenuItem
		{
			get
			{
				return this._SaveAsToolStripMenuItem;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = new EventHandler(this.SaveAsToolStripMenuItem_Click);
				if (this._SaveAsToolStripMenuItem != null)
				{
					this._SaveAsToolStripMenuItem.Click -= eventHandler;
				}
				this._SaveAsToolStripMenuItem = value;
				if (this._SaveAsToolStripMenuItem != null)
				{
					this._SaveAsToolStripMenuItem.Click += eventHandler;
				}
			}
		}

		internal virtual ToolStripSeparator ToolStripMenuItem2
		{
			get
			{
				return this._ToolStripMenuItem2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ToolStripMenuItem2 = value;
			}
		}

		internal virtual ToolStripSeparator ToolStripMenuItem1
		{
			get
			{
				return this._ToolStripMenuItem1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ToolStripMenuItem1 = value;
			}
		}

		internal virtual ToolStripSeparator ToolStripMenuItem3
		{
			get
			{
				return this._ToolStripMenuItem3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ToolStripMenuItem3 = value;
			}
		}

		internal virtual ToolStripMenuItem ExitToolStripMenuItem
		{
			get
			{
				return this._ExitToolStripMenuItem;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = new EventHandler(this.ExitToolStripMenuItem_Click);
				if (this._ExitToolStripMenuItem != null)
				{
					this._ExitToolStripMenuItem.Click -= eventHandler;
				}
				this._ExitToolStripMenuItem = value;
				if (this._ExitToolStripMenuItem != null)
				{
					this._ExitToolStripMenuItem.Click += eventHandler;
				}
			}
		}

		internal virtual ToolStripSeparator ToolStripSeparator3
		{
			get
			{
				return this._ToolStripSeparator3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ToolStripSeparator3 = value;
			}
		}

		/// <summary>
		/// Edit mode is driven by CheckedChanged, so changing Checked in code, as the load and New
		/// paths do, also flips hBox.ReadOnly.
		/// </summary>
		internal virtual ToolStripButton btnEditMode
		{
			get
			{
				return this._btnEditMode;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = new EventHandler(this.btnEditMode_CheckedChanged);
				if (this._btnEditMode != null)
				{
					this._btnEditMode.CheckedChanged -= eventHandler;
				}
				this._btnEditMode = value;
				if (this._btnEditMode != null)
				{
					this._btnEditMode.CheckedChanged += eventHandler;
				}
			}
		}

		internal virtual ToolStripStatusLabel lblAddressHex
		{
			get
			{
				return this._lblAddressHex;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lblAddressHex = value;
			}
		}

		internal virtual ToolStripStatusLabel ToolStripStatusLabel2
		{
			get
			{
				return this._ToolStripStatusLabel2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ToolStripStatusLabel2 = value;
			}
		}

		internal virtual ToolStripStatusLabel lblByteHex
		{
			get
			{
				return this._lblByteHex;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lblByteHex = value;
			}
		}

		internal virtual ToolStripStatusLabel lblByteDec
		{
			get
			{
				return this._lblByteDec;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lblByteDec = value;
			}
		}

		internal virtual ToolStripStatusLabel lblByteBin
		{
			get
			{
				return this._lblByteBin;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lblByteBin = value;
			}
		}

		internal virtual ToolStripButton btnNew
		{
			get
			{
				return this._btnNew;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = new EventHandler(this.btnNew_Click);
				if (this._btnNew != null)
				{
					this._btnNew.Click -= eventHandler;
				}
				this._btnNew = value;
				if (this._btnNew != null)
				{
					this._btnNew.Click += eventHandler;
				}
			}
		}

		internal virtual ToolStripSeparator ToolStripSeparator4
		{
			get
			{
				return this._ToolStripSeparator4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ToolStripSeparator4 = value;
			}
		}

		internal virtual ToolTip tip
		{
			get
			{
				return this._tip;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._tip = value;
			}
		}

		internal virtual ToolStripSeparator ToolStripSeparator6
		{
			get
			{
				return this._ToolStripSeparator6;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ToolStripSeparator6 = value;
			}
		}

		internal virtual ToolStripStatusLabel ToolStripStatusLabel4
		{
			get
			{
				return this._ToolStripStatusLabel4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ToolStripStatusLabel4 = value;
			}
		}

		internal virtual ToolStripStatusLabel txtSelLength
		{
			get
			{
				return this._txtSelLength;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._txtSelLength = value;
			}
		}

		/// <summary>
		/// With KeyPreview on, these shortcuts reach the form before the focused control. Ctrl+G
		/// moves focus to the address box, Ctrl+N clicks New, and F1 without Ctrl opens the About
		/// dialog. Other keys are left unhandled.
		/// </summary>
		private void frmMain_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control)
			{
				if (e.KeyCode != Keys.G)
				{
					if (e.KeyCode == Keys.N)
					{
						this.btnNew.PerformClick();
						e.Handled = true;
					}
				}
				else
				{
					this.txtAddress.Focus();
					e.Handled = true;
				}
			}
			else
			{
				if (e.KeyCode == Keys.F1)
				{
					HexTool.My.MyProject.Forms.frmAbout.ShowDialog();
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Builds the byte provider. When started with four arguments, it loads the HEX file named
		/// after -h, using the ROM size read for the chip named after -m.
		/// </summary>
		private void frmMain_Load(object sender, EventArgs e)
		{
			// Called before appName is read for the window title.
			Module1.GetAppName();
			this.Icon = HexTool.My.Resources.Resources.HexToolIcon;
			this.Text = Module1.appName;
			// The working directory at startup, used below to build the definition file path.
			Module1.compilerPath = System.Environment.CurrentDirectory;
			string hexPath = "";
			string chip = "";
			string[] commandLineArgs = System.Environment.GetCommandLineArgs();
			// The provider exists from here on, even though hBox has none until an image is loaded
			// or created.
			this.byteProvider = new DynamicByteProvider(this.hexBytes);
			this.hBox.InsertActive = false;
			checked
			{
				// Accepted shapes are no arguments at all, or the executable followed by two
				// flag/value pairs such as -h file.hex -m NAME.
				if (commandLineArgs.Length != 1 && commandLineArgs.Length != 5)
				{
					Interaction.MsgBox("Invalid arguments! Check tool parameters if you are starting this application from zalbeZa IDE", MsgBoxStyle.Critical, "Error");
					base.Close();
				}
				// The loop stops at Length - 2, so commandLineArgs[i + 1] is always in range. A
				// flag in the last slot is ignored, a repeated flag keeps its last value, and
				// flags match case-insensitively.
				for (int i = 1; i <= commandLineArgs.Length - 2; i++)
				{
					if (commandLineArgs[i].ToLower() == "-h")
					{
						hexPath = commandLineArgs[i + 1];
					}
					else if (commandLineArgs[i].ToLower() == "-m")
					{
						chip = commandLineArgs[i + 1];
					}
				}
				if (commandLineArgs.Length == 5)
				{
					if (!File.Exists(hexPath))
					{
						Interaction.MsgBox("HEX file does not exist on the following path:\r\n" + hexPath + "\r\nTry to rebuild the project", MsgBoxStyle.Critical, "Error");
					}
					else
					{
						// Example: chip PIC1234 becomes P1234, so the path ends in
						// \Defs\P1234.mlk.
						if (chip.Contains("PIC"))
						{
							chip = chip.Replace("PIC", "P");
						}
						string mlkPath = Module1.compilerPath + "\\Defs\\" + chip + ".mlk";
						uint romSize = (uint)Module1.ReadROMSize(mlkPath);
						// Zero from ReadROMSize means no size was found. The size dialog is then
						// shown with rb00 disabled, and its FileSize is used instead.
						if (romSize == 0)
						{
							Interaction.MsgBox("Could not read ROM size from MLK file!\r\nPlease enter this value in the next dialog", MsgBoxStyle.Critical, "Error");
							this.FileType = HexToolFileType.HEX;
							HexTool.My.MyProject.Forms.frmROMSize.rb00.Enabled = false;
							HexTool.My.MyProject.Forms.frmROMSize.ShowDialog();
							romSize = HexTool.My.MyProject.Forms.frmROMSize.FileSize;
							HexTool.My.MyProject.Forms.frmROMSize.Dispose();
						}
						this.FileType = HexToolFileType.HEX;
						// The hex box is detached while LoadHex rewrites the shared list and
						// attached again afterward.
						this.hBox.ByteProvider = null;
						// Command-line loads always fill unused addresses with 0xFF, unlike the
						// Open path, which takes the fill byte from the size dialog.
						this.LoadHex(hexPath, ref this.hexBytes, romSize, 255);
						this.hBox.ByteProvider = this.byteProvider;
						// HEX images open read-only.
						this.btnEditMode.Checked = false;
						this.txtAddress.Enabled = true;
						this.FilePath = hexPath;
						try
						{
							// Keeps the text after the last backslash. When there is no backslash,
							// LastIndexOf returns -1 and the whole path is kept.
							this.FileName = this.FilePath.Substring(this.FilePath.LastIndexOf("\\") + 1);
						}
						catch (Exception ex)
						{
							this.FileName = "";
						}
					}
				}
			}
		}

		private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			HexTool.My.MyProject.Forms.frmAbout.ShowDialog();
		}

		/// <summary>
		/// Example: 1536 bytes gives 1.5, which Convert.ToUInt32 rounds to the even value 2, so the
		/// label reads 2 KB (1,536 bytes). An empty image gives 0 KB (0 bytes).
		/// </summary>
		private void hBox_ByteProviderChanged(object sender, EventArgs e)
		{
			uint size = (uint)this.byteProvider.Length;
			this.lblSize.Text = Conversions.ToString(Convert.ToUInt32(size / 1024.0)) + " KB " + Strings.Format(size, "(#,###,###,##0 bytes)");
		}

		/// <summary>
		/// A caret at or past the end shows value 0. Example: in a 16-byte image, position 16 fails
		/// the check against Length - 1 = 15; in an empty image the bound is -1, so even position 0
		/// shows 0. Byte 10 is shown as 10, 0x0A and 0b00001010.
		/// </summary>
		private void hBox_SelectionStartChanged(object sender, EventArgs e)
		{
			this.CurrentPosition = (uint)this.hBox.SelectionStart;
			checked
			{
				byte value;
				if (this.CurrentPosition <= this.hBox.ByteProvider.Length - 1L)
				{
					value = this.hBox.ByteProvider.ReadByte(this.CurrentPosition);
				}
				else
				{
					value = 0;
				}
				this.lblCurrentLine.Text = Conversions.ToString(this.hBox.CurrentLine);
				this.lblCurrentColumn.Text = Conversions.ToString(this.hBox.CurrentPositionInLine);
				this.lblAddressDec.Text = Conversions.ToString(this.CurrentPosition);
				this.lblAddressHex.Text = Module1.Dec2Hex(this.CurrentPosition);
				this.lblByteDec.Text = Conversions.ToString(value);
				this.lblByteHex.Text = "0x" + Convert.ToString(value, 16).PadLeft(2, '0').ToUpper();
				this.lblByteBin.Text = "0b" + Convert.ToString(value, 2).PadLeft(8, '0');
			}
		}

		/// <summary>
		/// Edit mode and ReadOnly are kept opposite.
		/// </summary>
		private void btnEditMode_CheckedChanged(object sender, EventArgs e)
		{
			this.hBox.ReadOnly = !this.btnEditMode.Checked;
		}

		/// <summary>
		/// Offers to save pending edits, then asks for a .hex or .bin file and replaces hexBytes
		/// with its contents.
		/// </summary>
		private void btnOpen_Click(object sender, EventArgs e)
		{
			string extension = "";
			OpenFileDialog openFileDialog = new OpenFileDialog();
			uint size = 0u;
			checked
			{
				// ApplyChanges runs after either answer, before the list is refilled.
				if (this.hBox.ByteProvider != null && this.hBox.ByteProvider.HasChanges())
				{
					DialogResult dialogResult = (DialogResult)Interaction.MsgBox("Do you want to save the changes?", MsgBoxStyle.YesNo | MsgBoxStyle.Question, "Confirmation");
					if (dialogResult == DialogResult.Yes)
					{
						this.btnSave.PerformClick();
					}
					this.hBox.ByteProvider.ApplyChanges();
				}
				openFileDialog.Filter = "All supported (*.bin; *.hex)|*.bin;*.hex|HEX files (*.hex)|*.hex|BIN image files (*.bin)|*.bin";
				openFileDialog.Title = "Open";
				openFileDialog.ShowDialog();
				// A cancelled dialog keeps the loaded image with its file type and path.
				if (openFileDialog.FileName.Length == 0)
				{
					return;
				}
				else
				{
					this.FilePath = openFileDialog.FileName;
					// Names of four characters or fewer load nothing, since the extension is taken
					// as the last four characters.
					if (openFileDialog.FileName.Length > 4)
					{
						if (File.Exists(this.FilePath))
						{
							// The check is case-insensitive: FILE.HEX gives .hex.
							extension = this.FilePath.Substring(this.FilePath.Length - 4, 4).ToLower();
							if (extension == ".hex")
							{
								this.FileType = HexToolFileType.HEX;
								// The size dialog gives the image length and the fill byte for
								// addresses the file does not cover.
								HexTool.My.MyProject.Forms.frmROMSize.ShowDialog();
								size = HexTool.My.MyProject.Forms.frmROMSize.FileSize;
								byte fillWith = HexTool.My.MyProject.Forms.frmROMSize.FillWith;
								HexTool.My.MyProject.Forms.frmROMSize.Dispose();
								this.hBox.ByteProvider = null;
								this.LoadHex(this.FilePath, ref this.hexBytes, size, fillWith);
								this.hBox.ByteProvider = this.byteProvider;
								this.btnEditMode.Checked = false;
								this.txtAddress.Enabled = true;
							}
							else if (extension == ".bin")
							{
								this.FileType = HexToolFileType.BIN;
								this.hBox.ByteProvider = null;
								this.LoadBin(this.FilePath, ref this.hexBytes);
								this.hBox.ByteProvider = this.byteProvider;
								// Binary images open editable.
								this.btnEditMode.Checked = true;
								this.txtAddress.Enabled = true;
							}
							else
							{
								// Other extensions load nothing and leave the current bytes in
								// place, and Save then does nothing.
								this.FileType = HexToolFileType.None;
							}
						}
						else
						{
							Interaction.MsgBox("Selected file does not exist!", MsgBoxStyle.Critical, "Error");
							this.FilePath = "";
							return;
						}
					}
				}
				try
				{
					this.FileName = this.FilePath.Substring(this.FilePath.LastIndexOf("\\") + 1);
				}
				catch (Exception ex)
				{
					this.FileName = "";
				}
			}
		}

		/// <summary>
		/// Replaces the image with a new one of the size and fill byte chosen in the size dialog.
		/// The result is an editable BIN image with no path, so the first Save goes through Save
		/// As.
		/// </summary>
		private void btnNew_Click(object sender, EventArgs e)
		{
			checked
			{
				uint size = 0u;
				byte fillWith = 255;
				if (this.hBox.ByteProvider != null && this.hBox.ByteProvider.HasChanges())
				{
					DialogResult dialogResult = (DialogResult)Interaction.MsgBox("Do you want to save the changes?", MsgBoxStyle.YesNo | MsgBoxStyle.Question, "Confirmation");
					if (dialogResult == DialogResult.Yes)
					{
						this.btnSave.PerformClick();
					}
					this.hBox.ByteProvider.ApplyChanges();
				}
				// Same dialog as for HEX files; FileSize and FillWith are read before the dialog
				// is disposed.
				HexTool.My.MyProject.Forms.frmROMSize.ShowDialog();
				size = HexTool.My.MyProject.Forms.frmROMSize.FileSize;
				fillWith = HexTool.My.MyProject.Forms.frmROMSize.FillWith;
				HexTool.My.MyProject.Forms.frmROMSize.Dispose();
				// A size of 0 leaves hexBytes as it was, but the mode, file type and path below
				// are still reset.
				if (size > 0)
				{
					this.hBox.ByteProvider = null;
					this.hexBytes.Clear();
					// Example: size 4 with fill 0xFF gives FF FF FF FF. size - 1L is a long and
					// the cast is checked, so a size above int.MaxValue + 1 throws.
					for (int i = 0; i <= (int)(size - 1L); i++)
					{
						this.hexBytes.Add(fillWith);
					}
					this.hBox.ByteProvider = this.byteProvider;
				}
				this.btnEditMode.Checked = true;
				this.txtAddress.Enabled = true;
				this.FileType = HexToolFileType.BIN;
				this.FilePath = "";
			}
		}

		/// <summary>
		/// Moves the caret to the address typed in txtAddress and records success in fAddressError.
		/// Nothing happens while no provider is attached.
		/// </summary>
		private void btnGoto_Click(object sender, EventArgs e)
		{
			checked
			{
				if (this.hBox.ByteProvider != null)
				{
					long num = Module1.Text2Number(this.txtAddress.Text);
					// -1 from Text2Number marks text it could not parse.
					if (num == -1)
					{
						Interaction.MsgBox("You must enter a valid decimal or hexadecimal number!", MsgBoxStyle.Critical, "Error");
						this.fAddressError = true;
					}
					else if (num > this.hBox.ByteProvider.Length - 1)
					{
						// Example: in a 256-byte image, 256 is past the last address, 255, and is
						// rejected.
						Interaction.MsgBox("Address out of range!", MsgBoxStyle.Critical, "Error");
						this.fAddressError = true;
					}
					else
					{
						// A length of 0 places the caret without selecting any bytes.
						this.hBox.Select(num, 0L);
						this.fAddressError = false;
					}
				}
			}
		}

		private void txtAddress_GotFocus(object sender, EventArgs e)
		{
			this.txtAddress.SelectAll();
		}

		/// <summary>
		/// SuppressKeyPress stops the Enter from reaching KeyPress and the text box after Goto has
		/// run. Focus leaves only on success, so a bad address can be corrected in place.
		/// </summary>
		private void txtAddress_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.btnGoto.PerformClick();
				if (!this.fAddressError)
				{
					this.hBox.Focus();
				}
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// Example: typing 0xff yields 0xFF, because only x is kept lowercase.
		/// </summary>
		private void txtAddress_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == 'x' | e.KeyChar == 'X')
			{
				e.KeyChar = 'x';
			}
			else
			{
				e.KeyChar = char.ToUpper(e.KeyChar);
			}
		}

		/// <summary>
		/// Clears lst and appends each byte of the file until ReadByte returns -1, then sets the
		/// title to the app name and file name. Errors are shown in a message box, not thrown, so
		/// the caller attaches the provider again either way.
		/// </summary>
		private void LoadBin(string path, ref List<byte> lst)
		{
			FileStream fileStream = null;
			string fileName;
			try
			{
				fileName = path.Substring(path.LastIndexOf("\\") + 1);
			}
			catch (Exception ex)
			{
				fileName = "";
			}
			try
			{
				fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
				// The list is cleared only after the file opens, so a path that cannot be opened
				// leaves the old bytes. A failure while reading leaves the bytes read so far.
				lst.Clear();
				checked
				{
					int value;
					for (; ; )
					{
						value = fileStream.ReadByte();
						if (value == -1)
						{
							break;
						}
						lst.Add((byte)value);
					}
					fileStream.Close();
					if (fileName.Length > 0)
					{
						this.Text = Module1.appName + " - " + fileName;
					}
				}
			}
			catch (Exception ex)
			{
				if (fileStream != null)
				{
					fileStream.Close();
				}
				Interaction.MsgBox("Error: " + ex.Message, MsgBoxStyle.Critical, "Error");
			}
		}

		/// <summary>
		/// Parses Intel HEX records into lst, which is first filled with size copies of fillByte so
		/// that addresses the file never writes keep that value. Blank lines are skipped. A bad
		/// start code or bad checksum stops parsing, an out-of-range data record is skipped while
		/// parsing continues, and an end-of-file record ends the loop. Errors are reported in a
		/// message box, not thrown.
		/// </summary>
		private void LoadHex(string path, ref List<byte> lst, uint size, byte fillByte)
		{
			StreamReader streamReader = null;
			HexParseResult hexParseResult = HexParseResult.Unknown;
			uint lineNumber = 0u;
			uint baseAddress = 0u;
			uint endAddress = 0u;
			uint errorLine = 0u;
			byte[] record = null;
			bool endOfFile = false;
			// This mask is applied to every base address set by record types 2 and 4.
			uint addressMask = Module1.GetAddressMask(size);
			lst.Clear();
			checked
			{
				// size - 1L is a long, so size 0 runs no iterations and leaves lst empty; any data
				// record carrying bytes is then out of range.
				for (long i = 0L; i <= size - 1L; i += 1L)
				{
					lst.Add(fillByte);
				}
				string fileName;
				try
				{
					fileName = path.Substring(path.LastIndexOf("\\") + 1);
				}
				catch (Exception ex)
				{
					fileName = "";
				}
				try
				{
					// Passing true lets the reader detect the encoding from a byte order mark.
					streamReader = new StreamReader(path, true);
					while (!endOfFile && !streamReader.EndOfStream)
					{
						// Whitespace around a record is trimmed before the leading colon is
						// checked.
						string line = streamReader.ReadLine().Trim();
						lineNumber += 1;
						byte checksum = 0;
						if (line.Length != 0)
						{
							if (line[0] != ':')
							{
								hexParseResult = HexParseResult.BadStartCode;
								errorLine = lineNumber;
								break;
							}
							// Fixed fields: the count starts at character 1, the 16-bit offset at
							// 3 and the type at 7, and the checksum is the last two characters. A
							// line too short for these throws and is reported by the catch with
							// its line number.
							byte byteCount = Convert.ToByte(line.Substring(1, 2), 16);
							uint offset = Convert.ToUInt16(line.Substring(3, 4), 16);
							byte recordType = Convert.ToByte(line.Substring(7, 2), 16);
							checksum = Convert.ToByte(line.Substring(line.Length - 2, 2), 16);
							// record holds count + 4 bytes: count, offset high, offset low, type,
							// then the data bytes. The checksum is computed over exactly these
							// bytes. Example: ":0300300002337A1E" gives 7 bytes summing to 0xE2,
							// and 0xE2 matches checksum 0x1E.
							Array.Resize(ref record, byteCount + 4);
							// Byte i comes from characters 1 + 2i; the trailing checksum
							// characters are outside the record.
							for (long i = 0L; i <= record.Length - 1; i += 1L)
							{
								record[(int)i] = Convert.ToByte(line.Substring((int)(1L + 2L * i), 2), 16);
							}
							// Checksum returns the two's complement of the byte sum, so the stored
							// checksum of a well-formed line equals it.
							if (checksum != this.Checksum(record))
							{
								hexParseResult = HexParseResult.BadChecksum;
								errorLine = lineNumber;
								break;
							}
							// Record types follow Intel HEX: 0 is data, 1 is end of file, 2 is
							// extended segment address, 3 is start segment address (ignored), and
							// 4 is extended linear address. Other types are ignored.
							switch (recordType)
							{
							case 0:
								// endAddress is one past the last byte the record writes. Example:
								// base 0, offset 0xFFFE, 4 bytes gives 0x10002, which is too large
								// for a 0x10000-byte image, so the record is not written.
								endAddress = baseAddress + offset + (uint)byteCount;
								// An out-of-range record writes none of its bytes. The break below
								// leaves only the switch, so later lines are still parsed. Checked
								// arithmetic makes an overflowing sum throw into the catch instead
								// of wrapping.
								if (lst.Count < endAddress)
								{
									hexParseResult = HexParseResult.AddressOutOfRange;
									errorLine = lineNumber;
								}
								else
								{
									for (long i = 4L; i <= 4 + byteCount - 1; i += 1L)
									{
										// Data lands at base + offset + i. record[4] is the first
										// data byte.
										lst[(int)(baseAddress + offset + i - 4L)] = record[(int)i];
									}
									continue;
								}
								break;
							case 1:
								// Lines after the end-of-file record are never read.
								endOfFile = true;
								break;
							case 2:
								// The segment base is the 16-bit value times 16. Example: data 12
								// 00 gives 0x1200 << 4 = 0x12000 before masking. A record with
								// fewer than two data bytes throws here into the catch.
								baseAddress = (Convert.ToUInt32(record[4]) << 8 | Convert.ToUInt32(record[5])) << 4 & addressMask;
								continue;
							case 3:
								continue;
							case 4:
								// The linear base is the 16-bit value shifted into the upper half.
								// Example: data 00 01 gives 0x10000 before masking.
								baseAddress = (Convert.ToUInt32(record[4]) << 8 | Convert.ToUInt32(record[5])) << 16 & addressMask;
								continue;
							default:
								continue;
							}
						}
					}
					streamReader.Close();
					// Any result other than Unknown is a fault. The title is then left unchanged,
					// and lst keeps the bytes written before the fault.
					if (hexParseResult != HexParseResult.Unknown)
					{
						Interaction.MsgBox("Error parsing HEX file! Line: " + errorLine.ToString() + "\r\nDescription: " + hexParseResult.ToString(), MsgBoxStyle.Critical, "Error");
					}
					else
					{
						hexParseResult = HexParseResult.NoError;
						if (fileName.Length > 0)
						{
							this.Text = Module1.appName + " - " + fileName;
						}
					}
				}
				catch (Exception ex)
				{
					// Format, range, overflow and I/O exceptions land here, reported with the
					// number of the line being parsed. lst keeps whatever was written before the
					// exception.
					Interaction.MsgBox("Error parsing HEX file! Line: " + lineNumber.ToString() + "\r\nDescription: " + ex.Message, MsgBoxStyle.Critical, "Error");
					if (streamReader != null)
					{
						streamReader.Close();
					}
					streamReader = null;
				}
			}
		}

		/// <summary>
		/// Applies pending HexBox edits, then writes every byte of lst to path, replacing any
		/// existing file, and confirms with a message box. Errors are shown in a message box, not
		/// thrown.
		/// </summary>
		private void SaveBin(string path, ref List<byte> lst)
		{
			FileStream fileStream = null;
			try
			{
				this.hBox.ByteProvider.ApplyChanges();
				fileStream = new FileStream(path, FileMode.Create, FileAccess.Write);
				foreach (byte value in lst)
				{
					fileStream.WriteByte(value);
				}
				fileStream.Close();
				Interaction.MsgBox("File saved successfully!", MsgBoxStyle.Information, "File Saved");
			}
			catch (Exception ex)
			{
				if (fileStream != null)
				{
					fileStream.Close();
				}
				fileStream = null;
				Interaction.MsgBox("Error: " + ex.Message, MsgBoxStyle.Critical, "Error");
			}
		}

		/// <summary>
		/// Returns the Intel HEX checksum of b: the low byte of the sum, negated in two's
		/// complement. Example: 0x10 and 0xF5 sum to 0x105, which is kept as 0x05, and ~0x05 + 1 =
		/// 0xFB. An empty array gives 0.
		/// </summary>
		private byte Checksum(byte[] b)
		{
			byte result = 0;
			ushort sum = 0;
			checked
			{
				for (int i = 0; i <= b.Length - 1; i++)
				{
					// Keeps sum in the range 0 to 0xFF after each byte.
					sum = (ushort)unchecked(sum + b[i] & 0xFF);
				}
				result = (byte)sum;
				// The mask makes a sum of 0 give 0 rather than 0x100.
				sum = (ushort)((unchecked((byte)~result) + 1) & 0xFF);
				result = (byte)sum;
				return result;
			}
		}

		/// <summary>
		/// Saves the image as a raw binary under a chosen name. Nothing happens when no provider is
		/// attached or the image is empty.
		/// </summary>
		private void SaveAsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (this.hBox.ByteProvider != null && this.hBox.ByteProvider.Length != 0L)
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.Filter = "BIN image files (*.bin)|*.bin";
				saveFileDialog.Title = "Save As";
				saveFileDialog.ShowDialog();
				if (saveFileDialog.FileName.Length == 0)
				{
					// An empty name means the dialog was cancelled. The file type and path stay.
				}
				else
				{
					this.SaveBin(saveFileDialog.FileName, ref this.hexBytes);
				}
			}
		}

		/// <summary>
		/// Keeps the Sel label equal to the number of selected bytes.
		/// </summary>
		private void hBox_SelectionLengthChanged(object sender, EventArgs e)
		{
			this.txtSelLength.Text = Conversions.ToString(this.hBox.SelectionLength);
		}

		/// <summary>
		/// HEX images always go through Save As, which writes raw bytes, so a HEX source file is
		/// not overwritten. BIN images overwrite FilePath when that file exists and otherwise go to
		/// Save As. None does nothing.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			switch (this.FileType)
			{
			case HexToolFileType.HEX:
				this.SaveAsToolStripMenuItem.PerformClick();
				break;
			case HexToolFileType.BIN:
				if (File.Exists(this.FilePath))
				{
					this.SaveBin(this.FilePath, ref this.hexBytes);
				}
				else
				{
					this.SaveAsToolStripMenuItem.PerformClick();
				}
				break;
			}
		}

		/// <summary>
		/// Menu items click the toolbar buttons, so both share one code path.
		/// </summary>
		private void NewToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.btnNew.PerformClick();
		}

		private void OpenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.btnOpen.PerformClick();
		}

		private void SaveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.btnSave.PerformClick();
		}

		private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			base.Close();
		}
	}
}
