/*
 * Feeds synthetic touches to the swipe recogniser and checks the swipe direction it reports in
 * InputPool. It also shows a screen-flash overlay and checks that the overlay hides once the tween
 * ends.
 */
using UnityEngine;
using Xunit;

/// <summary>The swipe recogniser on touches fed through the Input stand-in, and a screen flash's end.</summary>
[Collection("Engine")]
public class InputTests
{
	/// <summary>Drags one finger from the centre by (dx, dy) over a few frames, as the fight's loop reads it.</summary>
	static void Drag(float dx, float dy)
	{
		InputPool.ClearPool();
		Vector2 start = new Vector2(640, 360);
		// There are five frames: Began, three Moved and Ended, each a quarter further along. For
		// example, Drag(200, 0) gives x = 640, 690, 740, 790 and 840. Both MyUpdate calls run
		// after each Step, in the order the fight's loop uses.
		for (int i = 0; i <= 4; i++)
		{
			TouchPhase phase = i == 0 ? TouchPhase.Began : i == 4 ? TouchPhase.Ended : TouchPhase.Moved;
			EngineHost.SetTouches(new Touch { position = start + new Vector2(dx, dy) * i / 4f, phase = phase });
			EngineHost.Step();
			InputPoolUpdate.MyUpdate();
			MySwipeRecognizer.MyUpdate();
		}
	}

	[Fact]
	public void DragsBecomeSwipeDirectionsAndShortOnesNone()
	{
		// The host is reset so that the recogniser is the only object created and nothing else
		// touches InputPool.
		EngineHost.Reset();
		Scenes.Register();
		Scenes.Create("MySwipeRecognizer", typeof(MySwipeRecognizer));
		EngineHost.Step();

		Drag(200, 0);
		Assert.True(InputPool.HasSwipeDirection);
		Assert.Equal(FingerGestures.SwipeDirection.Right, InputPool.SwipeDirection);

		Drag(-150, 150);
		Assert.Equal(FingerGestures.SwipeDirection.UpLeft, InputPool.SwipeDirection);

		float min = MySwipeRecognizer.MinDistance.Convert(DistanceUnit.Centimeters, DistanceUnit.Pixels);
		// A drag of half the minimum distance, converted from centimetres to pixels, must give no
		// direction.
		Drag(min / 2, 0);
		Assert.False(InputPool.HasSwipeDirection);
	}

	[Fact]
	public void ScreenFlashShowsItsOverlayAndHidesItAtTheTweensEnd()
	{
		ShellScene.Start();
		UI_ScreenEffect effect = UI_Manage.GetInstance().uiScreenEffect;
		effect.ShowScreenEffect(ScreenColorEffect.Red_Deep);
		Assert.True(effect.redDeepScreen.gameObject.activeInHierarchy);

		EngineHost.RunSeconds(effect.redDeepScreen.duration / 2);
		Assert.True(effect.redDeepScreen.gameObject.activeInHierarchy);
		// The overlay is still showing at half its duration. After a further full duration (1.5
		// times the duration in all), the tween has ended and the overlay is hidden.
		EngineHost.RunSeconds(effect.redDeepScreen.duration);
		Assert.False(effect.redDeepScreen.gameObject.activeInHierarchy);
	}
}
