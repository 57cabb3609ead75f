/*
 * Follows the player's x with a 4-unit lead, easing toward it each frame, and never lets the
 * camera x drop below 4.78.
 */
using UnityEngine;

public class Camera : MonoBehaviour {

	private Transform player;
	bool MorreuPlayer;
	public float velocidade=10f;

	void Start()
	{
		player=GameObject.FindGameObjectWithTag("Player").transform;

	}
	

	void Update() {
		
		// The Lerp factor is velocidade*deltaTime: at 10 and 60 fps that is about 0.17, so the
		// camera closes about a sixth of the gap per frame.
		Vector3 pos=new Vector3 (player.position.x+4, transform.position.y, transform.position.z);
		transform.position=Vector3.Lerp(transform.position, pos, velocidade*Time.deltaTime);

		if(transform.position.x < 4.78f )
				transform.position=new Vector3 (4.78f,transform.position.y,transform.position.z);
	
	}

}
