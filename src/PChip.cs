/*
 * Represents one chip in the pot pile. ChipsTower calls SetChip to pick its sprite and depth and
 * SetPosXY to place it at the seat. Later it calls StartAni to send it to a random spot in the pot
 * area, ShowBliend to darken it, and ResultChips to fade and destroy it.
 */
using UnityEngine;

public class PChip : MonoBehaviour
{
    public GameObject bliend;

    float posX;
    float posY;
    float moveEndX;
    float moveEndY;
    Vector3 move = new Vector3(0, 0, 0);

    bool throwBool;
    int idx;
    int chipDepth;

    void Start()
    {

    }

    public int GetDepth()
    {
        return chipDepth;
    }

    /// <summary>
    /// The blind sprite takes the chip's own depth.
    /// </summary>
    public void ShowBliend()
    {
        bliend.GetComponent<UISprite>().depth = chipDepth;
        bliend.SetActive(true);
    }

    public float GetPosX()
    {
        return posX;
    }

    public float GetPosY()
    {
        return posY;
    }

    public void SetPosXY(float x, float y)
    {
        posX = x;
        posY = y;
        this.gameObject.transform.localPosition = new Vector3(posX, posY, 0);
    }

    /// <summary>
    /// The sprite name comes from the power-of-ten index, with a "_5" suffix for a five-unit chip,
    /// e.g. idx 2 with x5 gives "Chip2_5".
    /// </summary>
    public void SetChip(int chipIdx, int depth, bool ani, bool x5)
    {
        throwBool = ani;
        idx = chipIdx;
        chipDepth = depth;
        UISprite chipSpr = this.gameObject.transform.GetComponent<UISprite>();
        string chipNamed = "Chip" + idx.ToString();
        if (x5)
        {
            chipNamed = "Chip" + idx.ToString() + "_5";
        }

        chipSpr.spriteName = chipNamed;
        chipSpr.depth = chipDepth;
    }

    public void StartAni()
    {
        // Unity's integer Random.Range excludes the upper bound, so lp is 0, 1 or 2. lp 1 uses no
        // margin; the other values take the else branch with margins 100 and 20, giving X in [-50,
        // 50) and Y in [91, 177).
        int lp = Random.Range(0, 3);
        int xm = 0;
        int ym = 0;
        if (lp == 1)
        {
            xm = 0;
            ym = 0;
        }
        else if (lp == 3)
        {
            xm = 50;
            ym = 10;
        }
        else
        {
            xm = 100;
            ym = 20;
        }
        moveEndX = Random.Range(-150 + xm, 150 - xm);
        moveEndY = Random.Range(71 + ym, 197 - ym);

        // Chips added with ani true are placed at the target directly, and posX/posY keep their
        // earlier values. Other chips tween there in 0.35, 0.45 or 0.55 s and also rotate to
        // 90..149 degrees.
        if (throwBool)
        {
            this.gameObject.transform.localPosition = new Vector3(moveEndX, moveEndY, 0);
        }
        else
        {
            int mm = Random.Range(0, 3);
            float mvTime = 0.0f;
            if (mm == 0)
            {
                mvTime = 0.35f;
            }
            else if (mm == 1)
            {
                mvTime = 0.45f;
            }
            else
            {
                mvTime = 0.55f;
            }
            move.x = moveEndX;
            move.y = moveEndY;
            // The stored position is updated only when the move tween completes.
            LeanTween.moveLocal(this.gameObject, move, mvTime).setEase(LeanTweenType.easeInOutSine).setOnComplete(()=> {
                posX = moveEndX;
                posY = moveEndY;
            });

            float ro = Random.Range(90, 150);
            LeanTween.rotateLocal(this.gameObject, new Vector3(0, 0, ro), 0.5f);
        }
    }

    public void ResultChips()
    {
        // Fades to transparent over 0.5 s, then destroys the chip object.
        LeanTween.alpha(this.gameObject, 0.0f, 0.5f).setOnComplete(()=>{
            NGUITools.Destroy(this.gameObject);
        });
    }
}
