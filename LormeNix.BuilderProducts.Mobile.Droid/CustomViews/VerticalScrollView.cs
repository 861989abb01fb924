/*
 * A ScrollView that gives up a touch gesture to its children whenever the finger has moved further
 * horizontally than vertically, so sideways-scrolling content inside it still works. On Down it
 * clears the running distances and records the start point. On each Move it adds the absolute X
 * and Y steps to those fields, which carry over between calls within the same gesture.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Util;
using Android.Widget;

namespace LormeNix.BuilderProducts.Mobile.Droid.CustomViews
{
	public sealed class VerticalScrollView: ScrollView
	{
		//MARK: - Constructors

		public VerticalScrollView(Context context): base(context)
		{
		}

		public VerticalScrollView(Context context, IAttributeSet attrs): base(context, attrs)
		{
		}

		//MARK: - Public Methods

		public override bool OnInterceptTouchEvent(MotionEvent e)
		{
			bool intercepted = base.OnInterceptTouchEvent(e);
			MotionEventActions action = e.Action;
			switch (action)
			{
				case MotionEventActions.Down:
				{
					_xDistance = 0.0f;
					_yDistance = 0.0f;
					_lastX = e.RawX;
					_lastY = e.RawY;
				}
				break;
				case MotionEventActions.Move:
				{
					var curX = e.RawX;
					var curY = e.RawY;
					_xDistance += Math.Abs(curX - _lastX);
					_yDistance += Math.Abs(curY - _lastY);
					_lastX = curX;
					_lastY = curY;

					// Totals are measured over the whole gesture. Moves of (10,3) then (2,6) give
					// x 12 against y 9, so the gesture is released. A tie keeps the base class's
					// decision.
					if (_xDistance > _yDistance)
					{
						intercepted = false;
					}
				}
				break;
			}
			return intercepted;
		}

		//MARK: - Private Variables

		private float _xDistance;
		private float _yDistance;
		private float _lastX;
		private float _lastY;
	}
}
