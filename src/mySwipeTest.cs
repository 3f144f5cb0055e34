/*
 * Detects quick touch swipes and turns an indicator to face the swipe direction relative to the
 * camera's yaw, while showing the last release vector on screen. Each touch's Began phase records
 * a start time and position. Its Ended phase measures elapsed time and distance from that start.
 * Only a release within 0.5 seconds and more than 50 pixels away rotates the indicator.
 */
using UnityEngine;

public class mySwipeTest : MonoBehaviour
{
	private Vector2 fingerStartPos = Vector2.zero;
	private float fingerStartTime = 0.0f;
	/// <summary>
	/// The min swipe dist.
	/// </summary>
	private float minSwipeDist = 50.0f;
	/// <summary>
	/// The max swipe time.
	/// </summary>
	private float maxSwipeTime = 0.5f;
	private bool isSwipe = false;
	private Vector2 swipeVector;
	public Transform directrionIndication;
	void Start()
	{
	}
	void Update()
	{
		// The start position, start time and flag are shared by all touches, so with several
		// fingers each Began overwrites the previous start.
		int i = 0;
		int fingerCount = Input.touchCount;

		if (fingerCount > 0)
		{
			for (i = 0; i < fingerCount; i++)
			{
				Touch touch = Input.GetTouch(i);

				switch (touch.phase)
				{
				// Record initial touch position.
				case TouchPhase.Began:
					isSwipe = true;
					fingerStartTime = Time.time;
					fingerStartPos = touch.position;
					break;

				case TouchPhase.Stationary:
					break;
				case TouchPhase.Moved:
					break;
				// Determine if the touch is a moving touch.
				case TouchPhase.Ended:
					float gestureTime = Time.time - fingerStartTime;
					float gestureDist = (touch.position - fingerStartPos).magnitude;
					// The vector is stored on every release, even one that fails the swipe test,
					// so the label always shows the last release.
					swipeVector=touch.position - fingerStartPos;
					if (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist)
					{
						Vector2 direction = touch.position - fingerStartPos;
						Vector2 swipeType = Vector2.zero;
						// A screen swipe to the right gives Atan2 0, so yaw is the camera yaw plus
						// 90. A swipe up gives Atan2 of -90 degrees, so yaw equals the camera yaw.
						directrionIndication.eulerAngles = new Vector3 (0, Camera.main.transform.eulerAngles.y +
							90  + Mathf.Atan2(-swipeVector.y, swipeVector.x) * Mathf.Rad2Deg, 0);
						if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y))
						{
							swipeType = Vector2.right * Mathf.Sign(direction.x);
						}
						else
						{
							swipeType = Vector2.up * Mathf.Sign(direction.y);
						}
					}
					break;
				// Clearing the flag keeps a cancelled touch from counting as a swipe if an Ended
				// phase follows before a new Began.
				case TouchPhase.Canceled:
					isSwipe = false;
					break;
				}
			}
		}
	}

	void OnGUI()
	{
		GUI.Label(new Rect(Screen.width/2, Screen.height/2, 100, 20), "Swipe Vector:" + swipeVector);

	}
}
