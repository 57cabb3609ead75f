using UnityEngine;

/// <summary>
/// Flying enemy that bobs, moving down for duracaoPosicao seconds, then up for the same time.
/// </summary>
public class In_Voador01 : MonoBehaviour {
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

		if (direcao==true) {
			
			transform.Translate (Vector2.up * (speedy) * Time.deltaTime);
		} else {
			
			transform.Translate (Vector2.down * (speedy) * Time.deltaTime);
		}
		tempoVoando += Time.deltaTime;
		// For example, speedy 2 with duracaoPosicao 1.5 gives a 3-unit swing. direcao starts
		// false, so it moves down first.
		if (tempoVoando>=duracaoPosicao){
			tempoVoando = 0;
			direcao = !direcao;

		}
	}
}
