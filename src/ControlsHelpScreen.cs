#region File Description
//-----------------------------------------------------------------------------
// ControlsHelpScreen.cs
//
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion	// Using Statements
namespace SirBobsAdventure
{
	/// <summary>
	/// This screen shows the help page for the game controls.
	/// </summary>
	class ControlsHelpScreen : MenuScreen
	{
		#region Fields
		ContentManager				content;
		Texture2D					backgroundTexture;
		#endregion	// Fields

		#region Constructor
		/// <summary>
		/// Constructs the class that manages/draws the controls help.
		/// </summary>
		public ControlsHelpScreen()
			: base("Controls")
		{
			// The screen takes half a second to fade in and half a second to fade out, and Draw
			// uses TransitionAlpha for that fade.
			TransitionOnTime = TimeSpan.FromSeconds(0.5);
			TransitionOffTime = TimeSpan.FromSeconds(0.5);

			MenuEntry backMenuEntry = new MenuEntry("Back");
			backMenuEntry.Selected += OnCancel;

			MenuEntries.Add(backMenuEntry);
		}	// public ControlsHelpScreen()
		#endregion	// Constructor

		#region Methods
		/// <summary>
		/// Loads the background of the controls help.
		/// </summary>
		public override void LoadContent()
		{
			if (content == null)
				content = new ContentManager(
							ScreenManager.Game.Services, "Content");

			this.backgroundTexture = content.Load<Texture2D>(
				@"Backgrounds/ControlsHelpScreen");
		}	// public override void LoadContent()


		/// <summary>
		/// Unload graphics content used by the game.
		/// </summary>
		public override void UnloadContent()
		{
			// This releases everything the screen loaded through its own content manager.
			// LoadContent must have run first, since content is only created there.
			content.Unload();
		}	// public override void UnloadContent()


		/// <summary>
		/// Updates the state of the background screen. Prevent normal background
		/// processing when we are covered by another player granting
		/// them temporary exclusive use of the input devices.
		/// </summary>
		public override void Update(GameTime gameTime,
			bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
			// Passing false means the base update never treats this screen as covered.
			base.Update(gameTime, otherScreenHasFocus, false);
		}	// public override void Update(GameTime gameTime, ...)


		/// <summary>
		/// Handles user input, and overrides the base class method to
		/// handle the Back button in addition to Menu Up and Down input.
		/// </summary>
		public override void HandleInput(InputState input)
		{
			// Input is polled directly rather than through InputState, and only the gamepad at
			// InputState.globalPlayerIndex is read.
			KeyboardState keyboardState = Keyboard.GetState();
			GamePadState gamepadState =
				GamePad.GetState(InputState.globalPlayerIndex);

			if (keyboardState.IsKeyDown(Keys.Escape) ||
				(gamepadState.Buttons.B == ButtonState.Pressed) ||
				(gamepadState.Buttons.Back == ButtonState.Pressed))
			{
				// Escape, B or Back leaves the screen, and the base handler still runs afterwards
				// for menu navigation.
				ExitScreen();
			}

			base.HandleInput(input);
		}	// public override void HandleInput(InputState input)


		/// <summary>
		/// Draw the controls help background
		/// </summary>
		public override void Draw(GameTime gameTime)
		{
			SpriteBatch spriteBatch = this.ScreenManager.SpriteBatch;
			Viewport viewport = this.ScreenManager.GraphicsDevice.Viewport;
			Rectangle fullscreen = new Rectangle(0, 0,
				viewport.Width, viewport.Height);
			byte fade = TransitionAlpha;

			// Blending is off, so the background is drawn opaque and the fade works by tinting. A
			// fade of 255 gives full colour, 128 about half brightness and 0 black.
			spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque);
			spriteBatch.Draw(this.backgroundTexture, fullscreen,
				new Color(fade, fade, fade));
			// Only the background is drawn here, because base.Draw is not called.
			spriteBatch.End();
		}	// public override void Draw(GameTime gameTime)
		#endregion	// Methods
	}
}	// namespace SirBobsAdventure
