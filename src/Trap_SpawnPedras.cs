using UnityEngine;

public class Trap_SpawnPedras : MonoBehaviour {
	public GameObject[] Pedras;
	bool Ativar;
	int cont;
	public int PedrasRolando;
	float timespwn;
	// Use this for initialization
	void Start () {
		Ativar =false;
	
	}
	
	// Update is called once per frame
	void Update () {
		// The index is 0 to 2, so Pedras needs at least three prefabs.
		int sorteio = Random.Range (0, 3);
		timespwn+=Time.deltaTime;
		// The timer also runs before activation, so the first rock can appear as soon as the
		// player enters.
		if(timespwn>=1.8f)
		{

		// Spawns PedrasRolando rocks in all; for example, 3 gives three.
		if(cont<PedrasRolando)
			{
				if(Ativar)
					{
					
					Instantiate(this.Pedras[sorteio], transform.position, transform.rotation);
					timespwn = 0f;
					cont++;
					}

				}
		}
	}
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.tag=="Player")
		{
			Ativar = true;
		}
	}
}
