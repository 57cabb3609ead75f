/*
 * A boss that wakes when the player enters its trigger, then moves right at the player's speed
 * while its six lives count down on a timer. Every 2.2 seconds of the attack cycle it fires one
 * random fireball pattern, spends a life and hides one health icon. After the last life it stops
 * attacking, drifts up and right, and destroys itself once above y 10.
 */
using UnityEngine;

public class BOss : MonoBehaviour {
	public GameObject Boss;
	public GameObject Sombra;
	public GameObject Poder;
	public GameObject Efeito;
	
	public GameObject playerVelo;
	float cont;
	float veloci;
	float contrandom;
	int valorpoder;
	bool gatilho;
	public GameObject[] BoladeFogo;
	Animator anipoder;
	public GameObject[] vidaBoss;
	/// <summary>
	/// Counts down from 6, and each decrement indexes vidaBoss, so that array needs at least six
	/// entries (indices 5 down to 0).
	/// </summary>
	private int qtdVida=6;

	void Start () 
	{
		gatilho = false;
		anipoder = Poder.GetComponent<Animator>();
	}

	void Update () 
	{
		if(gatilho)
		{
			// Speed is read each frame, so the boss keeps the player's current pace.
			veloci = playerVelo.GetComponent<run>().velo;
			transform.Translate(Vector2.right * veloci * Time.deltaTime);
			cont+=Time.deltaTime;
			// The boss, shadow and power objects appear 0.15 s after the trigger and are set
			// active again every frame after that.
			if(cont>=0.15f)
			{
				Boss.SetActive(true);
				Sombra.SetActive(true);
				Poder.SetActive(true);
			}
			if(contrandom>=0.8f)
			{
				anipoder.SetBool("BossAtaque",true);
			}
			contrandom+=Time.deltaTime;
			// contrandom resets to 0 here, so the attack flag is set from 0.8 s into each 2.2 s
			// cycle. The decrement comes before the index, so the first attack hides vidaBoss[5].
			if(contrandom>=2.2f && qtdVida>=1)
			{	
				sorteiodeAtaques();
				contrandom = 0f;
				qtdVida --;
				vidaBoss[qtdVida].SetActive(false);
			}
			if(qtdVida <= 0)
			{
				gatilho = false;
			}
		}
		// This runs only after all lives are spent. veloci keeps the last player speed read while
		// gatilho was true.
		if(qtdVida <= 0&&gatilho==false)
		{
			anipoder.SetBool("BossAtaque",false);
			transform.Translate(Vector2.right * veloci * Time.deltaTime);
			transform.Translate(Vector2.up * 2f * Time.deltaTime);
			if(transform.position.y >10f)
			{
				Destroy(gameObject);
			}
		}
	}
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.tag=="Player")
		{
			gatilho = true;
			Efeito.SetActive(true);
			// Turning the collider off stops later contacts from firing the trigger again.
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
		}
	}
	public void sorteiodeAtaques()
	{
		// Random.Range with int bounds excludes the max, so valorpoder is 0, 1 or 2. The patterns
		// together use BoladeFogo indices 0 to 5.
		valorpoder = Random.Range(0, 3);
		switch(valorpoder)
		{
			case 0:
				this.BoladeFogo[0].SetActive(true);
				this.BoladeFogo[1].SetActive(true);
				this.BoladeFogo[2].SetActive(true);
				break;
			case 1:
				this.BoladeFogo[3].SetActive(true);
				this.BoladeFogo[4].SetActive(true);
				this.BoladeFogo[5].SetActive(true);
				break;
			case 2:
				this.BoladeFogo[0].SetActive(true);
				this.BoladeFogo[3].SetActive(true);
				this.BoladeFogo[4].SetActive(true);
				break;
		
		}
	}
}
