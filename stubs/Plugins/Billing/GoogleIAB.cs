// Stands in for the Google Play in-app billing plugin (GoogleIAB, GooglePurchase and the project's
// modified GoogleIABEventListener with IAB_EVENT). No payment service is rebuilt: the store starts
// and lists nothing owned, and every purchase ends unpaid (SERVER_ERROR with a message). A purchase
// succeeds only when a test calls GoogleIABEventListener.purchaseSucceeded itself.
using System.Collections.Generic;
using UnityEngine;

public enum IAB_EVENT
{
	NONE,
	INIT_SUCCESS,
	INIT_FAILED,
	QUERY_INVENTORY_SUCCESS,
	QUERY_INVENTORY_FAILED,
	GET_INVENTORY_OK,
	PURCHASE_FOR_CONFIRM_SUCCESS,
	SERVER_ERROR,
	EVTANIA_RECEIPT_VALID_SUCCESS,
	EVTANIA_RECEIPT_VALID_FAILED,
	EVTANIA_RECEIPT_VALID_REFUND,
	EVTANIA_RECEIPT_VLID_UNKNOWN,
	ACK_IAB_INIT_FAILED,
	ACK_IAB_RECEIPT_RESULT_FAILED,
	ACK_IAB_INSERT_USERINFO_FAILED,
	ACK_IAB_DB_WRITE_FAILED_TRANPENDING,
}

public class GooglePurchase
{
	public string orderId;
	public string productId;
}

public class GoogleIABEventListener : MonoBehaviour
{
	public static IAB_EVENT IABEvent = IAB_EVENT.NONE;
	public static string IABEventMsg = string.Empty;
	public static string IABPurchaceData = string.Empty;
	public static GooglePurchase curPurchase;
	public static List<GooglePurchase> purchasesList = new List<GooglePurchase>();

	/// <summary>For tests only: reports a bought product as the store would. No run calls it.</summary>
	public static void purchaseSucceeded (GooglePurchase purchase, string purchaseData) {
		curPurchase = purchase;
		IABPurchaceData = purchaseData;
		IABEvent = IAB_EVENT.PURCHASE_FOR_CONFIRM_SUCCESS;
	}
}

public static class GoogleIAB
{
	public static void init (string publicKey) {
		GoogleIABEventListener.IABEvent = IAB_EVENT.INIT_SUCCESS;
	}

	public static void queryInventory (string[] skus) {
		// Nothing was ever bought, so nothing is owned.
		GoogleIABEventListener.IABEvent = IAB_EVENT.QUERY_INVENTORY_SUCCESS;
	}

	public static void purchaseProduct (string sku) {
		GoogleIABEventListener.IABEventMsg = "Purchase failed: payment is not available (" + sku + ")";
		GoogleIABEventListener.IABEvent = IAB_EVENT.SERVER_ERROR;
	}

	public static void consumeProduct (string sku) {
		GooglePurchase p = GoogleIABEventListener.curPurchase;
		if (p != null && p.productId == sku) {
			GoogleIABEventListener.IABEvent = IAB_EVENT.PURCHASE_FOR_CONFIRM_SUCCESS;
		} else {
			GoogleIABEventListener.IABEventMsg = "Consume failed: " + sku + " is not owned";
			GoogleIABEventListener.IABEvent = IAB_EVENT.SERVER_ERROR;
		}
	}
}
