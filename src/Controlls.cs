/*
 * Runs one level of play. On start it places the player and target for the current GameManager
 * level, shows the map and then a story panel, and from then on it polls GameManager's win and
 * game-over flags every frame to bring in a result dialog. Each dialog slides to x 0, and on
 * arrival StopGame freezes time and hides the play objects; gamersume reverses that. The restart,
 * menu and next-level handlers reset time scale and audio pause before loading a scene, because
 * both are global and outlast the load. Level progress is read from and written to the PlayerPrefs
 * key "gamelevel".
 */
using UnityEngine;
using System.Collections;

public class Controlls : MonoBehaviour 
{
	public static bool onetime=true;
	public GameObject[]chicken;

	public GameObject Gameovertext;
	public GameObject nextleveltext;
	public GameObject pauseleveltext;
	public GameObject dilogbox;
	public GameObject nextLevel;
	public GameObject Rsume;
	public GameObject Replay;
	public GameObject tk2dcam;
	public GameObject tk2dcam1;
	public GameObject player;
	public GameObject rootui;
	/// <summary>
	/// True while StopGame has frozen play; gamersume clears it.
	/// </summary>
	public static bool stopgame;
	public GameObject map;
	public GameObject mapbtn;
	public GameObject pleasew8;
	/// <summary>
	/// Its parity selects the map state in mapshow; Start resets it to 1.
	/// </summary>
	public static int counter;

	public 	GameObject[]story;
	/// <summary>
	/// The result flags are cleared first because GameManager starts with gamewin true, which would
	/// otherwise open the win dialog at the first Update. The map stays visible through the 7
	/// second wait, then the story panel appears.
	/// </summary>
	IEnumerator Start()
	{
		GameManager.Instance.gameover = false;
		GameManager.Instance.timerStart=true;
		map.SetActive(true);
		GameManager.Instance.gamewin = false;

		levelenabler();
		yield return new WaitForSeconds(7.0f);
		shownotification();
		map.SetActive(false);
		Time.timeScale = 1.0f;
		onetime=true;
		pleasew8.SetActive(false);
		counter = 1;
	}

	void Update()
	{
		// Each flag is cleared after it is handled, so the dialog opens once per set rather than
		// on every frame.
		if (GameManager.Instance.gameover) 
		{
			Debug.Log ("asdsadas end"+GameManager.Instance.gameover);
			gameOver ();
			GameManager.Instance.gameover = false;

		}
		if(GameManager.Instance.gamewin)
		{
			gamewin ();
			GameManager.Instance.gamewin = false;
		}
	}

	public void gamewin()
	{
		nextleveltext.SetActive (true);
		Rsume.SetActive (false);
		Replay.SetActive (false);
		Gameovertext.SetActive (false);
		rootui.SetActive (false);
		GameManager.Instance.gamewin = false;
		pauseleveltext.SetActive (false);
		// Level 8 counts as the last level, so no next-level button is offered there.
		if (GameManager.Instance.gamelevel == 8) 
		{
			nextLevel.SetActive (false);
		} 
		else 
		{
			nextLevel.SetActive (true);
		
		}
	
			iTween.MoveTo (dilogbox, iTween.Hash ("x", 0, "oncomplete", "StopGame",  "time", 1, "islocal", true));
		// Progress advances only when the finished level is at or below the saved one. With
		// gamelevel 3 and saved 3, gamelevel becomes 4 and the saved value becomes max(4,3)=4.
		// Replaying level 2 with saved 5 gives gamelevel 3, and the saved value stays 5. Because
		// gamelevel is raised here, nextlevel only needs to reload the same scene.
		if (GameManager.Instance.gamelevel <= PlayerPrefs.GetInt ("gamelevel", 1)) {
			GameManager.Instance.gamelevel++;
			PlayerPrefs.SetInt ("gamelevel", System.Math.Max (GameManager.Instance.gamelevel, PlayerPrefs.GetInt ("gamelevel", 1)));
		}

		AdsHandler.Instance.ShowChartboost ();

	}
	public void gameOver()
	{

		Replay.SetActive (true);
		rootui.SetActive (false);
		GameManager.Instance.gameover = false;
		nextLevel.SetActive (false);
			Rsume.SetActive (false);
		Gameovertext.SetActive (true);
		pauseleveltext.SetActive (false);
		nextleveltext.SetActive (false);

		// Slides in after a 0.5 second delay and calls StopGame on this object when it arrives.
		iTween.MoveTo(dilogbox,iTween.Hash("x",0,"oncomplete","StopGame","onCompleteTarget",this.gameObject,"time",1,"islocal",true,"delay",.5));
		AdsHandler.Instance.ShowAdmobInterstitial();
				
	}
	public void gamersume()
	{
		GameManager.Instance.timerStart=true;
		// Re-enables the current level's target; the array is indexed gamelevel-1, so level 1 uses
		// chicken[0].
		chicken[GameManager.Instance.gamelevel-1].SetActive(true);
		mapbtn.SetActive(true);
		rootui.SetActive (true);
		map.SetActive(true);
		// Moves the dialog back out to x 15.55 with no completion callback.
		iTween.MoveTo(dilogbox,iTween.Hash("x",15.55,"oncomplete","","onCompleteTarget",this.gameObject));
		stopgame=false;
		// Undoes the time scale of 0 that StopGame set.
		Time.timeScale=1;
		AudioListener.pause = false;


	}
	public void gamepause()
	{
		Rsume.SetActive (true);
		Replay.SetActive (false);
		iTween.MoveTo(dilogbox,iTween.Hash("x",0,"oncomplete","StopGame","onCompleteTarget",this.gameObject,"time",1,"islocal",true));
		nextLevel.SetActive (false);
		Gameovertext.SetActive (false);
		nextleveltext.SetActive (false);
		pauseleveltext.SetActive(true);
		// Audio pauses at once, but time freezes only when the slide finishes and StopGame runs.
		AudioListener.pause = true;
		AdsHandler.Instance.ShowChartboost ();
	}

	/// <summary>
	/// Completion callback of the dialog slides. A time scale of 0 halts time-scaled work such as
	/// physics and WaitForSeconds until a handler sets it back to 1.
	/// </summary>
	public void StopGame()
	{
		rootui.SetActive(false);
		GameManager.Instance.timerStart=false;
		chicken[GameManager.Instance.gamelevel-1].SetActive(false);
		Debug.Log ("stop game");
		Time.timeScale = 0;
		stopgame=true;
		mapbtn.SetActive(false);
		map.SetActive(false);
	}
	public void gamerestart()
	{
		Debug.Log ("restart game");
		GameManager.Instance.timerStart=true;
		Time.timeScale = 1;
		AudioListener.pause = false;
		pleasew8.SetActive(true);
		// Loads build index 2, the same scene SelectioScript loads to start a level, keeping the
		// current gamelevel.
		Application.LoadLevel(2);
	}
	public void Menu()
	{
		Debug.Log ("menu game");
		GameManager.Instance.timerStart=true;
		Time.timeScale = 1;
		AudioListener.pause = false;
		Application.LoadLevel(0);
	}
	public void nextlevel()
	{
		Debug.Log ("next game");
		GameManager.Instance.timerStart=true;
		Time.timeScale = 1;
		AudioListener.pause = false;
		pleasew8.SetActive(true);
		// Reloads the running scene, and its Start then sets up whatever gamelevel gamewin left.
		Application.LoadLevel(Application.loadedLevel);
	}
	/// <summary>
	/// Moves the given panel to local x 0 for 4 seconds, then to x 10, keeping its y and setting z
	/// to 6. The wait uses scaled time, so it stalls while play is frozen.
	/// </summary>
	IEnumerator shownotification(GameObject gamobject)
	{
		Debug.Log("inside the button");
		gamobject.transform.localPosition = new Vector3(0.0f, gamobject.transform.localPosition.y, 6.0f);
		yield return new WaitForSeconds(4.0f);
		gamobject.transform.localPosition = new Vector3(10.0f, gamobject.transform.localPosition.y, 6.0f);
	}
	void levelenabler()
	{
		// Levels 1 to 8 each place the player and enable chicken[level-1], and level 2 also turns
		// the player. Any other level enables no target and leaves the player where it is.
		if(GameManager.Instance.gamelevel==1)
		{
			chicken[0].SetActive(true);
			player.transform.position = new Vector3(384.29f,107.07f,-65);
		}
		else if(GameManager.Instance.gamelevel==2)
		{
			chicken[1].SetActive(true);
			player.transform.position = new Vector3(414.63f,106.01f,-64.58f);
			player.transform.eulerAngles = new Vector3(0,-200.01f,0);
		}
		else if(GameManager.Instance.gamelevel==3)
		{
			player.transform.position = new Vector3(358.61f,106.01f,-112.4f);
			chicken[2].SetActive(true);
		}
		else if(GameManager.Instance.gamelevel==4)
		{
			player.transform.position = new Vector3(358.61f,106.01f,-112.4f);
			chicken[3].SetActive(true);
		}
		else if(GameManager.Instance.gamelevel==5)
		{
			player.transform.position = new Vector3(359.92f,106.01f,-63.18f);
			chicken[4].SetActive(true);
		}
		else if(GameManager.Instance.gamelevel==6)
		{
			player.transform.position = new Vector3(359.92f,106.01f,-63.18f);
			chicken[5].SetActive(true);
		}
		else if(GameManager.Instance.gamelevel==7)
		{
			player.transform.position = new Vector3(359.92f,106.01f,-63.18f);
			chicken[6].SetActive(true);
		}
		else if(GameManager.Instance.gamelevel==8)
		{
			player.transform.position = new Vector3(359.92f,106.01f,-63.18f);
			chicken[7].SetActive(true);
		}
	}
	void shownotification()
	{
		// Picks story[level-1] for levels 1 to 8; any other level shows no panel.
		if(GameManager.Instance.gamelevel==1)
		{
			StartCoroutine(shownotification(story[0]));
		}
		else if(GameManager.Instance.gamelevel==2)
		{
			StartCoroutine(shownotification(story[1]));
		}
		else if(GameManager.Instance.gamelevel==3)
		{
			StartCoroutine(shownotification(story[2]));
		}
		else if(GameManager.Instance.gamelevel==4)
		{
			StartCoroutine(shownotification(story[3]));
		}
		else if(GameManager.Instance.gamelevel==5)
		{
			StartCoroutine(shownotification(story[4]));
		}
		else if(GameManager.Instance.gamelevel==6)
		{
			StartCoroutine(shownotification(story[5]));
		}
		else if(GameManager.Instance.gamelevel==7)
		{
			StartCoroutine(shownotification(story[6]));
		}
		else if(GameManager.Instance.gamelevel==8)
		{
			StartCoroutine(shownotification(story[7]));
		}
	}
	void mapshow()
	{
		map.SetActive(true);
		// Toggles the map on each call. With counter 1 the map stays shown and counter becomes 2;
		// the next call hides it and counter becomes 3.
		if(counter%2==0)
		{
			map.SetActive(false);
		}
		else
		{
			map.SetActive(true);
		}
		counter++;
	}
}
