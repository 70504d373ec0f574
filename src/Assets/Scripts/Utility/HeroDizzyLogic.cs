/*
 * Shows a dizzy effect over the hero and halves the gold shot force for four seconds, with a
 * speech line and tip, then restores the saved force and pools the effect.
 */
using UnityEngine;

public class HeroDizzyLogic : MonoBehaviour {

    GameObject effDizzy;
    GameObject tipObj;
    // Use this for initialization
    void Start () {
        effDizzy = Factory_Objs.CreateEffect("FX_xuanyun");
        effDizzy.transform.parent = this.transform;
        effDizzy.transform.localScale = Vector3.one;
        effDizzy.transform.localPosition = new Vector3(0, 2.5f, 0);
        effDizzy.SetActive(true);
        lastForce = UI_Gold.Instance.force;
        // Halving scales each axis: a force of (8, 4, 0) becomes (4, 2, 0) until InvokeOK puts the
        // saved value back.
        UI_Gold.Instance.force = UI_Gold.Instance.force / 2;
        Invoke("InvokeOK",4f);
        HeroEntity.Instance.Speak(Localization.Get("HeroDizzlySpeack"), 5);
        tipObj = StaticFuns.CreateItemTip(Localization.Get("Skill11"),false);
    }
    Vector3 lastForce = Vector3.zero;
    void InvokeOK()
    {
        StaticFuns.ClearItemTip(tipObj);
        UI_Gold.Instance.force = lastForce;

        Destroy(this);

        if (effDizzy.activeSelf)
            ObjPools.AddInstance(effDizzy.name, effDizzy, ENUM_RECYCLETYPE.Effect);

    }
}
