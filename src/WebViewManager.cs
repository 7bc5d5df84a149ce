using UnityEngine;

public class WebViewManager : MonoBehaviour
{
	/// <summary>
	/// Points to the most recently woken instance.
	/// </summary>
	public static WebViewManager Instance = null;

	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () {
	}
}
