using UnityEngine;

public class InviteButtons : MonoBehaviour
{

	// 1~4번 유저
	bool[] bEnable = new bool[4];

	// Use this for initialization
	void Start () {
		Reset();
	}

	void Reset()
	{
		for (int i = 0; i < 4; i++)
			bEnable[i] = false;
	}

	//임시 버튼 내용물들
	public void EnableInviteButton(int player, bool onOff)
	{
		// player is numbered 1 to 4. Any other value is ignored, and it is shifted down by one to
		// get the array index.
		if (player < 1 || player > 4)
			return;
		int p = player - 1;

		if (bEnable[p] == onOff)
			return;
		bEnable[p] = onOff;
	}
}
