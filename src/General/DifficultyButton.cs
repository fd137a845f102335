/*
 * Slides a UI button down by half its height when toggled on and back up when toggled off, in an
 * eased half-second motion. Each toggle also writes its difficulty to SlideGlobals.
 */
using UnityEngine;

namespace General
{
	public class DifficultyButton : MonoBehaviour 
	{
		public Difficulty difficulty;
	
		public float originY;
		public float targetY;
	
		private float lerpTimer;
	
		private bool lerping;
		public bool isToggled = true;
	
		private RectTransform rect;
	
		private float slideSpeed = 2.0f;
	
		void Awake()
		{
			rect = GetComponent<RectTransform>();
		
			originY = rect.anchoredPosition.y;
			// targetY is half the rect height below the start. For example, y 100 with height 40
			// gives 80.
			targetY = rect.anchoredPosition.y - rect.sizeDelta.y/2.0f;
		}
	
		void Update()
		{
			if (rect.anchoredPosition.y < originY && !isToggled && lerping)
			{
				// slideSpeed 2 brings lerpTimer to 1 in half a second, and SmoothStep eases both
				// ends.
				lerpTimer += Time.deltaTime * slideSpeed;
			
				rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, Mathf.Lerp(targetY, originY, Mathf.SmoothStep(0.0f, 1.0f, lerpTimer)));
			
				if (lerpTimer >= 1.0f)
				{
					rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, originY);
					lerping = false;
					lerpTimer = 0.0f;
				}
			}
		
			// The position test skips a slide when the button already sits at or past that end.
			if (rect.anchoredPosition.y > targetY && isToggled && lerping)
			{
				lerpTimer += Time.deltaTime * slideSpeed;
			
				rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, Mathf.Lerp(originY, targetY, Mathf.SmoothStep(0.0f, 1.0f, lerpTimer)));
			
				if (lerpTimer >= 1.0f)
				{
					rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, targetY);
					lerping = false;
					lerpTimer = 0.0f;
				}
			}
		}
	
		public void Toggle()
		{
			isToggled = !isToggled;
			lerping = true;
		
			// The difficulty is set on every toggle, whether on or off.
			SlideGlobals.difficulty = difficulty;
		}

	}
}
