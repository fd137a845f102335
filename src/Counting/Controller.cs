/*
 * Runs rounds of a fish-counting game: each round spawns a random number of fish and labels the
 * buttons with consecutive numbers, exactly one matching the count. A correct click sends the fish
 * away and starts a timed handoff in Update: after two seconds the buttons are told to reset, and
 * one second later Reset destroys the fish, raises difficulty and starts the next round, or spawns
 * the overlay once difficulty reaches highestDifficulty.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Counting
{
    public class Controller : MonoBehaviour
    {
        [SerializeField]
        int difficulty = 5;
        [SerializeField]
        int moveAtDifficulty = 5;
        [SerializeField]
        GameObject[] buttons;
        [SerializeField]
        GameObject[] fish;
        List<GameObject> fishList;
        bool resetting;
        bool resettingRound;
        
        float timer;

        [SerializeField]
        GameObject overlay;

        bool spawnedOverlay;
        


        [SerializeField]
        int highestDifficulty = 10;

        private void Awake()
        {
            StartGame();
        }

        /// <summary>
        /// Random.value is in [0,1], so the fish count runs from difficulty to difficulty + 7, the
        /// top only when the value is exactly 1; at difficulty 5 a value of 0.4 gives (int)7.8 = 7
        /// fish.
        /// </summary>
        void StartGame()
        {
            //Get a random number of fish for the game
            int number = (int)(Random.value * 7 + difficulty);

            //For variety have the fish be slightly different each time
            int whichFish = Random.Range(0, fish.Length);

            //Spawn the fish and make sure they move if they need to
            fishList = new List<GameObject>();
            for (int i = 0; i < number; i++)
            {
                GameObject newFish = Instantiate(fish[whichFish]);
                fishList.Add(newFish);


                if (difficulty >= moveAtDifficulty)
                {
                    newFish.GetComponent<Fish>().moving = true;
                }

                // Fish are placed between one eighth and three quarters of the screen width and
                // height, then set to depth 100.
                float x = Mathf.Lerp(Screen.width / 8, Screen.width - (Screen.width / 4), Random.value);
                float y = Mathf.Lerp(Screen.height / 8, Screen.height - (Screen.height / 4), Random.value);
                
                fishList[i].transform.position = Camera.main.ScreenToWorldPoint(new Vector3(x, y));
                fishList[i].transform.position = new Vector3(fishList[i].transform.position.x, fishList[i].transform.position.y, 100);
            }

            // The integer Random.Range excludes its upper bound, so first lies from number -
            // (buttons.Length - 1) to number and one label always matches: with 8 fish, 3 buttons
            // and a roll of 2, the labels are 6, 7, 8 and the third is correct.
            int first = number - Random.Range(0, buttons.Length);
            for (int i = 0; i < buttons.Length; i++)
            {
                CountingButton button = buttons[i].GetComponent<CountingButton>();
                button.number = first + i;
                if (button.number == number)
                {
                    button.correct = true;
                }
                else
                {
                    button.correct = false;
                }
            }
        }

        void Reset()
        {
            foreach (GameObject f in fishList)
            {
                Destroy(f);
            }
            fishList.Clear();

            timer = 0;
            resettingRound = false;

            // Difficulty rises by one per round, so starting at 5 with highestDifficulty 10 gives
            // five rounds before the overlay.
            difficulty++;
            if (difficulty >= highestDifficulty)
            {
                Instantiate(overlay);
                spawnedOverlay = true;
            }
            else
                StartGame();
        }

        void Update()
        {
            // Second stage, one second after the buttons reset; it sits before the first stage, so
            // the flag set there is acted on from the next frame.
            if(resettingRound)
            {
                timer += Time.deltaTime;
                if(timer >= 1)
                {
                    Reset();
                }
            }

            // Resetting part
            if (resetting)
            {
                timer += Time.deltaTime;
                if (timer >= 2)
                {
                    foreach (GameObject b in buttons)
                    {
                        CountingButton button = b.GetComponent<CountingButton>();
                        button.Reset();
                    }
                    resetting = false;
                    timer = 0;
                    // The timer is cleared so each stage measures from its own start.
                    resettingRound = true;
                }
            }
        }

        public void Clicked()
        {
            // Checks which button was clicked and whether it was the correct one
            if (Fish.lerping)
                return;

            // Once the overlay is up, clicks are ignored and no more rounds start.
            if (spawnedOverlay)
            {
                return;
            }

            // Only a button whose own Clicked set wasClicked is handled; its flag is cleared
            // whether or not it was correct, so a wrong guess leaves the round running.
            foreach (GameObject b in buttons)
            {
                CountingButton currentButton = b.GetComponent<CountingButton>();
                if (currentButton.wasClicked)
                {
                    if (currentButton.correct)
                    {
                        GetComponent<AudioSource>().Play();
                        foreach (GameObject f in fishList)
                        {
                            f.GetComponent<Fish>().End();
                        }
                        resetting = true;
                        timer = 0;
                    }

                    currentButton.wasClicked = false;
                }
            }
        }
    }
}
