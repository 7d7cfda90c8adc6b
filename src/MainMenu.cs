/*
 * Handles the main menu buttons and the back key. GameManager.ismenuclickable acts as a lock:
 * while it is true, every handler guarded by it does nothing, but the exit dialog's yes and no
 * buttons still respond.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public GameObject button;
	void Start()
	{
	}
	//Button Events
	void Update()
	{
		
		// GetKey is true on every frame the key is held, so the lock also stops the dialog from
		// being opened again and again.
		if (Input.GetKey(KeyCode.Escape)) 
		{
			if(!GameManager.Instance.ismenuclickable)
			{
				button.SetActive(false);
				GameManager.Instance.ismenuclickable = true;
				ExitDiaog();
			}
		}
	}
	void morefun()
	{
		if(!GameManager.Instance.ismenuclickable)
		{
			Application.OpenURL ("https://play.google.com/store/search?q=ExampleStudio");
		}
	}
	void Play()
	{
		if(!GameManager.Instance.ismenuclickable)
		{
			Application.LoadLevel(1);
		}
	}
	void modeselect()
	{
		
		if(!GameManager.Instance.ismenuclickable)
		{
			iTween.MoveTo(GameObject.Find("Mode"),iTween.Hash("y",0f,"time",0.5f,"easeType",iTween.EaseType.easeInOutBounce));
			// Locks the other guarded buttons while the mode panel is shown.
			GameManager.Instance.ismenuclickable = true;
			
		}
	}
	void Rateus()
	{
		
		if(!GameManager.Instance.ismenuclickable)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.army.president.rescue");
		}
	}
	void MoreFun()
	{
		if(!GameManager.Instance.ismenuclickable)
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
		}
		
	}
	void ExitDiaog()
	{
		// Slides the exit dialog in to x -1.32; nobtn moves it back out to x 13.
		iTween.MoveTo(GameObject.Find("ExitDialog"),iTween.Hash("x",-1.32f,"time",0.5f,"easeType",iTween.EaseType.linear));
	}
	void yesbtn()
	{
		Application.Quit();
	}
	void nobtn()
	{
		button.SetActive(true);
		GameManager.Instance.ismenuclickable =false;
		iTween.MoveTo(GameObject.Find("ExitDialog"),iTween.Hash("x",13f,"time",0.5f,"easeType",iTween.EaseType.linear));
	}



	
	
}
