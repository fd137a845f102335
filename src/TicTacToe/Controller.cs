/*
 * Runs the tic-tac-toe board for one or two players. It shows the grid once a difficulty is
 * chosen, or straight away in multiplayer. After each move it checks the eight winning lines to
 * draw a coloured line, or detects a tie. For the AI it picks either a random free cell or a
 * win-then-block move. Cell state lives in each Button's occupied and occupiedBy fields, and the
 * turn flags playerTurn, aiTurn and canPlay are shared with Button.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TicTacToe {
	public class Controller : MonoBehaviour {

	[SerializeField]
	private GameObject[] grid;
	[SerializeField]
	private GameObject[] DifficultyButtons;

	public bool multiplayer;
	private bool difficultySelect;
	public bool playerTurn = true;
	public bool canPlay = true;

	int winSum;
	public bool aiTurn = false;
	public int difficulty;

	/// <summary>
	/// Holds the eight winning lines: rows at indexes 0 to 2, columns at 3 to 5 and diagonals at 6
	/// and 7. The index is also the DrawLine case.
	/// </summary>
	int[][] potentialPositions = new int[8][]{
		new int[]{0, 1, 2}, new int[]{3, 4, 5}, new int[]{6, 7, 8}, new int[]{0, 3, 6},
		new int[]{1, 4, 7}, new int[]{2, 5, 8}, new int[]{0, 4, 8}, new int[]{6, 4, 2}};

	public bool win;

	[SerializeField]
	private AudioClip lineSound;

	[SerializeField]
	private GameObject overlay;

	[SerializeField]
	private Animator lines;

	//2d ai
	[SerializeField]
	public Animator vrouw;


	[SerializeField]
	private GameObject[] gridLines;

	private bool canWin;
	private bool canBlock;

	[SerializeField]
	private GameObject lineDing;

	void Start(){
		// vrouw is fetched only in single player, where CrossMove uses it to start the AI turn.
		if (!multiplayer){
			vrouw = GetComponent<Animator>();
		}

		// Multiplayer has no difficulty step, so the grid lines and cells are shown and made
		// clickable at once.
		if (multiplayer){
			for (int i = 0; i < gridLines.Length; i++){
				gridLines[i].GetComponent<SpriteRenderer>().enabled = true;
			}
			difficultySelect = false;
			for (int i = 0; i < grid.Length; i++){
				grid[i].GetComponent<BoxCollider2D>().enabled = true;
				grid[i].GetComponent<SpriteRenderer>().enabled = true;
			}
		}

		if (difficultySelect){
			for (int i = 0; i < grid.Length; i++){
				grid[i].GetComponent<BoxCollider2D>().enabled = false;
				grid[i].GetComponent<SpriteRenderer>().enabled = false;
			}
		}
	}

	public void RemoveDifficultyButtons(){
		lineDing.GetComponent<SpriteRenderer>().enabled = false;
		for (int i = 0; i < DifficultyButtons.Length; i++){
			DifficultyButtons[i].GetComponent<SpriteRenderer>().enabled = false;
			DifficultyButtons[i].GetComponent<BoxCollider2D>().enabled = false;

			if (!multiplayer){
				GetComponent<SpriteRenderer>().enabled = true;
			}
		}
	}

	public void StartGame(){
		for (int i = 0; i < grid.Length; i++){
			grid[i].GetComponent<BoxCollider2D>().enabled = true;
			grid[i].GetComponent<SpriteRenderer>().enabled = true;
		}
		for (int i = 0; i < gridLines.Length; i++){
			gridLines[i].GetComponent<SpriteRenderer>().enabled = true;
		}
		playerTurn = true;
	}

	/// <summary>
	/// Scans the lines in order and stops at the first full one. It then disables every cell
	/// collider so no cell takes more clicks. win is also set on a tie, so it means the game is
	/// over rather than that someone won.
	/// </summary>
	public void CheckScore(){
		for (int i = 0; i < potentialPositions.Length; i++){
			winSum = Check(potentialPositions[i][0], potentialPositions[i][1], potentialPositions[i][2]);
			if (winSum == 2){
				for (int j = 0; j < grid.Length; j++){
					grid[j].GetComponent<BoxCollider2D>().enabled = false;
				}
				DrawLine(i, 2);
				print("player 2 wins");
				win = true;
				return;
			} else if (winSum == 1){
				for (int j = 0; j < grid.Length; j++){
					grid[j].GetComponent<BoxCollider2D>().enabled = false;
				}
				DrawLine(i, 1);
				win = true;
				print ("player 1 wins");
				return;
			}
		}
		// This point is reached only when no line is complete; a board with no free cells then
		// counts as a tie, the one path here that creates the overlay.
		if (CheckPossibleMoves() == 0) {
			for (int i = 0; i < grid.Length; i++) {
				grid[i].GetComponent<BoxCollider2D>().enabled = false;

			}
			win = true;
			print("tied");

			Instantiate(overlay);
			return;
		}
	}

		//return amount of moves that the ai can play.
	private int CheckPossibleMoves(){
		int returnValue = 0;
		for (int i = 0; i < grid.Length; i++){
			if (!grid[i].GetComponent<Button>().occupied){
				returnValue++;
			}
		}
		return returnValue;
	}

		//Draw the line if a winner has been determined.
	public void DrawLine(int i, int p){
		AudioSource.PlayClipAtPoint(lineSound, transform.position);
		// Player 2 (circle) lines are drawn red and any other player's lines green.
		if (p == 2){
			lines.GetComponent<Renderer>().material.color = Color.red;
		} else {
			lines.GetComponent<Renderer>().material.color = Color.green;
		}
		switch (i){
		case 0:
			lines.SetTrigger("upper");
			break;
		case 1:
			lines.SetTrigger("middle");
			break;
		case 2:
			lines.SetTrigger("bottom");
			break;
		case 3:
			lines.SetTrigger("toplefttobottomleft");
			break;
		case 4:
			lines.SetTrigger("uppermiddletobottom");
			break;
		case 5:
			lines.SetTrigger("toprighttobottomright");
			break;
		case 6:
			lines.SetTrigger("topleftdiagonal");
			break;
		case 7:
			lines.SetTrigger("toprightdiagonal");
			break;
		// Any index outside 0 to 7 falls back to the upper-row animation.
		default:
			lines.SetTrigger("upper");
			break;
		}
	}

	public void AiMove(){
		if (CheckPossibleMoves() != 0){
			// 1 selects random play and 2 the win-then-block search; any other value leaves the
			// turn unplayed. A full board skips both.
			if (difficulty == 1) {
				EasyAiMove();
			} else if (difficulty == 2) {
				HardAiMove();
			}
		}
	}

		//make a random move on a random free space
	void EasyAiMove(){
		List<int> list = new List<int>();
		for (int i = 0; i < grid.Length; i++){
			if (!grid[i].GetComponent<Button>().occupied){
				list.Add(i);
			}
		}
		// Random.Range with int bounds excludes the upper bound, so each free index is equally
		// likely. The list is not empty because AiMove checks for free cells first.
		AiPlace(grid[list[Random.Range(0, list.Count)]]);
	}

	void HardAiMove(){
			//first check whether ai can win, otherwise, block player
		if (!canBlock){
			// Tries a circle in each free cell of each line and keeps it if the line then holds
			// only circles. For example, if cells 0 and 1 hold 2 and cell 2 is free, the loop
			// skips the two taken cells on line {0,1,2}, marks cell 2, gets 2 from Check and plays
			// there.
			for (int i = 0; i < potentialPositions.Length; i++){
				for (int j = 0; j < potentialPositions[i].Length; j++){
					if (!grid[potentialPositions[i][j]].GetComponent<Button>().occupied){
						grid[potentialPositions[i][j]].GetComponent<Button>().occupiedBy = 2;
						int result = Check(potentialPositions[i][0], potentialPositions[i][1], potentialPositions[i][2]);
						if (result == 2){
							canWin = true;
							AiPlace(grid[potentialPositions[i][j]]);
							return;
						} else {
							// The trial mark is undone so Check and later scans see the cell as
							// empty again.
							grid[potentialPositions[i][j]].GetComponent<Button>().occupiedBy = 0;
						}
					}
				}
			}
		}

		if (!canWin){
			// Repeats the scan with a cross as the trial mark; a line that would then be all
			// crosses is one the player could finish, so the AI takes that cell to block it.
			for (int i = 0; i < potentialPositions.Length; i++){
				for (int j = 0; j < potentialPositions[i].Length; j++){
					if (!grid[potentialPositions[i][j]].GetComponent<Button>().occupied){
						grid[potentialPositions[i][j]].GetComponent<Button>().occupiedBy = 1;
						int result = Check(potentialPositions[i][0], potentialPositions[i][1], potentialPositions[i][2]);
						if (result == 1 && !canBlock){
							canBlock = true;
							AiPlace(grid[potentialPositions[i][j]]);
							return;
						} else {
							grid[potentialPositions[i][j]].GetComponent<Button>().occupiedBy = 0;
						}
					}
				}
			}
		}

		// With no winning or blocking cell found, the move falls back to a random free cell.
		if (!canWin && !canBlock){
			EasyAiMove();
		}
	}

	/// <summary>
	/// Completes an AI move: canBlock is cleared for the next turn, the cell is marked for player
	/// 2, and aiTurn is released. playerTurn and canPlay are set by Button.CircleMove, not here.
	/// </summary>
	void AiPlace(GameObject b){ //'resets' AI for another turn
		canBlock = false;
		b.GetComponent<Button>().occupied = true;
		b.GetComponent<Button>().occupiedBy = 2;
		aiTurn = false;
		b.GetComponent<Button>().CircleSound();
		b.GetComponent<Button>().tic.SetTrigger("Circle");
	}

	int Check(int index1, int index2, int index3){ //returns 2 if player 2 holds the whole line, 1 if player 1 does, otherwise 0
		// Only occupiedBy is read, so the temporary marks set in HardAiMove are enough to test a
		// line.
		if (grid[index1].GetComponent<Button>().occupiedBy == 2 &&
			grid[index2].GetComponent<Button>().occupiedBy == 2 &&
			grid[index3].GetComponent<Button>().occupiedBy == 2){
			return 2;
		} else if (grid[index1].GetComponent<Button>().occupiedBy == 1 &&
			grid[index2].GetComponent<Button>().occupiedBy == 1 &&
			grid[index3].GetComponent<Button>().occupiedBy == 1){
			return 1;
		} else {
			return 0;
		}
	}
}
}
