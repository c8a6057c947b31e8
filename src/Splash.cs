using UnityEngine;

public class Splash : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// The start scene loads two seconds after the splash appears.
		Invoke("GoStartScene", 2);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void GoStartScene()
	{
		Application.LoadLevel("Start");
	}
}
