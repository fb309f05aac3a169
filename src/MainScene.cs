using UnityEngine;

using Framework;
using IapExtension;

public class MainScene : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		MainSceneInit ();
	}

	/// <summary>
	/// Game setup starts from this scene's Start, once per scene load.
	/// </summary>
	void MainSceneInit()
	{
		GameManager.Instance.GameInit ();
	}	

	// Update is called once per frame
	void Update () 
	{
	
	}
}
