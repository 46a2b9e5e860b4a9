/*
 * Snaps a vertically dragged panel to positions 700 units apart between y 0 and -1400, measured
 * from where the drag began.
 */
using UnityEngine;

[System.Serializable]
public class PanelSnap : MonoBehaviour
{
    float StartPosition;
	public virtual void StartDrag()
	{
		StartPosition = transform.localPosition.y;
	}

	// Function called at the end of the drag with the panel
	public virtual void EndDrag()
	{
		// The clamps come first. Otherwise the panel moves one step from the start; for example,
		// starting at -700 and releasing at -900 gives -1400.
		if(transform.localPosition.y<=-1400)
			LeanTween.moveLocal(gameObject, new Vector2(0f,-1400), 0.1f);
		else
			if(transform.localPosition.y>0)
			LeanTween.moveLocal(gameObject, new Vector2(0f,0f), 0.1f);
		else
				if(transform.localPosition.y>StartPosition)
					LeanTween.moveLocal(gameObject, new Vector2(0f,StartPosition+700), 0.2f);
				else
					if(transform.localPosition.y<StartPosition)
						LeanTween.moveLocal(gameObject, new Vector2(0f,StartPosition-700), 0.2f);
				else
		LeanTween.moveLocal(gameObject, new Vector2(0f,StartPosition), 0.2f);
	}
}
