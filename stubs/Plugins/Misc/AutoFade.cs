// Stands in for AutoFade (community scene-fade script): nothing is drawn headless, so it loads the
// named scene through the engine stand-in without the fade.
using UnityEngine;

public class AutoFade : MonoBehaviour
{
	public static void LoadLevel (string levelName, float fadeOutTime, float fadeInTime, Color color) {
		Engine.LoadScene(levelName);
	}
}
