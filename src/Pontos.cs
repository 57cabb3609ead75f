using UnityEngine;
using UnityEngine.UI;

public class Pontos : MonoBehaviour {

	bool AtivaContador;
	float Pontuacao;
	public Text MarcaPontos;

	// Use this for initialization
	void Start () {
		AtivaContador=true;

	}
	
	// Update is called once per frame
	void Update () {
		// The score is the x position shown in whole metres; for example, 137.6 displays "138 m".
		Pontuacao = transform.position.x;
		MarcaPontos.text = Pontuacao.ToString("f0")+" m " ;
	}
}
