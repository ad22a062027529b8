/*
 * Turns on visual styles and text rendering defaults, then blocks in the form's message loop until
 * that window closes.
 */
using System;
using System.Windows.Forms;

internal static class Program
{
	[STAThread]
	private static void Main()
	{
		ApplyVisualStyles();
		// Must run before any window is created, which is why the form is built only afterwards.
		SetTextRenderingCompatibility(defaultValue: false);
		RunApplication(new LayoutToolForm());
		ExitApplication();
	}

	internal static void ApplyVisualStyles()
	{
		Application.EnableVisualStyles();
	}

	internal static void SetTextRenderingCompatibility(bool defaultValue)
	{
		Application.SetCompatibleTextRenderingDefault(defaultValue);
	}

	internal static void RunApplication(Form form)
	{
		Application.Run(form);
	}

	internal static void ExitApplication()
	{
		Application.Exit();
	}
}
