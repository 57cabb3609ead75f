using UnityEngine;

public class TrapMorcegos : MonoBehaviour {
	public GameObject Morcegos;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// The player entering the trigger reveals the bats; nothing here hides them again.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.tag=="Player")
		{
			Morcegos.SetActive(true);
		}
	}
}
