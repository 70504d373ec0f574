/*
 * Places a friendly monster inside a laugh box at 0.8 of its configured scale, then turns it
 * toward one randomly chosen living monster, plays its attack and notifies that monster. The
 * friend removes itself after three seconds whether or not a target exists.
 */
using UnityEngine;

public class FriendMonster : Bodybase
{
    public MonsterInfo monsterInfo;
    public LaughBoxCollider laughBox;

    private MonsterModel monsterModel;

    public void StartAttack()
    {
        monsterModel = Excel_Base<Excel_Monster>.Instance.GetMonsterById(monsterInfo.Id);
        transform.parent = laughBox.transform;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.Euler(Vector3.zero);
        transform.localScale = new Vector3(monsterModel.mScale*0.8f, monsterModel.mScale * 0.8f, monsterModel.mScale * 0.8f);

        System.Collections.Generic.List<MonsterEntity> aliveMonsterList = new System.Collections.Generic.List<MonsterEntity>();
        // Only the first child of each spawn point is checked; empty points and monsters at zero
        // HP are skipped.
        foreach (Transform item in laughBox.monsterPoints)
        {
            if (item.childCount > 0)
            {
                MonsterEntity monsterEntity = item.GetChild(0).GetComponent<MonsterEntity>();
                if (monsterEntity != null && monsterEntity.curHP>0)
                {
                    aliveMonsterList.Add(monsterEntity);
                }
            }
        }
        int count = aliveMonsterList.Count;
        if (count <= 0)
        {
            Speak("???",3);
            Destroy(gameObject, 3);
            return;
        }
        // The integer Random.Range excludes the upper bound, so a count of 3 yields index 0, 1 or
        // 2.
        int index = Random.Range(0, count);
        transform.LookAt(aliveMonsterList[index].transform);
        PlayAttack();

        aliveMonsterList[index].AttackedByRoleFriend(transform);

        Destroy(gameObject, 3); 
    }
}
