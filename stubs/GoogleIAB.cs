// Stand-in for the store's billing plug-in: it prints the request and answers unpaid; it never buys.
// Namespace P31 (the plug-in's own) holds the answer, for GameplayManager's using.
using UnityEngine;

namespace P31
{
	public enum IABResult { Unpaid }
}

public static class GoogleIAB
{
	public static void purchaseProduct (string sku)
	{
		Debug.Log ("GoogleIAB: purchase " + sku + " -> " + P31.IABResult.Unpaid);
	}
}
