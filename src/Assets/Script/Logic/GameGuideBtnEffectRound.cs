/*
 * Circles the object around initPos at radius size, the angle growing by speed radians per second;
 * sin drives x and cos drives y.
 */
using UnityEngine;

public class GameGuideBtnEffectRound : MonoBehaviour
{
    public float speed;

    float recordNum;
    public float size;

    public Vector2 initPos = new Vector2(0, 0);

    void FixedUpdate()
    {
        recordNum += Time.deltaTime * speed;
        transform.localPosition = new Vector3((float)(System.Math.Sin(recordNum) * size) + initPos.x, (float)(System.Math.Cos(recordNum) * size) + initPos.y, transform.localPosition.z);
    }
}
