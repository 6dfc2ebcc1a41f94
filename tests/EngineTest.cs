using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from a clean engine and a new game.</summary>
public abstract class EngineTest
{
	protected EngineTest ()
	{
		Host.Reset ();
		GameManager.Instance = new GameManager ();
		DorbeVan.defalultInit = false;
		AdmobScript.bannerView = null;
	}
}
