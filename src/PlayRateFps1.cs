/*
 * Shows a rate prompt: ShowPlayRate saves the game state and enters RATE; Close moves to QGAMEOVER
 * and hides the panel, and Rate calls GameManager.RateGame.
 */
using UnityEngine;

public class PlayRateFps1 : MonoBehaviour {

    public static PlayRateFps1 playRateScript;

    public GameObject playRateFps1;
    private GameState preState;

    void Start () {
        // The static playRateScript stays null until Start has run.
        playRateScript = this;
    }
	
	void Update () {
	
	}

	public void ShowPlayRate() {
		preState=GameR.gameState;
		GameR.gameState=GameState.RATE;
		playRateFps1.SetActive (true);
	}

	public void PlayRateBtnResponse() {
		string btnname = BtnClick.btnname;
        switch (btnname) {
            case "Close":
            GameR.SetGameState(GameState.QGAMEOVER);
            playRateFps1.SetActive (false);
            break;
            case "Rate":
            GameManager.RateGame();   
            break;
        }
	}

}
