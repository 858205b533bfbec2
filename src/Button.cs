/*
 * Gives a clicked object press feedback and fires its event: pressing grows it by incrementScale,
 * and release over it shrinks it back and invokes the UnityEvent.
 */
using UnityEngine;
using UnityEngine.Events; 

public class Button : MonoBehaviour {
	Transform _tran;
	public UnityEvent invoke;
	public string MethodToCall; 
	public Vector3 incrementScale;
	/// <summary>
	/// isEnter records that the pressed scale is applied, so leaving the object undoes it only
	/// once.
	/// </summary>
	public bool isEnter;
	void Awake()
	{
		_tran = transform;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseDown()
	{
		isEnter = true;
		_tran.localScale += incrementScale;
	}
	void OnMouseUpAsButton()
	{
		isEnter = false;
		_tran.localScale -= incrementScale;
		invoke.Invoke ();
	}

	void OnMouseExit()
	{
		if(isEnter)
		{
			isEnter = false;
		_tran.localScale -= incrementScale;
		Debug.Log ("Exit");
		}
	}

	public void and()
	{

	}
}
