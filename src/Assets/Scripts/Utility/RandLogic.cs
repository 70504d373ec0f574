/*
 * Slides the object 0.2 units left and back forever on a 3 s yoyo; the step callback does nothing.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class RandLogic : MonoBehaviour {

	// Use this for initialization
	void Start () {
        HOTween.To(this.transform, 3f, new TweenParms().Prop("position", new Vector3(-0.2f, 0f, 0f), true).Loops(-1, LoopType.Yoyo).Ease(EaseType.EaseInOutQuad).OnStepComplete(RandStepComplete));
    }

    private void RandStepComplete()
    {
    }
}
