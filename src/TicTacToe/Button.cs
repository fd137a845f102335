/*
 * Handles one tic-tac-toe cell. A click claims it for the cross player, or for the circle player
 * in multiplayer, when the shared Controller allows it. The click plays a sound, triggers an
 * animation and sets canPlay false. CrossMove and CircleMove pass the turn on and run the win
 * check. CircleSound plays the circle clip for moves made by the AI.
 */
using UnityEngine;

namespace TicTacToe {
	public class Button : MonoBehaviour {

	public GameObject Controller;
	public bool occupied = false;
	/// <summary>
	/// 0 means empty, 1 means cross and 2 means circle; Controller.Check and the AI compare these
	/// values.
	/// </summary>
	public int occupiedBy = 0;
	public Animator tic;

	[SerializeField]
	private AudioClip crossAudio;
	[SerializeField]
	private AudioClip circleAudio;

	void Start(){
		tic = GetComponent<Animator>();
	}

	void OnMouseDown(){
		if (!occupied){
			if (!Controller.GetComponent<Controller>().win){
				if (Controller.GetComponent<Controller>().playerTurn && !Controller.GetComponent<Controller>().aiTurn
				&& Controller.GetComponent<Controller>().canPlay){
					AudioSource.PlayClipAtPoint(crossAudio, transform.position);
					occupied = true;
					occupiedBy = 1;
					tic.SetTrigger("Cross");
					// canPlay stays false until CrossMove or CircleMove sets it again, so further
					// clicks are ignored in the meantime.
					Controller.GetComponent<Controller>().canPlay = false;
				} else if (!Controller.GetComponent<Controller>().playerTurn && Controller.GetComponent<Controller>().multiplayer
				&& Controller.GetComponent<Controller>().canPlay){
					AudioSource.PlayClipAtPoint(circleAudio, transform.position);
					occupied = true;
					occupiedBy = 2;
					tic.SetTrigger("Circle");
					Controller.GetComponent<Controller>().canPlay = false;
				}
			}
		}
	}

	public void CircleSound(){
		AudioSource.PlayClipAtPoint(circleAudio, transform.position);
	}

	public void CrossMove(){
		Controller.GetComponent<Controller>().playerTurn = false;
		Controller.GetComponent<Controller>().CheckScore();
		// In single player with no winner, the AI takes over through the vrouw animator's Play
		// trigger; otherwise the board reopens for the next click.
		if (!Controller.GetComponent<Controller>().multiplayer && !Controller.GetComponent<Controller>().win){
			Controller.GetComponent<Controller>().aiTurn = true;
			Controller.GetComponent<Controller>().vrouw.SetTrigger("Play");
		} else {
			Controller.GetComponent<Controller>().canPlay = true;
		}
	}

	public void CircleMove(){
		// The circle turn ends by giving the move back to the cross player and reopening the board
		// before the win check.
		Controller.GetComponent<Controller>().playerTurn = true;
		Controller.GetComponent<Controller>().canPlay = true;
		Controller.GetComponent<Controller>().CheckScore();
	}
}
}
