/*
 * Grows by 0.06 per axis for each estrelas object it touches and destroys that object. Once its x
 * scale reaches 3, it sets the shared static flag ativa2 and drifts up and left.
 */
using UnityEngine;

public class brilho: MonoBehaviour {
	bool ativa;
	float velocidade=2f;

	public static bool ativa2;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(transform.localScale.x >=3)
				{
			ativa2= true;

			transform.Translate (Vector2.up * 0.1f * Time.deltaTime);
			transform.Translate (Vector2.left * 0.1f * Time.deltaTime);

				}
	}
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.tag=="estrelas")
		{
			transform.localScale += new Vector3(0.06f,0.06f, 0);

			Destroy(coll.gameObject);
		}
	
	}
}
