/*
 * Event data pairing a status text with a number; the constructor sets both once through private
 * setters, so handlers only read them.
 */
using System;

internal sealed class TextNumberEventArgs : EventArgs
{
	private string sStatusText;
	private int iFlashCounter;

	internal TextNumberEventArgs(string statusText, int flashCounter)
	{
		SetStatusText(statusText);
		SetFlashCounter(flashCounter);
	}

	internal string GetText()
	{
		return sStatusText;
	}

	private void SetStatusText(string statusText)
	{
		sStatusText = statusText;
	}

	/// <summary>
	/// Returns the value passed as flashCounter.
	/// </summary>
	internal int GetNumber()
	{
		return iFlashCounter;
	}

	private void SetFlashCounter(int flashCounter)
	{
		iFlashCounter = flashCounter;
	}
}
