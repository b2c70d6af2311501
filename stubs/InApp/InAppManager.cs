// Stand-in for the store's billing: it lists the gold packs' prices and answers every purchase
// unpaid. Only a test's own call may set AnswerPaid.
using UnityEngine;

public static class InAppManager
{
	public static string[] sPrices = { "$0.99", "$4.99", "$9.99", "$19.99", "$49.99" };
	public static bool AnswerPaid;

	public static bool Purchase( int shopIndex ) {
		Debug.Log( "Store purchase of shop item " + shopIndex + ( AnswerPaid ? ": paid" : ": not paid" ) );
		return AnswerPaid;
	}
}
