using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SirBobsAdventure
{
    /// <summary>
    /// The HUD info help menu.
    /// </summary>
    class HUDInfoHelpScreen : MenuScreen
    {
        // The controls content assets:
        ContentManager content;
        /// <summary>
        /// Fullscreen help image. The screen exits on Escape, gamepad B or Back.
        /// </summary>
        Texture2D backgroundTexture;

        /// <summary>
        /// Constructor
        /// </summary>
        public HUDInfoHelpScreen()
            : base("HUD Info")
        {
            // Half-second fades both ways. TransitionAlpha in Draw follows these times.
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

            MenuEntry backMenuEntry = new MenuEntry("Back");
            // Back reuses the cancel handler, so it leaves the screen the same way Escape does.
            backMenuEntry.Selected += OnCancel;
            MenuEntries.Add(backMenuEntry);
        }

        /// <summary>
        /// Load graphics and sound content.
        /// </summary>
        public override void LoadContent()
        {
            // The ContentManager is created once and reused if LoadContent runs again. Because it
            // is owned by this screen, Unload frees only this screen's assets.
            if (null == content)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            backgroundTexture = content.Load<Texture2D>("Backgrounds/HUDInfoHelpScreen");
        }

        /// <summary>
        /// Unload graphics content used by the menu.
        /// </summary>
        public override void UnloadContent()
        {
            // LoadContent must have run first, or content is still null.
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Passing false discards coveredByOtherScreen, so being covered by another screen is
            // ignored.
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
            // Reads the devices directly for the global player only, alongside the shared input
            // state.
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
            // With BlendState.Opaque the image is drawn opaque. The fade is applied by tinting
            // the RGB channels, so 0 draws black and 255 draws the full image.
            byte fade = TransitionAlpha;

            // Draw:
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque);
            spriteBatch.Draw(backgroundTexture, fullscreen,
                             new Color(fade, fade, fade));
            spriteBatch.End();
        }
    }
}
