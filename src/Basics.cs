using UnityEngine;
using DG.Tweening;

public class Basics : MonoBehaviour {

	public Transform cubeA;
	public Transform cubeB;
	// Use this for initialization
	void Start () {
		// Initialises DOTween with recycling off, safe mode on and only errors logged, before any
		// tween below is created.
		DOTween.Init(false, true, LogBehaviour.ErrorsOnly);
		// To tween you start by targeting what you want to tween. 

		// We start with the basics: moving an object. We want cubeA to move two units on the x and y axis. We tell it to do it with a time of one second.
		cubeA.DOMove(new Vector3(-2, 2f, 0f), 1)
			// We then tell the move to be relative. So it uses the original value as a base and moves relative to it (in this case adds two units on the x and y axis to its initial position).
			.SetRelative()
			// We also tell it to loop infinitely in a yoyo fashion.
			.SetLoops(-1, LoopType.Yoyo);

		// Let's do the same with cubeB, but using the DOTween.To method.
		DOTween.To(() => cubeB.position, x => cubeB.position = x, new Vector3(-2, 2f, 0f), 1)
			// There is no shortcut here so we just set relative and loops as usual.
			.SetRelative()
			// We also tell it to loop infinitely in a yoyo fashion.
			.SetLoops(-1, LoopType.Yoyo);
	}
	
}
