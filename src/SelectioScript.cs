/*
 * Drives the level selection screen. At start it shows a lock object for each of ten levels that
 * lie beyond saved progress. Each loadlevel handler sets GameManager.gamelevel and, when that
 * level is unlocked, passes control to the play scene through load. An interstitial ad is
 * requested when the screen opens.
 */
using UnityEngine;

public class SelectioScript : MonoBehaviour {

	int i;
	string lockPrefix = "lock";
	bool AllowtoenterScene;
	public 	GameObject pleasewait;
	// Use this for initialization
	void Start () {
	if(Input.GetKey (KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel-1);
		}
		Debug.Log(PlayerPrefs.GetInt("gamelevel",1));
		// Objects named lock1 to lock10 must exist, because Find returns null otherwise. With
		// saved progress 3, lock1 to lock3 are hidden and lock4 to lock10 are shown.
		for(i=1;i<11;i++)
		{
			if(i<=PlayerPrefs.GetInt("gamelevel",1))
			{	
				GameObject.Find(lockPrefix+i).SetActive(false);
			}
			else
			{
				GameObject.Find(lockPrefix+i).SetActive(true);
			}
				
		}	
		pleasewait.SetActive(false);
		showad();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void loadlevel()
	{
			// Each handler sets gamelevel before the check, so the chosen value stays set even
			// when the level is locked and nothing loads. The mapping is offset by one: loadlevel
			// picks level 1, loadlevel1 picks level 2, and so on up to loadlevel9 for level 10.
			GameManager.Instance.gamelevel=1;
			if(GameManager.Instance.gamelevel<=PlayerPrefs.GetInt("gamelevel",1))
			{
				load ();
			}
	}	
	void loadlevel1()
	{

			GameManager.Instance.gamelevel=2;
			if(GameManager.Instance.gamelevel<=PlayerPrefs.GetInt("gamelevel",1))
			{
				load ();
			}
	}	
	void loadlevel2()
	{

			GameManager.Instance.gamelevel=3;
			if(GameManager.Instance.gamelevel<=PlayerPrefs.GetInt("gamelevel",1))
			{
				load ();
			}
	}	
	void loadlevel3()
	{

			GameManager.Instance.gamelevel=4;
			if(GameManager.Instance.gamelevel<=PlayerPrefs.GetInt("gamelevel",1))
			{
				load ();
			}
	}	
	void loadlevel4()
	{

			GameManager.Instance.gamelevel=5;
			if(GameManager.Instance.gamelevel<=PlayerPrefs.GetInt("gamelevel",1))
			{
				load ();
			}
	}	
	void loadlevel5()
	{

			GameManager.Instance.gamelevel=6;
			if(GameManager.Instance.gamelevel<=PlayerPrefs.GetInt("gamelevel",1))
			{
				load ();
			}
	}
	void loadlevel6()
	{

			GameManager.Instance.gamelevel=7;
			if(GameManager.Instance.gamelevel<=PlayerPrefs.GetInt("gamelevel",1))
			{
				load ();
			}
	}	
		void loadlevel7()
	{

			GameManager.Instance.gamelevel=8;
			if(GameManager.Instance.gamelevel<=PlayerPrefs.GetInt("gamelevel",1))
			{
				load ();
			}
	}	
	void loadlevel8()
	{

			GameManager.Instance.gamelevel=9;
			if(GameManager.Instance.gamelevel<=PlayerPrefs.GetInt("gamelevel",1))
			{
				load ();
			}

	}	
	void loadlevel9()
	{

			GameManager.Instance.gamelevel=10;
			if(GameManager.Instance.gamelevel<=PlayerPrefs.GetInt("gamelevel",1))
			{
				load ();
			}
	}
	void	load()
	{
		// Shows the wait panel, then loads scene 2, the same scene Controlls.gamerestart loads. It
		// also destroys the object named "sound" and sets up the banner.
		pleasewait.SetActive(true);
		Application.LoadLevel(2);
		Destroy (GameObject.Find("sound"));
		AdsHandler.Instance.InitializeAdmobBanner();
	}
	void showad()
	{
		AdsHandler.Instance.ShowAdmobInterstitial();
	}
	void back()
	{
		
		// Returns to scene 0, the scene Controlls.Menu also loads.
		Application.LoadLevel(0);
		AdsHandler.Instance.InitializeAdmobBanner();
	}
}
