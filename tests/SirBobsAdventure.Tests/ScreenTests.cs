/*
 * Checks ScreenManager's stack rules with CountingScreen, which counts its Draw calls and uses the
 * same on and off transition time. Each test uses its own manager on the shared game and steps it
 * with quarter-second frames. The tests cover the half-way alpha, removal one frame after a
 * transition off ends, a popup leaving the screen below drawn, and a full screen hiding it.
 */
using System;
using Microsoft.Xna.Framework;
using SirBobsAdventure;
using Xunit;

namespace SirBobsAdventure.Tests
{
	/// <summary>
	/// The screen stack: transitions, removal after ExitScreen, popups and covering.
	/// </summary>
	public class ScreenTests
	{
		class CountingScreen : GameScreen
		{
			public int Draws;
			public CountingScreen(bool popup, double seconds)
			{
				IsPopup = popup;
				TransitionOnTime = TimeSpan.FromSeconds(seconds);
				TransitionOffTime = TimeSpan.FromSeconds(seconds);
			}
			public override void Draw(GameTime gameTime) { Draws++; }
		}

		/// <summary>
		/// Each update advances 0.25 seconds of elapsed time.
		/// </summary>
		static readonly GameTime Frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(0.25));

		static ScreenManager Manager()
		{
			return new ScreenManager(Graphics.Game);
		}

		[Fact]
		public void ScreenTransitionsOnThenOffAndIsRemovedAfterExit() => Graphics.Run(() =>
		{
			ScreenManager manager = Manager();
			CountingScreen screen = new CountingScreen(false, 0.5);
			manager.AddScreen(screen, null);

			manager.Update(Frame);
			Assert.Equal(ScreenState.TransitionOn, screen.ScreenState);
			// A quarter second into a half-second transition gives 255 × 0.5 = 127.5, which is 127
			// as an integer.
			Assert.Equal(127, screen.TransitionAlpha);
			manager.Update(Frame);
			Assert.Equal(ScreenState.Active, screen.ScreenState);
			Assert.Equal(255, screen.TransitionAlpha);

			screen.ExitScreen();
			manager.Update(Frame);
			Assert.Equal(ScreenState.TransitionOff, screen.ScreenState);
			// After one frame of exiting, the screen is transitioning off and still on the stack.
			// The next frame ends the transition and removes it.
			Assert.Single(manager.GetScreens());
			manager.Update(Frame);
			Assert.Empty(manager.GetScreens());
		});

		[Fact]
		public void PopupLeavesTheScreenBelowDrawn() => Graphics.Run(() =>
		{
			ScreenManager manager = Manager();
			CountingScreen below = new CountingScreen(false, 0);
			// With zero transition time, both screens become Active after one update.
			CountingScreen popup = new CountingScreen(true, 0);
			manager.AddScreen(below, null);
			manager.AddScreen(popup, null);

			manager.Update(Frame);
			manager.Draw(Frame);
			Assert.Equal(1, below.Draws);
			Assert.Equal(1, popup.Draws);
			Assert.Equal(ScreenState.Active, below.ScreenState);
		});

		[Fact]
		public void ScreenThatIsNotAPopupHidesTheOneBelow() => Graphics.Run(() =>
		{
			ScreenManager manager = Manager();
			CountingScreen below = new CountingScreen(false, 0);
			manager.AddScreen(below, null);
			manager.AddScreen(new CountingScreen(false, 0), null);

			manager.Update(Frame);
			manager.Draw(Frame);
			// A non-popup screen on top leaves the one below Hidden, and the one below is not
			// drawn at all.
			Assert.Equal(ScreenState.Hidden, below.ScreenState);
			Assert.Equal(0, below.Draws);
		});
	}
}
