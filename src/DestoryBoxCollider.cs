/*
 * Acts as a removal zone: anything entering shows a ghost particle burst at its position. Coins
 * and reward boxes are then returned to the pool.
 */
using UnityEngine;

public class DestoryBoxCollider : MonoBehaviour
{
    public ParticleSystem psGhost;
    void Start()
    {
    }
    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject != null)
        {
            // A burst already playing is not restarted or moved, so items entering during it show
            // no new effect.
            if (!psGhost.isPlaying)
            {
                psGhost.transform.position = collider.transform.position;
                psGhost.Play();
            }
            // Objects with other tags trigger the particle but are left in the scene.
            if (collider.tag == "Coin")
            {
                ObjPools.AddInstance(collider.gameObject.name, collider.gameObject, ENUM_RECYCLETYPE.Gold);
            }
            else if (collider.tag == "RewardBox")
            {
                ObjPools.AddInstance(collider.gameObject.name, collider.gameObject, ENUM_RECYCLETYPE.Other);
            }
                   
        }
    }
}
