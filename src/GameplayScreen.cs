using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;


namespace SirBobsAdventure
{
    /// <summary>
    /// This screen implements the gameplay screen.
    /// </summary>
    class GameplayScreen : GameScreen
    {
        /// <summary>
        /// The screen owns this manager, so Unload frees only what this screen loaded.
        /// </summary>
        ContentManager content;
        SpriteFont gameFont;

        /// <summary>
        /// Sets up the transition times.
        /// </summary>
        public GameplayScreen()
        {
            // It fades in over 1.5 s and out over 0.5 s. Draw darkens the back buffer while a
            // transition runs.
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        /// <summary>
        /// Loads graphics content for this screen, using its own ContentManager.
        /// </summary>
        public override void LoadContent()
        {
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            gameFont = content.Load<SpriteFont>("Fonts/Hud");
            // This is called after loading so the time spent loading is not treated by the game
            // loop as one long frame.
            ScreenManager.Game.ResetElapsedTime();
        }

        // This unloads the level content.
        public override void UnloadContent()
        {
            content.Unload();
        }

        // Updates the state of the game
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        /// <summary>
        /// ControllingPlayer.Value throws if this screen was added without a controlling player.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            if (input == null)
                throw new ArgumentNullException("input");

            // Look up inputs for the active player profile.
            int playerIndex = (int)ControllingPlayer.Value;

            KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];
            GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];

            // The game pauses either if the user presses the pause button, or if
            // they unplug the active gamepad.
            bool gamePadDisconnected = !gamePadState.IsConnected &&
                                        input.GamePadWasConnected[playerIndex];

            // No pause menu opens while a level is loading, even when the pad is unplugged.
            if ((input.IsPauseGame(ControllingPlayer) || gamePadDisconnected) && !PlatformerGame.IsLoadingNow)
            {
                ScreenManager.AddScreen(new PauseMenuScreen(), ControllingPlayer);
            }
        }

        // This method draws this screen to the screen.
        public override void Draw(GameTime gameTime)
        {
            // Overlaying the screen
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(255 - TransitionAlpha);
        }
    }
}
