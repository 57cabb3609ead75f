/*
 * A platform that starts the camera shake when the player lands on it. After 1.1 seconds it resets
 * the camera rotation, turns off the shake and adds a Rigidbody2D so it falls. It deactivates
 * itself once it is below y -5.
 */
using UnityEngine;

public class PlataformaCai : MonoBehaviour {
	bool cair;
	float cont;
	public GameObject camerat;

	// Use this for initialization
	void Start () {
		cair = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.y< -5f)
		{
			gameObject.SetActive(false);
		}


		if(cair==true)
		{
			cont+=Time.deltaTime;
			if(cont>=1.1f)
			{
				camerat.transform.localRotation = Quaternion.identity;
				camerat.GetComponent<CameraTremendo>().enabled = false;
				gameObject.AddComponent<Rigidbody2D>();
				cair = false;
				cont=0f;
			}
		}
	}
	void OnCollisionEnter2D(Collision2D coll)
	{
		
		if(coll.gameObject.tag=="Player")
		{
			cair = true;
			camerat.GetComponent<CameraTremendo>().enabled = true;
			camerat.GetComponent<CameraTremendo>().Tremer();

		}
	}

}
