using UnityEngine;

public class GatinhoTrapBoladeFerro : MonoBehaviour {

	public GameObject bolaFerro;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	/// <summary>
	/// Player contact shows the iron ball; it is never hidden here.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.tag=="Player")
		{
			bolaFerro.SetActive(true);


		}
	}
}
