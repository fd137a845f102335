/*
 * Runs the shared level-screen GUI. It marks the difficulty button for the global setting and
 * shows the next and previous level buttons from the generator's min and max flags. It forwards
 * level clicks to the generator and hides itself while the scene fade runs out.
 */
using UnityEngine;
using UnityEngine.UI;

namespace General
{
	public class DefaultGUI : MonoBehaviour {

		#region editörden_veririlenler

		[SerializeField]//sahne değiştiriyor mu. mesela main gui'mz varmı
		private bool loadScene;

		[SerializeField]
		private bool disableDifficuly;

		//geri dönülecek sahne
		[SerializeField]
		public string scene;
		#endregion

		[SerializeField]
		private GameObject[] difficultyButtons;
		/// <summary>
		/// Index into difficultyButtons of the button currently toggled on; DifficultyButtonClick
		/// toggles it off before toggling the new one.
		/// </summary>
		private int curToggled;


		[SerializeField]
		private GameObject generator;

		[SerializeField]
		private GameObject nextLevelButton;
		[SerializeField]
		public GameObject previousLevelButton;
		private bool previousLevel;
		private Slide.Generator generatorComponent;

		void Awake() {
			// Skipped on the main menu and the purchase screen. Elsewhere the HARD case needs
			// three buttons, and any other difficulty value falls back to the first button.
			if(!TransitionFade.isMainMenu && Application.loadedLevelName != "PurchaseScreen") {
				switch(SlideGlobals.difficulty) {
                    //kolaylık zorluğu
                case Difficulty.EASY:
					difficultyButtons[0].GetComponent<DifficultyButton>().Toggle();
					curToggled = 0;
					break;
				case Difficulty.NORMAL:
					difficultyButtons[1].GetComponent<DifficultyButton>().Toggle();
					curToggled = 1;
					break;
				case Difficulty.HARD:
					difficultyButtons[2].GetComponent<DifficultyButton>().Toggle();
					curToggled = 2;
					break;
				default:
					difficultyButtons[0].GetComponent<DifficultyButton>().Toggle();
					curToggled = 0;
					break;
				}
			}
		}

		void Start() {
            //generator mı dendi?
			if(generator != null) {
				previousLevelButton.SetActive(false);
				generatorComponent = generator.GetComponent<Slide.Generator>();
				ButtonCheck();
			}
		}

		public void ButtonCheck() {
			// Max level is checked first, so if the generator reports both flags, the next button
			// is hidden.
			if(generatorComponent.isMaxLevel) {
				nextLevelButton.SetActive(false);
				previousLevelButton.SetActive(true);
			} else if(generatorComponent.isMinLevel) {
				nextLevelButton.SetActive(true);
				previousLevelButton.SetActive(false);
			} else {
				nextLevelButton.SetActive(true);
				previousLevelButton.SetActive(true);
			}
		}

		public void BackButtonClick() {
			if(loadScene) {
				TransitionFade.FadeAndLoadScene(scene);
			}
		}

		public void NextLevelClick() {
			generatorComponent.NextLevel();
			ButtonCheck();
		}

		public void PreviousLevelClick() {
			generatorComponent.PreviousLevel();
			ButtonCheck();
		}

		/// <summary>
		/// Changes no global setting; it only moves the toggled mark between buttons.
		/// </summary>
		public void DifficultyButtonClick(int d) {
			difficultyButtons[curToggled].GetComponent<DifficultyButton>().Toggle();
			difficultyButtons[d].GetComponent<DifficultyButton>().Toggle();
			curToggled = d;

		}
        //gui'yi kapatıyor
		void Update () {
			// Visibility follows the fade only once TransitionFade is initialized; before that,
			// the object keeps its current state.
			if(TransitionFade.initialized) {
				if(TransitionFade.fadingOut) {
					gameObject.SetActive(false);
				} else {
					gameObject.SetActive(true);
				}
			}
			// The global flag is a one-shot request: both level buttons are hidden once and the
			// flag is cleared, so later frames leave them alone.
			if(generator != null && SlideGlobals.disableLevelButtons) {
				previousLevelButton.SetActive(false);
				nextLevelButton.SetActive(false);
				SlideGlobals.disableLevelButtons = false;
			}
		}

		void ToggleLevelButtons() {
			if(generatorComponent.isMinLevel) {
				previousLevelButton.SetActive(false);
			} else {
				previousLevelButton.SetActive(true);
			}
			if(generatorComponent.isMaxLevel) {
				nextLevelButton.SetActive(false);
			} else {
				nextLevelButton.SetActive(true);
			}
		}

	}
}
