/*
 * On the first run it sets the "firsttime" flag and resets saved level progress to 1.
 */
using UnityEngine;


public class LockInApps : MonoBehaviour {

	// Use this for initialization
	void Start () {
	if(PlayerPrefsX.GetBool("firsttime",false)==false)
		{	
			PlayerPrefsX.SetBool("firsttime",true);
		PlayerPrefs.SetInt("gamelevel",1);
		
			}
}
}
