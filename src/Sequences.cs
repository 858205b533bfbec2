using UnityEngine;
using DG.Tweening;

public class Sequences : MonoBehaviour {

	public Transform target;
	// Use this for initialization
	void Start () {
		// We create a new sequence.
		Sequence sequence = DOTween.Sequence();
		// Let's add a move first.
		sequence.Append(target.DOMoveY(2, 1));
		// Then let's add a rotation to run at in the same time as the first one. We're using Join this time.
		sequence.Join(target.DORotate(new Vector3(0, 135 ,0), 1));
		// We then add a scale which will run after.
		sequence.Append(target.DOScaleY(.2f, 1));
		// Now a move again, this time we use Insert to position it at a precise time instead of putting it after the previous one.
		sequence.Insert(0, target.DOMoveX(4, sequence.Duration(true))
			// Let's make it relative so as to make it easy to have them both running at the same time.
			.SetRelative()
			);


        // Four yoyo loops play forward, back, forward, back, so the target ends where it started.
        sequence.SetLoops(4,LoopType.Yoyo);
    }
}
