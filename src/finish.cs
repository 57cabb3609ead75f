using UnityEngine;

public class finish : MonoBehaviour {

	public AudioSource musicFinish;


	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.tag=="Player")
		{
			// Plays the finish music every time the player enters this trigger.
			musicFinish.Play();

		}
	}
}
