/*
 * Plays one coin sound when a coin hits a "Bridge" object, or, for dropped coins, any object
 * without a GoldSound, then removes itself.
 */
using UnityEngine;

public class GoldSound : MonoBehaviour {
    public bool isDrop =false;
    void OnCollisionEnter(Collision cs)
    {
        //接触桥梁
        if (cs.gameObject.tag == "Bridge")
        {
            AudioManager.Instance.PlayAudio("Music/Coin2", AudioType.SOUND, null, false, 0.3f, false);
            // Removing the component makes the sound play only once per coin.
            Destroy(this);
        }
        else if (isDrop)
        {
            //只对爆落金币声音控制
            if (cs.gameObject.GetComponent<GoldSound>() == null)
            {
                AudioManager.Instance.PlayAudio("Music/Coin2", AudioType.SOUND, null, false, 0.3f, false);
                Destroy(this);
            }
        }
    }

}
