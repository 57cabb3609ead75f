using UnityEngine;

public class Luz : MonoBehaviour {
	public float velo;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Speed grows by 0.0005 per frame, so the gain depends on frame rate: about 0.03 per
		// second at 60 fps.
		transform.Translate (Vector2.right * velo * Time.deltaTime);
		velo += 0.0005f;

	}
}
