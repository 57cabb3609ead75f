using UnityEngine;
using UnityEngine.UI;

public class Pontos : MonoBehaviour {

	bool AtivaContador;
	float Potuacao;
	public Text MarcaPontos;

	// Use this for initialization
	void Start () {
		AtivaContador=true;

	}
	
	// Update is called once per frame
	void Update () {
		// The score is the x position shown in whole metres; for example, 137.6 displays "138 m".
		Potuacao = transform.position.x;
		MarcaPontos.text = Potuacao.ToString("f0")+" m " ;
	}
}
