/*
 * Each frame moves 0.1*deltaTime of the remaining distance toward the object tagged brilhoo and
 * keeps its own z.
 */
using UnityEngine;

public class estrelas: MonoBehaviour {


	Transform Brilho;
	float time;
	float tempoVoando;
	bool direcao;
	float speedy;
	float duracaoPosicao;


	// Use this for initialization
	void Start () {

		duracaoPosicao = Random.Range(1f, 2.2f);
		speedy = Random.Range(1f, 2.5f);

		// The target is looked up only once here, so Update depends on an object with that tag
		// existing at start.
		Brilho = GameObject.FindGameObjectWithTag("brilhoo").transform;

	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos=new Vector3 (Brilho.position.x ,Brilho.position.y, transform.position.z);
		transform.position=Vector3.Lerp(transform.position, pos, 0.1f*Time.deltaTime);

	}
	
}
