using UnityEngine;

//drops the pause menu into view while the game is paused and takes it away on resume
[System.Serializable]
public class DropPauseMenu : MonoBehaviour
{
	public float DropSpeed = 3000;

	public virtual void Awake()
	{
		Show(0);
	}

	// Runs while timeScale is 0, so the drop moves in unscaled time.
	public virtual void Update()
	{
		if (GameFunctions.Paused)
		{
			if (transform.localScale.x == 0)
			{
				Show(1);
				transform.localPosition = new Vector3(transform.localPosition.x, Screen.height, transform.localPosition.z);
			}
			float y = transform.localPosition.y - DropSpeed * Time.unscaledDeltaTime;
			transform.localPosition = new Vector3(transform.localPosition.x, y < 0 ? 0 : y, transform.localPosition.z);
		}
		else
		{
			Show(0);
			enabled = false;
		}
	}

	public virtual void Show(float scaleX)
	{
		transform.localScale = new Vector3(scaleX, transform.localScale.y, transform.localScale.z);
	}
}
