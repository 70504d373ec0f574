/*
 * Cycles a UISprite through frames named spname + 1 to spname + spNum, stepping once every mSpeed
 * Update calls.
 */
using UnityEngine;

public class SpriteAniLogic : MonoBehaviour {

    UISprite msp;

    public int mSpeed = 10;

    float recordTime = 0f;
    int curNum = 0;
    public string spname = string.Empty;
    public int spNum = 1;

	void Start () {
        msp = GetComponent<UISprite>();
    }

    void Update()
    {
        // The timer counts frames, not seconds: mSpeed 10 at 60 fps shows 6 frames per second.
        recordTime++;
        if (recordTime>=mSpeed)
        {
            recordTime = 0;
            curNum++;
            // With spNum 3, the names run 1, 2, 3, 1.
            if (curNum>spNum)
            {
                curNum = 1;
            }
            msp.spriteName = spname + curNum.ToString();
        }
    }
}
