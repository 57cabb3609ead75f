using UnityEngine;

public class SpwnBoladeFogo : MonoBehaviour {

	public GameObject BoladeFogo;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spawns one fireball on its first active frame, then disables itself; each reactivation
		// fires again.
		Instantiate(this.BoladeFogo, transform.position, transform.rotation);
		gameObject.SetActive(false);
	}
}
