/*
 * A ground enemy that walks along its local left and turns 180 degrees around y every
 * duracaoPosicao seconds, so the local-space Translate reverses and it paces back and forth.
 */
using UnityEngine;

public class In_chao : MonoBehaviour {
	float time;
	float tempoVoando;
	bool direcao;
	public float speedy;
	public float duracaoPosicao;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (Vector2.left * (speedy) * Time.deltaTime);
		if (direcao==true){
			transform.eulerAngles = new Vector2(0,180f);
		} 
		else{
			transform.eulerAngles = new Vector2(0,0f);
		}
		tempoVoando += Time.deltaTime;
		if (tempoVoando>=duracaoPosicao){
			tempoVoando = 0;
			direcao = !direcao;
			
		}
	}

}
