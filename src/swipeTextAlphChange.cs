/*
 * Pulses the yellow TextMesh's alpha without end between about 200 and 254 out of 255, one step
 * every 0.008 seconds.
 */
using UnityEngine;
using System.Collections;

public class swipeTextAlphChange : MonoBehaviour {
    public Color color;
    public TextMesh text;
	// Use this for initialization
	void Start () {
        color = text.color;
        StartCoroutine(ColorChange());
        
	}
	
    IEnumerator ColorChange()
    {
        while(true)
        {
            for(int i =200  ; i<250  ; i++)
            {
                GetComponent<TextMesh>().color  = new Color(255/255.0f, 212/255.0f,0/255.0f, i / 255.0f);
                                
                // Each step waits at least one frame, so the real pace depends on the frame rate.
                yield return new WaitForSeconds(0.008f);
            }
            for (int i = 254; i > 200; i--)
            {
                GetComponent<TextMesh>().color = new Color(255/255.0f, 212/255.0f,0/255.0f, i / 255.0f);
                yield return new WaitForSeconds(0.008f);
            }
        }
    }
    void OnDisable()
    {
        // Started only in Start, so the pulse does not restart if the object is enabled again.
        StopAllCoroutines();
    }

  }
