using UnityEngine;


/// <summary>
/// Player: Variáveis para condições de computador, iniciando código.
/// </summary>
public class run : MonoBehaviour {
private bool sliceActive;
// Variável que guarda o valor da força do pulo.
public float forcaPulo;

// Variável para receber o componente do player
private Rigidbody2D PlayerRigidbody2D;

// Variável para linha que verifica se o player está no chão.
public bool estaNoChao;

// Vetor de comparação que verifica se o player está no chão.
public Transform chaoVerificador;

// Variável para receber o componente com os sprites do player.
public Transform spritePlayer;

// Variável para receber os valores de animação.
private Animator animator;

// Velocidade do player em movimento.
public float velo;
public GameObject GameOver;
float cont;
// Use this for initialization
void Start () {
PlayerRigidbody2D = this.GetComponent<Rigidbody2D> ();
animator = spritePlayer.GetComponent<Animator>();
}

// Update is called once per frame
void Update () {

// Game over once the runner is at or below this height.
if(transform.position.y <= -6.57f)
{
GameOver.SetActive(true);
this.gameObject.SetActive(false);
}
// Speed grows per frame, not per second, so higher frame rates accelerate faster.
velo += 0.0005f;
//corrida
animator.SetBool("Running",true);
transform.Translate(Vector2.right * velo * Time.deltaTime);

// Comparação feitas com a linha Linecast onde o player recebe o vetor da base, o verificador 
// recebe o vetor do empty object que está na base também e compara com a layer em questão.
// Ela retorna um valor booleano.

estaNoChao = Physics2D.Linecast(transform.position, chaoVerificador.position, 1 << LayerMask.NameToLayer("Grounded"));
animator.SetBool("chao", estaNoChao);


//Mostra o valor booleano no console.
print(estaNoChao);

// Condição para executar o pulo caso o player esteja no chão. 
if (Input.GetButtonDown("Jump") && estaNoChao == true)
{
// Jumping cancels an active slide animation, but the slide timer keeps counting.
PlayerRigidbody2D.AddForce(transform.up * forcaPulo);
animator.SetBool("Slice",false);
}





print(cont);
// Pressing s again while sliding keeps the timer running, so it does not extend the slide.
if(Input.GetKeyDown("s"))
{
animator.SetBool("Slice",true);
sliceActive = true;

}
if(sliceActive)
{
cont = cont + Time.deltaTime;
// After 1.5 seconds the slide ends and the timer is reset for the next one.
if(cont >=1.5f)
{
animator.SetBool("Slice",false);
cont=0;
sliceActive = false;
}

}

}


void OnTriggerEnter2D(Collider2D coll)
{
if(coll.tag == "Stars")
{
coll.gameObject.SetActive(false);
}
}
}
