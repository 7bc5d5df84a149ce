/*
 * Centres the button on its label at start: a label 120 wide puts it at x -60.
 */
using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class CenterAlignButtn : MonoBehaviour {

	public UISprite		candy;
	public UILabel		label;

	// Use this for initialization
	void Start () 
	{
		transform.localPosition = new Vector3( label.width / 2f * -1, 0, 0 );
	}
}
