/*
 * Toggles pause from the escape key or a UI call to OnPause. Pausing freezes time, swaps the
 * button sprite, hides the jump and slide buttons, shows img and stops the music; unpausing
 * reverses each of these.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pause : MonoBehaviour {

	public Image image;
	public Sprite Play,Paused;
	public GameObject Bjump, Bslide, img;
	public AudioClip Buttons;
	bool Pausar;



	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown("escape"))

		{
			OnPause();
			
		}
		
	}
	public void OnPause()
	{
		Pausar = !Pausar;
		
		if (Pausar) {
			
			SoundManager.instance.PlaySingle (Buttons);
			image.sprite = Play;
			// A timeScale of 0 stops movement driven by deltaTime, but Update still runs, so
			// escape keeps working while paused.
			Time.timeScale = 0f;
			Bjump.SetActive (false);
			Bslide.SetActive (false);
			img.SetActive (true);
			SoundManager.instance.musicSource.Stop();
		}
		else{
			
			SoundManager.instance.PlaySingle (Buttons);
			image.sprite = Paused;
			Time.timeScale = 1f;
			Bjump.SetActive (true);
			Bslide.SetActive (true);
			img.SetActive(false);
			SoundManager.instance.musicSource.Play();
			
		}
		
	}
}
