using UnityEngine;

public class HowToPlayEventHandler : MonoBehaviour {
	
	public AudioSource ClickAudio;
	
	void Start () {
		UICamera.genericEventHandler = gameObject;
	}
	
	void OnClick()
	{
		ClickAudio.Play();
		SingletonPlayerPref.Instance.ShouldFadeIn = false;
		//funcion que hace lo mismo que el inspector de unity eventhandler
		UICamera.genericEventHandler = null;
		SingletonPlayerPref.Instance.TutorialShowedToPlayer = true;
		Application.LoadLevel("GamePlay");
	}
}
