using UnityEngine;
/// <summary>
/// RequireComponent keeps a Reporter on this object, so the lookup in Awake finds one.
/// </summary>
[RequireComponent(typeof(Reporter))]
public class ReporterGUI : MonoBehaviour {


    private Reporter reporter;

    // Use this for initialization
    void Awake(){
        reporter = gameObject.GetComponent<Reporter>();
    }
    //use unity GUI, only support unity3.x above
    void OnGUI(){
        reporter.OnGUIDraw();
    }
}
