/*
 * Test bench for a chip toss. Click tweens the chip to local (-200,-200) over 0.2 s with an easing
 * picked by temp and spins it to a random Z angle over 0.3 s. Init puts it back at the origin.
 */
using UnityEngine;

public class CookTest : MonoBehaviour
{
	public Animator Cookie;
	public GameObject chip;

	float moveEndX;
	float moveEndY;
	
	Vector3 move = new Vector3(0,0,0);
	
	int temp= 0;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void Click()
	{
		moveEndX = -200;
		moveEndY = -200;
		move.x = moveEndX;
		move.y = moveEndY;
		LeanTweenType curve = LeanTweenType.animationCurve;
		// temp is set to 4 here, so every click uses easeInOutSine. The increment after the tweens
		// wraps 7 back to 0.
		temp = 4;
		switch(temp)
		{
		case 0:
			curve = LeanTweenType.clamp;
			break;
		case 1:
			curve = LeanTweenType.easeInOutQuint;
			break;
		case 2:
			curve = LeanTweenType.easeInOutCirc;
			break;
		case 3:
			curve = LeanTweenType.easeInOutCubic;
			break;
		case 4:
			curve = LeanTweenType.easeInOutSine;
			break;
		case 5:
			curve = LeanTweenType.easeInQuad;
			break;
		case 6:
			curve = LeanTweenType.easeInQuart;
			break;
		case 7:
			curve = LeanTweenType.easeInOutQuart;
			break;
		}
		
		LeanTween.moveLocal(chip, move, 0.2f).setEase(curve);
		// Random.Range with ints excludes the upper bound, giving 90 to 269 degrees.
		float rot = Random.Range(90,270);
		LeanTween.rotateLocal(chip,new Vector3(0,0,rot),0.3f); 
		
		temp++;
		if(temp > 7) temp = 0;
		
	}

	public void Init()
	{
		chip.transform.localPosition = new Vector3(0,0,0);
		chip.transform.localRotation = new Quaternion(0,0,0,0);
	}
}
