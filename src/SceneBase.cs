using UnityEngine;
using System;

public class SceneBase : MonoBehaviour
{
	public string sceneName; // [parecido com a hierarquia de uma tela.] 
	
	void Start ()
	{
		// An unnamed scene is logged under a default name instead of an empty one.
		if(String.IsNullOrEmpty(sceneName))
			sceneName = "Indefinido";

		if(GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen(sceneName);
	}
}
