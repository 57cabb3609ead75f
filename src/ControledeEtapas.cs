/*
 * Streams level sections in and out as the player advances. Each player touch of this trigger sets
 * a flag, and the next Update raises a step counter and runs etapa. Odd steps activate the next
 * section and even steps deactivate an earlier one. Each step except the last moves the trigger
 * further right, so the player meets it again.
 */
using UnityEngine;

public class ControledeEtapas : MonoBehaviour {
	/// <summary>
	/// Sections are indexed 0 to 6. Index k is activated at step 2k-1 and deactivated at step 2k+2;
	/// for example, etapas[1] appears at step 1 and goes away at step 4.
	/// </summary>
	public GameObject[] etapas;
	public GameObject[] gatilhos;
	bool ativaDesativa;
	int cont;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(ativaDesativa==true)
		{
			// The increment comes before etapa, so the first touch runs case 1, and each step runs
			// only once because cont never goes back.
			cont++;
			etapa();
		}
	}
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.tag=="Player")
		{
			ativaDesativa=true;
		}
	}
	public void etapa()
	{
		switch(cont)
		{
		// Each case clears ativaDesativa, so the step runs for a single frame, then moves the
		// trigger to its next x position along the level.
		case 1:
			etapas[1].SetActive(true);
			ativaDesativa=false;
			gameObject.GetComponent<BoxCollider2D>().enabled=false;
			transform.position=new Vector3(137.0986f,0f,0f);
			gameObject.GetComponent<BoxCollider2D>().enabled=true;
			break;
		case 2:
			
			etapas[0].SetActive(false);
			ativaDesativa=false;
			gameObject.GetComponent<BoxCollider2D>().enabled=false;
			transform.position=new Vector3(170.5086f,0f,0f);
			gameObject.GetComponent<BoxCollider2D>().enabled=true;
			break;
		case 3:
			etapas[2].SetActive(true);
			ativaDesativa=false;
			gameObject.GetComponent<BoxCollider2D>().enabled=false;
			transform.position=new Vector3(208.3586f,0f,0f);
			gameObject.GetComponent<BoxCollider2D>().enabled=true;
			break;
		case 4:
			etapas[1].SetActive(false);
			ativaDesativa=false;
			gameObject.GetComponent<BoxCollider2D>().enabled=false;
			transform.position=new Vector3(270.8786f,0f,0f);
			gameObject.GetComponent<BoxCollider2D>().enabled=true;
			break;
		case 5:
			etapas[3].SetActive(true);
			ativaDesativa=false;
			gameObject.GetComponent<BoxCollider2D>().enabled=false;
			transform.position=new Vector3(315.5286f,0f,0f);
			gameObject.GetComponent<BoxCollider2D>().enabled=true;
			break;
		case 6:	
			etapas[2].SetActive(false);
			ativaDesativa=false;
			gameObject.GetComponent<BoxCollider2D>().enabled=false;
			transform.position=new Vector3(358.5486f,0f,0f);
			gameObject.GetComponent<BoxCollider2D>().enabled=true;
			break;
		case 7:
			etapas[4].SetActive(true);
			ativaDesativa=false;
			gameObject.GetComponent<BoxCollider2D>().enabled=false;
			transform.position=new Vector3(408.1986f,0f,0f);
			gameObject.GetComponent<BoxCollider2D>().enabled=true;
			break;
		case 8:
			etapas[3].SetActive(false);
			ativaDesativa=false;
			gameObject.GetComponent<BoxCollider2D>().enabled=false;
			transform.position=new Vector3(479.0786f,0f,0f);
			gameObject.GetComponent<BoxCollider2D>().enabled=true;
			break;
		case 9:
			etapas[5].SetActive(true);
			ativaDesativa=false;
			gameObject.GetComponent<BoxCollider2D>().enabled=false;
			transform.position=new Vector3(509.0586f,0f,0f);
			gameObject.GetComponent<BoxCollider2D>().enabled=true;
			break;
			
		case 10:
			etapas[4].SetActive(false);
			ativaDesativa=false;
			gameObject.GetComponent<BoxCollider2D>().enabled=false;
			transform.position=new Vector3(703.5087f,0f,0f);
			gameObject.GetComponent<BoxCollider2D>().enabled=true;
			break;
		case 11:
			etapas[6].SetActive(true);
			ativaDesativa=false;
			gameObject.GetComponent<BoxCollider2D>().enabled=false;
			transform.position=new Vector3(741.3787f,0f,0f);
			gameObject.GetComponent<BoxCollider2D>().enabled=true;
			break;
		// The final step does not move the trigger. A further touch only raises cont to 13, which
		// matches no case.
		case 12:
			etapas[5].SetActive(false);
			ativaDesativa=false;
			break;
		}
	}
}
