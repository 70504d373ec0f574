/*
 * Reacts to objects entering the trigger, ignoring ones named CylinderCollider or containing
 * Monster. For a GoldEntity that has not attacked, it checks the first child of each monster
 * point. The first child with a living MonsterEntity plays a laugh and speaks a random laugh or
 * angry line, at most once every timeStap seconds.
 */
using UnityEngine;
using System;
public class LaughBoxCollider : MonoBehaviour
{

    public Transform[] monsterPoints;
    /// <summary>
    /// Time of the last reaction; it starts as DateTime.MinValue, so the first qualifying hit
    /// passes the cooldown.
    /// </summary>
    DateTime preTime;
    int timeStap = 5;//秒
    // Use this for initialization

    void Start()
    {

    }

    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject != null)
        {
            if (collider.gameObject.name == "CylinderCollider")
            {
                return;
            }
            if (collider.gameObject.name.Contains("Monster"))
            {
                return;
            }

            GoldEntity gold = collider.gameObject.GetComponent<GoldEntity>();

            for (int i = 0; i < monsterPoints.Length; i++)
            {
                if (monsterPoints[i].childCount > 0)
                {
                    Transform tf = monsterPoints[i].GetChild(0);
                    
                    MonsterEntity monster = tf.GetComponent<MonsterEntity>();

                    if (gold != null && !gold.hadAttacked && monster != null && monster.curHP > 0)
                    {
                        TimeSpan ts = DateTime.Now - preTime;
                        // After one monster reacts, preTime is now, so the next qualifying point
                        // returns here and only one monster reacts per entry.
                        if (ts.TotalSeconds < timeStap)
                            return;

                        preTime = DateTime.Now;
                        monster.PlayLaugh(-1);
                        // The integer overload excludes the max, giving 0 or 1 for an even split.
                        int i2 = UnityEngine.Random.Range(0, 2);
                        if (i2 == 0)
                        {
                            monster.Speak(TalkType.Laugh, true);
                        }
                        else
                        {
                            monster.Speak(TalkType.Angry, true);
                           
                        }
                       
                    }
                }
            }
        }
    }
}
