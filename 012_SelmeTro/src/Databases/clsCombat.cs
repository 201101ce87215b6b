/*
 * Event data holding a long, an int and a flag; the constructors set them once through private
 * setters, so handlers can only read them.
 */
using System;

internal sealed class TicksCountEventArgs : EventArgs
{
	private long lProcessId;
	private int iBoosts;
	private bool bRefreshTabsAndToggles;

	/// <summary>
	/// Chains to the three-argument constructor with the flag false, so IsActive then returns
	/// false.
	/// </summary>
	internal TicksCountEventArgs(long processId, int boosts)
		: this(processId, boosts, false)
	{
	}

	internal TicksCountEventArgs(long processId, int boosts, bool refreshTabsAndToggles)
	{
		SetProcessId(processId);
		SetBoosts(boosts);
		SetRefreshTabsAndToggles(refreshTabsAndToggles);
	}

	/// <summary>
	/// Returns the value passed as processId.
	/// </summary>
	internal long GetTicks()
	{
		return lProcessId;
	}

	private void SetProcessId(long processId)
	{
		lProcessId = processId;
	}

	internal int GetCount()
	{
		return iBoosts;
	}

	private void SetBoosts(int boosts)
	{
		iBoosts = boosts;
	}

	internal bool IsActive()
	{
		return bRefreshTabsAndToggles;
	}

	private void SetRefreshTabsAndToggles(bool refreshTabsAndToggles)
	{
		bRefreshTabsAndToggles = refreshTabsAndToggles;
	}
}
