using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace HexTool.My
{
	// What VB's application framework made: the start, and the default instances of My.Forms.
	[StandardModule, HideModuleName]
	internal sealed class MyProject
	{
		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new frmMain());
		}

		// Each default instance is created when first read, and again once it has been disposed.
		internal sealed class Forms
		{
			private static frmROMSize _frmROMSize;
			private static frmAbout _frmAbout;

			public static frmROMSize frmROMSize
			{
				get
				{
					if (_frmROMSize == null || _frmROMSize.IsDisposed)
						_frmROMSize = new frmROMSize();
					return _frmROMSize;
				}
			}

			public static frmAbout frmAbout
			{
				get
				{
					if (_frmAbout == null || _frmAbout.IsDisposed)
						_frmAbout = new frmAbout();
					return _frmAbout;
				}
			}
		}
	}
}
