using UnityEngine;

/// <summary>
/// Camera shake for the falling platform: Tremer() starts it, and while the component is on each
/// frame tilts the camera by a small random angle about z.
/// </summary>
public class CameraTremendo : MonoBehaviour {
	public float intensidade = 2f;
	bool tremendo;

	// Update is called once per frame
	void Update () {
		if(tremendo)
		{
			transform.localRotation = Quaternion.Euler(0f, 0f, Random.Range(-intensidade, intensidade));
		}
	}
	public void Tremer()
	{
		tremendo = true;
	}
}
