#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
#endregion

namespace SirBobsAdventure
{
    /// <summary>
    /// The Basic Info screen is a pop up which gives basic info about the first mission
    /// </summary>
    class BasicInfoHelpScreen : MenuScreen
    {
        #region Fields

        /// <summary>
        /// This screen has its own ContentManager, so unloading it frees only what this screen
        /// loaded.
        /// </summary>
        ContentManager content;

        Texture2D backgroundTexture;

        #endregion

        #region Initialization

        public BasicInfoHelpScreen()
            : base("Basic Info")
        {
            // Cache the transition times for this screen, which allows
            // us to keep a reference to them later when the screen is
            // transitioning off.
            TransitionOnTime = TimeSpan.FromSeconds(.5);
            TransitionOffTime = TimeSpan.FromSeconds(.5);

            // Create our menu entries.
            MenuEntry backMenuEntry = new MenuEntry("Back");

            // Back uses the same cancel handler, so choosing it closes the screen the same way
            // Escape does.
            backMenuEntry.Selected += OnCancel;

            // Add entries to the menu.
            MenuEntries.Add(backMenuEntry);
        }

        #endregion

        /// <summary>
        /// Load graphics content for the menu screen.
        /// </summary>
        public override void LoadContent()
        {
            // The manager is created once and reused if LoadContent runs again.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            backgroundTexture = content.Load<Texture2D>("Backgrounds/BasicInfoHelpScreen");
        }


        /// <summary>
        /// Unload graphics content for the menu screen.
        /// </summary>
        public override void UnloadContent()
        {
            // Frees everything loaded through this screen's manager, the background included.
            content.Unload();
        }

        /// <summary>
        /// Responds to user input, changing the selected entry and accepting
        /// or cancelling the menu.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // Reads device state directly instead of through InputState. The screen exits on any
            // frame the key or button is held, not only on a fresh press, and only the pad at
            // globalPlayerIndex is checked.
            KeyboardState keyboardState = Keyboard.GetState();
            GamePadState gamePadState = GamePad.GetState(InputState.globalPlayerIndex);
            if (keyboardState.IsKeyDown(Keys.Escape) || gamePadState.Buttons.B == ButtonState.Pressed ||
                gamePadState.Buttons.Back == ButtonState.Pressed)
            {
                ExitScreen();
            }

            base.HandleInput(input);
        }
        /// <summary>
        /// Passing false for coveredByOtherScreen keeps this pop-up from transitioning off when
        /// another screen is stacked above it.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // The Back screen must be the ultimate focus
            base.Update(gameTime, otherScreenHasFocus, false);
        }
        /// <summary>
        /// Draws the Back screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);
            byte fade = TransitionAlpha;
            // Drawn opaque, so the transition darkens the image toward black rather than making it
            // see-through. A fade of 128 gives half brightness.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque);

            spriteBatch.Draw(backgroundTexture, fullscreen, new Color(fade, fade, fade));

            spriteBatch.End();
        }
    }
}
