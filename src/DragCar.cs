/*
 * Moves the player car sideways while it is mouse-dragged, following the pointer's world x and
 * keeping y and z.
 */
using UnityEngine;

public class DragCar : MonoBehaviour {

	// Use this for initialization


    public Camera camMain;
	Transform _tran;
	public GameObject textSwipe;
	void Start () 
	{
		_tran = transform;
	}

	void OnMouseDrag()
	{
		// Dragging is ignored during game over and pause, which both set isGameOver.
		if (EnemyCarMnager.instanse.isGameOver) {
            return;
        }
		// The first drag hides the swipe hint.
		if (textSwipe.activeSelf) {
			textSwipe.SetActive (false);
		}
        Vector3 mouseInWorldPos = camMain.ScreenToWorldPoint(Input.mousePosition);
        _tran.position = new Vector3(mouseInWorldPos.x, _tran.position.y,_tran.position.z);
		// x is clamped to [-2, 2], the lane span.
		_tran.position = new Vector3 (Mathf.Clamp (_tran.position.x, -2f, 2f), _tran.position.y , _tran.position.z);
	}
}
