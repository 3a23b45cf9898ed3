/*
 * Builds animations on blank textures and checks the frame layout, the player's origin and how the
 * frame index moves, with each test body run on the game's thread.
 */
using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SirBobsAdventure;
using Xunit;

namespace SirBobsAdventure.Tests
{
	public class AnimationTests
	{
		[Fact]
		public void FramesAreSquareAndLeftoverWidthIsDropped() => Graphics.Run(() =>
		{
			// Frames are as wide as the strip is high, so 490 / 48 gives 10 whole frames and
			// leaves 10 spare pixels.
			Animation animation = new Animation(Graphics.Strip(490, 48), 0.1f, true);
			Assert.Equal(48, animation.FrameWidth);
			Assert.Equal(10, animation.FrameCount);
			// This is the bottom centre of one frame: 48 / 2 across and 48 down.
			Assert.Equal(new Vector2(24, 48), PlayerOf(animation).Origin);
		});

		static AnimationPlayer PlayerOf(Animation animation)
		{
			AnimationPlayer player = new AnimationPlayer();
			player.PlayAnimation(animation);
			return player;
		}

		/// <summary>
		/// Draws three frames of 1.5 s against a frame time of 1 s, then plays the same
		/// animation again, and gives the frame index.
		/// </summary>
		static int FrameAfterThreeDraws(bool isLooping)
		{
			Animation animation = new Animation(Graphics.Strip(12, 4), 1.0f, isLooping);
			AnimationPlayer player = PlayerOf(animation);
			SpriteBatch spriteBatch = new SpriteBatch(Graphics.Device);
			GameTime frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1.5));
			spriteBatch.Begin();
			for (int i = 0; i < 3; i++)
				player.Draw(frame, spriteBatch, Vector2.Zero, SpriteEffects.None);
			spriteBatch.End();
			player.PlayAnimation(animation);	// already playing: not restarted
			return (int)typeof(AnimationPlayer).GetField("m_FrameIndex", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(player);
		}

		[Fact]
		public void LoopingAnimationWrapsAndOneThatDoesNotLoopHoldsItsLastFrame() => Graphics.Run(() =>
		{
			// The draws add up to 4.5 s, which is four frame times over the strip's 3 frames, so
			// the looping one wraps to index 1 and the other holds at 2.
			Assert.Equal(1, FrameAfterThreeDraws(true));
			Assert.Equal(2, FrameAfterThreeDraws(false));
		});
	}
}
