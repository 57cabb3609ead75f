/*
 * Plays the finish music when the player touches this object. Once an object tagged estrelas
 * touches it, it shows efeito01 and drifts slowly up and right every frame from then on.
 */
using UnityEngine;

public class Final : MonoBehaviour {

	public GameObject playerbool;
	public GameObject  efeito01;

	bool ativa;
	public AudioSource musicSourceFinish;




	// Use this for initialization 
	void Start () {

	}
	
	// Update is called once per frame 
	void Update () {
		if(ativa == true)
		{
			efeito01.SetActive(true);
			
			transform.Translate (Vector2.up * 0.1f * Time.deltaTime);
			transform.Translate (Vector2.right * 2 * Time.deltaTime);

		}
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.tag=="Player")
		{
			musicSourceFinish.Play();

		}
		if(coll.tag=="estrelas")
		{
			ativa = true;

		}

	}


}
