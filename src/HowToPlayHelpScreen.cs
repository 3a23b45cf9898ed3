using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SirBobsAdventure
{
    /// <summary>
    /// The how to play help menu.
    /// </summary>
    class HowToPlayHelpScreen : MenuScreen
    {
        // The controls content assets:
        ContentManager content;
        /// <summary>
        /// Fullscreen help image. Escape, gamepad B or Back exits the screen.
        /// </summary>
        Texture2D backgroundTexture;

        /// <summary>
        /// Constructor
        /// </summary>
        public HowToPlayHelpScreen()
            : base("How to Play")
        {
            // Half-second fade in and out. TransitionAlpha in Draw follows these times.
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

            MenuEntry backMenuEntry = new MenuEntry("Back");
            // Back uses the cancel handler, so it behaves like pressing Escape.
            backMenuEntry.Selected += OnCancel;
            MenuEntries.Add(backMenuEntry);
        }

        /// <summary>
        /// Load graphics and sound content.
        /// </summary>
        public override void LoadContent()
        {
            // The manager is created only on the first load and then reused. Because it is this
            // screen's own manager, Unload frees just this screen's texture.
            if (null == content)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            backgroundTexture = content.Load<Texture2D>("Backgrounds/HowToPlayHelpScreen");
        }

        /// <summary>
        /// Unload graphics content used by the menu.
        /// </summary>
        public override void UnloadContent()
        {
            // Requires that LoadContent has already run; otherwise content is null.
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Forcing false means this screen ignores being covered by another screen.
            base.Update(gameTime, otherScreenHasFocus, false);
        }

        /// <summary>
        /// This updates the menu and the input state.
        /// </summary>
        /// <param name="input"></param>
        public override void HandleInput(InputState input)
        {
            // Grab the input state, since we need to check back to see if the player
            // has pressed (B) or the "Back" button to exit this help screen:
            KeyboardState keyboardState = Keyboard.GetState();
            // Device state is read directly for the global player index, alongside the shared
            // input state.
            GamePadState gamePadState = GamePad.GetState(InputState.globalPlayerIndex);

            // Check for exit input:
            if (keyboardState.IsKeyDown(Keys.Escape) ||
                gamePadState.Buttons.B == ButtonState.Pressed ||
                gamePadState.Buttons.Back == ButtonState.Pressed)
            {
                ExitScreen();
            }

            // Colapse input:
            base.HandleInput(input);
        }

        /// <summary>
        /// Draws the background.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Setup render values:
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0,
                                                 viewport.Width,
                                                 viewport.Height);
            // The draw is opaque (BlendState.Opaque), so fading works by tinting RGB: 0 gives
            // black and 255 gives the unmodified image.
            byte fade = TransitionAlpha;

            // Draw:
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque);
            spriteBatch.Draw(backgroundTexture, fullscreen,
                             new Color(fade, fade, fade));
            spriteBatch.End();
        }
    }
}
