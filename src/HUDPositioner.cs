/*
 * Keeps HUD objects pinned relative to a corner or the top or bottom edge center of a perspective
 * camera's view. SavePositions records each item's world-space offset from its anchor point.
 * ResetPositions, called from Start, moves each item to its anchor plus that stored offset. Both
 * compute the anchor identically on a plane perpendicular to the camera at the item's own depth,
 * so the offset has no depth component and reapplying it keeps the item's depth. Both log an error
 * and do nothing when hudCamera is unassigned.
 */
using UnityEngine;

[System.Serializable]
public class HUDItem
{
	public Transform 		hudItem;
	/// <summary>
	/// Selects which point of the view rectangle the item follows.
	/// </summary>
	public AnchorPoint		anchor;
	/// <summary>
	/// Written by SavePositions and read by RePositionItem; it is meaningful only relative to the
	/// anchor it was saved with.
	/// </summary>
	public Vector3			offset;
}

[System.Serializable]
public enum AnchorPoint
{
	UpperLeft = 0,
    UpperCenter,
    UpperRight,
	LowerLeft,
	LowerCenter,
	LowerRight
}

[System.Serializable]
public class HUDPositioner : MonoBehaviour
{
	/// <summary>
	/// Anchors are derived from its fieldOfView and aspect, so it is treated as a perspective
	/// camera.
	/// </summary>
	public Camera		hudCamera;
	public HUDItem[]	hudItems;
	
	// Use this for initialization
	public virtual void Start () {
		ResetPositions();
	}
	
	public virtual void SavePositions()
    {
		if (hudCamera == null)
			Debug.LogError("NO HUD CAMERA ASSIGNED IN INSPECTOR");
		else
		{
	        // Every entry needs a non-null hudItem, since CalculateOffset reads its position.
	        for (int i=0; i<hudItems.Length; i++)
	        {
	            hudItems[i].offset = CalculateOffset(hudItems[i]);
	        }
		}
    }

	public virtual Vector3 CalculateOffset(HUDItem item)
	{
		Transform camTrans = hudCamera.transform;
		
		Transform itemTrans = item.hudItem;
		
		// Distance times the cosine of the off-axis angle gives the item's depth along the
		// camera's forward axis. For example, an item 10 units away and 60 degrees off axis is at
		// depth 5.
		float itemDist = Vector3.Distance(itemTrans.position, camTrans.position);
		Vector3 itemDir = itemTrans.position - camTrans.position;
		Vector3 camForward = camTrans.forward;
		float itemCamAngle = Vector3.Angle(itemDir, camForward);
		float itemCamAngleCos = Mathf.Cos(itemCamAngle * Mathf.Deg2Rad);
		float itemProjOnCam = itemCamAngleCos * itemDist;
		
		Vector3 camPos = camTrans.position;
		float camHalfFOV = (hudCamera.fieldOfView/2) * Mathf.Deg2Rad;
		float camAspect = hudCamera.aspect;
		
		// This is the half-height of the view rectangle at the item's depth. With a 60 degree
		// field of view and depth 5, tan 30 degrees is about 0.577, giving about 2.89; at a 16:9
		// aspect the half-width is about 5.13.
		float halfCamHeight = itemProjOnCam * Mathf.Tan(camHalfFOV);
		float halfCamWidth = halfCamHeight * camAspect;
		
		// If the anchor matches none of the six values, the point stays at the world origin.
		Vector3 point = Vector3.zero;
		
		if(item.anchor == AnchorPoint.UpperLeft)
		{
		    point = camPos - (camTrans.right * halfCamWidth);
		    point += (camTrans.up * halfCamHeight);
		    point += (camTrans.forward * itemProjOnCam);
		}
        else if (item.anchor == AnchorPoint.UpperCenter)
        {
            // Center anchors add no sideways shift, so the point lies on the camera's vertical
            // center line.
            point = camPos - (camTrans.right * 0);
            point += (camTrans.up * halfCamHeight);
            point += (camTrans.forward * itemProjOnCam);
        }
        else if (item.anchor == AnchorPoint.UpperRight)
        {
            point = camPos + (camTrans.right * halfCamWidth);
            point += (camTrans.up * halfCamHeight);
            point += (camTrans.forward * itemProjOnCam);
        }
        else if (item.anchor == AnchorPoint.LowerLeft)
		{
		    point = camPos - (camTrans.right * halfCamWidth);
		    point -= (camTrans.up * halfCamHeight);
		    point += (camTrans.forward * itemProjOnCam);
		}
        else if (item.anchor == AnchorPoint.LowerCenter)
		{
		    point = camPos + (camTrans.right * 0);
		    point -= (camTrans.up * halfCamHeight);
		    point += (camTrans.forward * itemProjOnCam);
		}
		else if (item.anchor == AnchorPoint.LowerRight)
		{
		    point = camPos + (camTrans.right * halfCamWidth);
		    point -= (camTrans.up * halfCamHeight);
		    point += (camTrans.forward * itemProjOnCam);
		}
			
		// The anchor point and the item share the same depth, so the result lies in the view
		// plane.
		return itemTrans.position - point;
	}
	
	public virtual void ResetPositions()
	{
		if (hudCamera == null)
			Debug.LogError("NO HUD CAMERA ASSIGNED IN INSPECTOR");
		else
		{
	        for (int i=0; i<hudItems.Length; i++)
	        {
	            RePositionItem(hudItems[i]);
	        }
		}
	}
	
	/// <summary>
	/// The depth is taken from where the item is now, so the anchor follows any change in the
	/// camera's transform, field of view or aspect since the offset was saved.
	/// </summary>
	public virtual void RePositionItem(HUDItem item)
	{
		Vector3 itemOffset = item.offset;
		
		Transform camTrans = hudCamera.transform;
		
		Transform itemTrans = item.hudItem;
		
		float itemDist = Vector3.Distance(itemTrans.position, camTrans.position);
		Vector3 itemDir = itemTrans.position - camTrans.position;
		Vector3 camForward = camTrans.forward;
		float itemCamAngle = Vector3.Angle(itemDir, camForward);
		float itemCamAngleCos = Mathf.Cos(itemCamAngle * Mathf.Deg2Rad);
		float itemProjOnCam = itemCamAngleCos * itemDist;
		
		Vector3 camPos = camTrans.position;
		float camHalfFOV = (hudCamera.fieldOfView/2) * Mathf.Deg2Rad;
		float camAspect = hudCamera.aspect;
		
		float halfCamHeight = itemProjOnCam * Mathf.Tan(camHalfFOV);
		float halfCamWidth = halfCamHeight * camAspect;
		
		Vector3 point = Vector3.zero;
		
		if(item.anchor == AnchorPoint.UpperLeft)
		{
		    point = camPos - (camTrans.right * halfCamWidth);
		    point += (camTrans.up * halfCamHeight);
		    point += (camTrans.forward * itemProjOnCam);
		}
        else if (item.anchor == AnchorPoint.UpperCenter)
        {
            point = camPos - (camTrans.right * 0);
            point += (camTrans.up * halfCamHeight);
            point += (camTrans.forward * itemProjOnCam);
        }
        else if (item.anchor == AnchorPoint.UpperRight)
        {
            point = camPos + (camTrans.right * halfCamWidth);
            point += (camTrans.up * halfCamHeight);
            point += (camTrans.forward * itemProjOnCam);
        }
        else if (item.anchor == AnchorPoint.LowerLeft)
		{
		    point = camPos - (camTrans.right * halfCamWidth);
		    point -= (camTrans.up * halfCamHeight);
		    point += (camTrans.forward * itemProjOnCam);
		}
        else if (item.anchor == AnchorPoint.LowerCenter)
		{
		    point = camPos + (camTrans.right * 0);
		    point -= (camTrans.up * halfCamHeight);
		    point += (camTrans.forward * itemProjOnCam);
		}
		else if (item.anchor == AnchorPoint.LowerRight)
		{
		    point = camPos + (camTrans.right * halfCamWidth);
		    point -= (camTrans.up * halfCamHeight);
		    point += (camTrans.forward * itemProjOnCam);
		}
			
		// The result equals the saved position only if the camera is unchanged since
		// SavePositions.
		itemTrans.position = point + itemOffset;
	}
}
