using UnityEngine;

public class Load : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Loads "level-01" in the background; the scene name must match the build settings.
		Application.LoadLevelAsync("level-01");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
