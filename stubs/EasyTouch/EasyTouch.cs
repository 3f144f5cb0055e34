// Stand-in for the EasyTouch plug-in (HedgehogTeam.EasyTouch), which is not served here: a touch that
// ends a few pixels or more from where it began is a swipe, in one of eight directions by its angle,
// and raises On_SwipeEnd.
using System;
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
	public class Gesture
	{
		public EasyTouch.SwipeDirection swipe;
	}

	public class EasyTouch : MonoBehaviour
	{
		public enum SwipeDirection
		{
			Right, UpRight, Up, UpLeft, Left, DownLeft, Down, DownRight
		}

		public delegate void SwipeEndHandler (Gesture gesture);

		public static event SwipeEndHandler On_SwipeEnd;

		const float minSwipeLength = 10;
		Vector2 start;

		void Update ()
		{
			foreach (Touch touch in Input.touches)
				if (touch.phase == TouchPhase.Began)
					start = touch.position;
				else if (touch.phase == TouchPhase.Ended && (touch.position - start).magnitude >= minSwipeLength) {
					Vector2 move = touch.position - start;
					// Eight sectors of 45 degrees, counter-clockwise from the right.
					int sector = ((int)Math.Round (Math.Atan2 (move.y, move.x) * 4 / Math.PI) + 8) % 8;
					On_SwipeEnd?.Invoke (new Gesture { swipe = (SwipeDirection)sector });
				}
		}
	}
}
