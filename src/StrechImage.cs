/*
 * Scales this object on Start so its X and Y match the main orthographic camera's visible area.
 */
using UnityEngine;
[System.Serializable]
public class StrechImage : MonoBehaviour
{
	public virtual void Start()
	{
		
		float worldScreenHeight = Camera.main.orthographicSize * 2;
		float worldScreenWidth = worldScreenHeight * Screen.width / Screen.height;
		transform.localScale = new Vector3(worldScreenWidth, worldScreenHeight, 0.1f);
	}
}
