using UnityEngine;

public class LoadGame : MonoBehaviour {

	public Transform game;

	// Use this for initialization
	void Start () {
		GameObject newGame = GameObject.FindGameObjectWithTag("GamePlay");
		// Spawn only when no object tagged GamePlay exists yet.
		if (newGame == null)
		{
			Instantiate(game, game.position, game.rotation).name= "Game4";
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
