/*
 * Spins the object about its Y axis at 100 degrees per second, starting from its initial angles.
 */
using UnityEngine;
public class Rotate : MonoBehaviour {

    Vector3 angle;

    void Start()
    {
        //シーンで回転するオブジェクトの角度を取得
        angle = transform.eulerAngles;
    }

    void Update()
    {
        //y軸で回転させる
        angle.y += Time.deltaTime * 100.0f;

        //回転を反映させる
        transform.eulerAngles = angle;
    }

}
