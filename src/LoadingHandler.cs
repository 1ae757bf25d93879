/*
 * Creates the loading page prefab on Awake and names the copy "LoadingPage".
 */
using UnityEngine;

public class LoadingHandler : MonoBehaviour {
	public GameObject LoadingPage;

	void Awake(){
	GameObject go = (GameObject)Instantiate (LoadingPage);
		go.name = "LoadingPage";
	}
}
