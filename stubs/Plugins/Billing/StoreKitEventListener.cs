// Stands in for the StoreKit (iOS in-app purchase) plugin's listener as the project modified it:
// the static IAPEvent and its IAP_EVENT values. No purchase service is rebuilt.
using UnityEngine;

public enum IAP_EVENT
{
	NONE,
	ACK_IAP_GAME_OUT_FAILED,
	ACK_IAP_RECEIPT_RESULT_FAILED,
	ACK_IAP_DB_WRITE_FAILED_TRANPENDING,
}

public class StoreKitEventListener : MonoBehaviour
{
	public static IAP_EVENT IAPEvent = IAP_EVENT.NONE;
}
