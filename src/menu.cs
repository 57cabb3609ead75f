using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Menu buttons call play and quit; both start the click sound before leaving the scene.
/// </summary>
public class menu : MonoBehaviour {
public AudioSource efxSource;

// Use this for initialization
void Start () {
	
}

// Update is called once per frame
void Update () {
if(Input.GetKeyDown("escape"))
{
Application.Quit();
}
	
}
public void play(){
efxSource.Play();
Application.LoadLevel("Load");

}
public void options(){
}
public void quit(){
efxSource.Play();
Application.Quit();

}
}
