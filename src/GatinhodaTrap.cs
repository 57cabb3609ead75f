using UnityEngine;

public class GatinhodaTrap : MonoBehaviour {


	public GameObject Trap;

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
			// Adding a Rigidbody2D lets the trap fall, at four times normal gravity.
			Trap.AddComponent<Rigidbody2D>();
			Trap.GetComponent<Rigidbody2D>().gravityScale = 4f;

		}
	}
}
