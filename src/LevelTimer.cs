using UnityEngine;

/// <summary>
/// Counts the level's time down while timerStart is set and ends the level once it runs out.
/// It sits on rootui, so it stops whenever a dialog switches the in-level UI off.
/// </summary>
public class LevelTimer : MonoBehaviour
{
	public float timeleft=120;

	void Update()
	{
		if(GameManager.Instance.timerStart && timeleft>0)
		{
			timeleft-=Time.deltaTime;
			if(timeleft<=0)
			{
				GameManager.Instance.gameover=true;
			}
		}
	}
}
