/*
 * Rolls sideways at speedy, starting to the left because direcao defaults to false, and reverses
 * each time it collides with an object tagged Pedras.
 */
using UnityEngine;

public class Roda : MonoBehaviour {
	float time;
	float tempoGirando;
	bool direcao;
	public float speedy;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (direcao == true) {

			transform.Translate (Vector2.right * (speedy) * Time.deltaTime);
		
		}
	else if(direcao == false) {

			transform.Translate (Vector2.left * (speedy) * Time.deltaTime);
		
		}



			}
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag=="Pedras")
		{direcao = !direcao;
		}
	}
}
