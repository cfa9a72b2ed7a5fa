using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HexTool.Tests
{
	// One test for each job, through the main window as a user drives it.
	public class JobTests
	{
		private const string DataRecord = ":0300300002337A1E";
		private const string EndRecord = ":00000001FF";

		private static List<string> New(frmMain form, string size, bool fillFF)
		{
			return Ui.Answer(() => form.btnNew.PerformClick(), Ui.RomSize(size, fillFF));
		}

		[Fact]
		public void Start_ShowsTheTitleMenusAndEmptySize()
		{
			Ui.Run(form =>
			{
				Assert.Matches(@"^HexTool v\d+\.\d+$", form.Text);
				Assert.Equal(new[] { "File", "Help" }, form.MenuStrip1.Items.Cast<ToolStripItem>().Select(i => i.Text));
				Assert.Equal("0 KB (0 bytes)", form.lblSize.Text);
			});
		}

		[Fact]
		public void New_FillsTheChosenSizeWithTheChosenByte()
		{
			Ui.Run(form =>
			{
				List<string> seen = Ui.Answer(() => form.NewToolStripMenuItem.PerformClick(), Ui.RomSize("1k", false));
				Assert.Equal(new[] { "Enter ROM Size" }, seen);
				Assert.Equal(1024, form.hBox.ByteProvider.Length);
				Assert.Equal(0, form.hBox.ByteProvider.ReadByte(1023));
				Assert.False(form.hBox.ReadOnly);
				Assert.Equal("1 KB (1,024 bytes)", form.lblSize.Text);
				Ui.Answer(() => Ui.Key(form, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.N)), Ui.RomSize("128", true));
				Assert.Equal(128, form.hBox.ByteProvider.Length);
				Assert.Equal(0xFF, form.hBox.ByteProvider.ReadByte(0));
			});
		}

		[Fact]
		public void New_AsksToSaveEdits_AndAnEmptyOrZeroSizeKeepsTheBytes()
		{
			Ui.Run(form =>
			{
				New(form, "1K", true);
				Ui.Type(form.hBox, "00");
				List<string> seen = Ui.Answer(() => form.btnNew.PerformClick(), Ui.No, Ui.RomSize("", false));
				Assert.Equal(new[] { "Do you want to save the changes?", "Enter ROM Size" }, seen);
				Assert.Equal(1024, form.hBox.ByteProvider.Length);
				Assert.Equal(0, form.hBox.ByteProvider.ReadByte(0));

				seen = Ui.Answer(() => form.btnNew.PerformClick(), box => { Ui.RomSize("4096M", false)(box); Ui.Close(box); });
				Assert.Equal(new[] { "Enter ROM Size", "You must enter a number greater than zero!" }, seen);
				Assert.Equal(1024, form.hBox.ByteProvider.Length);
			});
		}

		[Fact]
		public void OpenBin_LoadsTheFilesExactBytesWithEditingOn()
		{
			string path = Ui.TempFile("open.bin");
			File.WriteAllBytes(path, new byte[] { 1, 2, 3, 0xFE, 5 });
			Ui.Run(form =>
			{
				List<string> seen = Ui.Answer(() => form.OpenToolStripMenuItem.PerformClick(), Ui.PickFile(path));
				Assert.Equal(new[] { "Open" }, seen);
				Assert.Equal(new byte[] { 1, 2, 3, 0xFE, 5 }, Enumerable.Range(0, 5).Select(i => form.hBox.ByteProvider.ReadByte(i)));
				Assert.Equal(5, form.hBox.ByteProvider.Length);
				Assert.True(form.btnEditMode.Checked);
				Assert.StartsWith(Module1.appName + " - ", form.Text);
				Assert.EndsWith("open.bin", form.Text);
			});
		}

		[Fact]
		public void OpenHex_PlacesTheRecordsInAnImageOfTheChosenSize()
		{
			string path = Ui.TempFile("open.hex");
			File.WriteAllLines(path, new[] { DataRecord, EndRecord });
			Ui.Run(form =>
			{
				List<string> seen = Ui.Answer(() => form.btnOpen.PerformClick(), Ui.PickFile(path), Ui.RomSize("256", false));
				Assert.Equal(new[] { "Open", "Enter ROM Size" }, seen);
				Assert.Equal(256, form.hBox.ByteProvider.Length);
				Assert.Equal(new byte[] { 0, 2, 0x33, 0x7A, 0 }, Enumerable.Range(0x2F, 5).Select(i => form.hBox.ByteProvider.ReadByte(i)));
				Assert.False(form.btnEditMode.Checked);
				Assert.True(form.hBox.ReadOnly);
			});
		}

		[Fact]
		public void Save_RewritesAnOpenBin_AndSendsANewImageToSaveAs()
		{
			string path = Ui.TempFile("save.bin");
			File.WriteAllBytes(path, new byte[] { 1, 2, 3 });
			Ui.Run(form =>
			{
				Ui.Answer(() => form.btnOpen.PerformClick(), Ui.PickFile(path));
				// Cancelled Open and Save As dialogs keep the file that Save rewrites.
				List<string> seen = Ui.Answer(() => { form.btnOpen.PerformClick(); form.SaveAsToolStripMenuItem.PerformClick(); });
				Ui.Type(form.hBox, "AB");
				seen.AddRange(Ui.Answer(() => form.SaveToolStripMenuItem.PerformClick()));
				Assert.Equal(new[] { "Open", "Save As", "File saved successfully!" }, seen);
				Assert.Equal(new byte[] { 0xAB, 2, 3 }, File.ReadAllBytes(path));
				Assert.False(form.hBox.ByteProvider.HasChanges());

				New(form, "128", true);
				seen = Ui.Answer(() => form.btnSave.PerformClick());
				Assert.Equal(new[] { "Save As" }, seen);
				Assert.Equal(new byte[] { 0xAB, 2, 3 }, File.ReadAllBytes(path));
			});
		}

		[Fact]
		public void SaveAs_WritesTheBinaryImage()
		{
			string path = Ui.TempFile("saveas.bin");
			File.Delete(path);
			Ui.Run(form =>
			{
				New(form, "256", true);
				List<string> seen = Ui.Answer(() => form.SaveAsToolStripMenuItem.PerformClick(), Ui.PickFile(path));
				Assert.Equal(new[] { "Save As", "File saved successfully!" }, seen);
				Assert.Equal(Enumerable.Repeat((byte)0xFF, 256), File.ReadAllBytes(path));
			});
		}

		[Fact]
		public void EditMode_TypedDigitsOverwriteOnlyWhileOn()
		{
			Ui.Run(form =>
			{
				New(form, "128", true);
				form.btnEditMode.PerformClick();
				Assert.True(form.hBox.ReadOnly);
				Ui.Type(form.hBox, "12");
				Assert.Equal(0xFF, form.hBox.ByteProvider.ReadByte(0));

				form.btnEditMode.PerformClick();
				Ui.Type(form.hBox, "1234");
				Assert.Equal(new byte[] { 0x12, 0x34, 0xFF }, Enumerable.Range(0, 3).Select(i => form.hBox.ByteProvider.ReadByte(i)));
				Assert.Equal(128, form.hBox.ByteProvider.Length);
			});
		}

		[Fact]
		public void Goto_MovesTheCaretOrShowsWhyNot()
		{
			Ui.Run(form =>
			{
				New(form, "1K", true);
				Ui.Key(form, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.G));
				Assert.True(form.txtAddress.Focused);
				form.txtAddress.Text = "0x10";
				Ui.Key(form.txtAddress.TextBox, "OnKeyDown", new KeyEventArgs(Keys.Return));
				Assert.Equal(16, form.hBox.SelectionStart);
				Assert.Equal("0x10", form.lblAddressHex.Text);
				Assert.True(form.hBox.Focused);

				form.txtAddress.Text = "1023";
				form.btnGoto.PerformClick();
				Assert.Equal(1023, form.hBox.SelectionStart);

				form.txtAddress.Text = "zz";
				List<string> seen = Ui.Answer(() => form.btnGoto.PerformClick());
				form.txtAddress.Text = "1024";
				seen.AddRange(Ui.Answer(() => form.btnGoto.PerformClick()));
				Assert.Equal(new[] { "You must enter a valid decimal or hexadecimal number!", "Address out of range!" }, seen);
				Assert.Equal(1023, form.hBox.SelectionStart);
			});
		}

		[Fact]
		public void StatusBar_ShowsTheCaretSelectionAndByte()
		{
			string path = Ui.TempFile("status.hex");
			File.WriteAllLines(path, new[] { DataRecord, EndRecord });
			Ui.Run(form =>
			{
				Ui.Answer(() => form.btnOpen.PerformClick(), Ui.PickFile(path), Ui.RomSize("64", false));
				form.hBox.Select(0x31, 2);
				Assert.Equal(new[] { "4", "2", "2", "49", "0x31", "51", "0x33", "0b00110011" },
					new[] { form.lblCurrentLine, form.lblCurrentColumn, form.txtSelLength, form.lblAddressDec, form.lblAddressHex, form.lblByteDec, form.lblByteHex, form.lblByteBin }.Select(l => l.Text));

				// The caret may stand one past the last byte, which has no value.
				form.hBox.Select(64, 0);
				Assert.Equal(new[] { "64", "0", "0x00" }, new[] { form.lblAddressDec, form.lblByteDec, form.lblByteHex }.Select(l => l.Text));
			});
		}

		[Fact]
		public void About_OpensFromTheMenuAndF1_AndClosesWithOK()
		{
			Ui.Run(form =>
			{
				string name = null;
				List<string> seen = Ui.Answer(() => form.AboutToolStripMenuItem.PerformClick(), box =>
				{
					name = ((frmAbout)box).lblAppName.Text;
					((frmAbout)box).btnOK.PerformClick();
				});
				seen.AddRange(Ui.Answer(() => Ui.Key(form, "OnKeyDown", new KeyEventArgs(Keys.F1)), box => ((frmAbout)box).btnOK.PerformClick()));
				Assert.Equal(new[] { "About HexTool", "About HexTool" }, seen);
				Assert.Equal(Module1.appName, name);
			});
		}

		// The test process's command line can't be set: this reads the size from the chip's MLK
		// file and loads the HEX file with it, as the start with -h and -m does.
		[Fact]
		public void IdeStart_LoadsTheHexFileWithTheChipsRomSize()
		{
			string hex = Ui.TempFile("ide.hex");
			File.WriteAllLines(hex, new[] { DataRecord, EndRecord });
			Directory.CreateDirectory(Ui.TempFile("Defs"));
			File.WriteAllText(Ui.TempFile("Defs/P16F877.mlk"), "<MCU>\n  <ROM>\n    <MIN_ADDR>0x0000</MIN_ADDR>\n    <MAX_ADDR>0x007F</MAX_ADDR>\n  </ROM>\n</MCU>\n");
			Ui.Run(form =>
			{
				long size = Module1.ReadROMSize(Path.GetDirectoryName(hex) + "\\Defs\\" + "PIC16F877".Replace("PIC", "P") + ".mlk");
				List<byte> bytes = new List<byte>();
				Ui.Call(form, "LoadHex", hex, bytes, (uint)size, (byte)0xFF);
				Assert.Equal(128, bytes.Count);
				Assert.Equal(new byte[] { 0xFF, 2, 0x33, 0x7A, 0xFF }, bytes.Skip(0x2F).Take(5));
			});
		}

		[Fact]
		public void Exit_ClosesTheMainWindow()
		{
			Ui.Run(form =>
			{
				form.ExitToolStripMenuItem.PerformClick();
				Assert.True(form.IsDisposed);
			});
		}
	}
}
