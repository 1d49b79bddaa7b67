// Native-popup stand-in for the mobile native dialog plug-in: it prints the dialog and waits; the
// host answers it as the user's tap would, which raises OnComplete.
using System;

public class MobileNativeDialog
{
	/// <summary>The dialog on screen, until it is answered.</summary>
	public static MobileNativeDialog Open { get; private set; }

	public event Action<MNDialogResult> OnComplete;

	public MobileNativeDialog(string title, string message)
	{
		Console.WriteLine("[Dialog] " + title + ": " + message + " (YES / NO)");
		Open = this;
	}

	public void Answer(MNDialogResult result)
	{
		if (Open == this) Open = null;
		OnComplete?.Invoke(result);
	}
}
