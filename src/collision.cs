using UnityEngine;

public class collision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Reaching this trigger as the player object named AdvancedPlayerMobile wins the level;
	/// Controlls.Update reacts next frame.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		
		if(other.gameObject.name == "AdvancedPlayerMobile")
		{
			GameManager.Instance.gamewin = true;
		}

	}
}
