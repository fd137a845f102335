/*
 * Each difficulty button, when clicked, hides all the difficulty buttons, stores its own value (1
 * easy, 2 hard) on Controller and then starts the game; in multiplayer the buttons are hidden at
 * startup.
 */
using UnityEngine;

namespace TicTacToe {
	public class DifficultyButton : MonoBehaviour {

	public GameObject Controller;
	[SerializeField]
	private int difficulty;

	void Start(){
		if(Controller.GetComponent<Controller>().multiplayer){
			Controller.GetComponent<Controller>().RemoveDifficultyButtons();
		}
	}
	void OnMouseDown(){
		Controller.GetComponent<Controller>().RemoveDifficultyButtons();
		Controller.GetComponent<Controller>().difficulty = difficulty;
		Controller.GetComponent<Controller>().StartGame();
	}

}
}
