// Stands in for Reporter (the "Unity Logs Viewer" asset's component); its in-game log window is
// not drawn headless.
using UnityEngine;

public class Reporter : MonoBehaviour
{
	public void OnGUIDraw () { }
}
