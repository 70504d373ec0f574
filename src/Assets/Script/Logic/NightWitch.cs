/*
 * Every 120 seconds, starting 10 seconds after Start, places the object at x -30 with a random
 * height and depth. Update then translates it each frame until local x reaches 25.
 */
using UnityEngine;

public class NightWitch : MonoBehaviour {

    bool isPlay;
    float speed = 1;
	// Use this for initialization
	void Start () {
        InvokeRepeating("NightWitchAni", 10, 120);
	}
	
	// Update is called once per frame
	void Update () {

        if (isPlay)
        {
            transform.Translate(new Vector3(speed, 0, 0));
            if (transform.localPosition.x >= 25)
            {
                isPlay = false;
            }   
        }
	}

    void NightWitchAni()
    {
        transform.localPosition = new Vector3(-30, Random.Range(22, 31), Random.Range(0, 40));
        speed = UnityEngine.Random.Range(-0.01f, -0.2f);
        isPlay = true;

    }
}
