using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace SirBobsAdventure
{
    /// <summary>
    /// This screen is the background that sits behind all the other menu screens.
    /// </summary>
    class BackgroundScreen : GameScreen
    {
        #region Fields

        ContentManager content;
        Texture2D backgroundTexture;
        Texture2D title1Texture;
        Texture2D title2Texture;
        Texture2D title3Texture;
        Texture2D title4Texture;
        Texture2D pressStartTexture;
        Texture2D splashscreenTexture;
        SoundEffect splashscreenSound;
        TimeSpan splashTimer;
        float title1Alpha = 0;
        float title2Alpha = 100;
        float title3Alpha = 100;
        float title4Alpha = 100;
        float title1Adjust = 2.5f;
        float title2Adjust = 5;
        float title3Adjust = 2.5f;
        float title4Adjust = -5;
        float splashFade = 0;

        #endregion

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public BackgroundScreen()
        {
            // Set the transition times.
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
            // Eight seconds: about six to fade the splash in and hold it, then two to fade it out.
            splashTimer = TimeSpan.FromSeconds(8);
            splashFade = 0;
        }


        /// <summary>
        /// Loads graphics content for this screen. This uses the shared ContentManager
        /// provided by the Game class, so the content will remain loaded forever.
        /// Whenever a subsequent MainMenuScreen tries to load this same content,
        /// it will just get back another reference to the already loaded data.
        /// </summary>
        public override void LoadContent()
        {
            // Reuses the existing manager when LoadContent runs again.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            // Load images.
            backgroundTexture = content.Load<Texture2D>("Backgrounds/FinalTitleScreen5");
            title1Texture = content.Load<Texture2D>("Backgrounds/Title1");
            title2Texture = content.Load<Texture2D>("Backgrounds/Title2");
            title3Texture = content.Load<Texture2D>("Backgrounds/Title3");
            title4Texture = content.Load<Texture2D>("Backgrounds/Title4");
            pressStartTexture = content.Load<Texture2D>("Backgrounds/PressStart");

            // Load splashscreen image and sound.
            splashscreenTexture = content.Load<Texture2D>("Backgrounds/VultureSplashScreen");
            splashscreenSound = content.Load<SoundEffect>("Sounds/SplashScreenSound");
        }


        /// <summary>
        /// Unloads graphics content for this screen.
        /// </summary>
        public override void UnloadContent()
        {
            // Releases every texture and the sound loaded through this manager.
            content.Unload();
        }


        #endregion

        #region Update and Draw


        /// <summary>
        /// Updates the background screen. Unlike most screens, this should not
        /// transition off even if it has been covered by another screen: it is
        /// supposed to be covered, after all!
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Passing false for coveredByOtherScreen keeps this screen from transitioning off
            // while menus sit on top of it; the fade still follows TransitionAlpha.
            base.Update(gameTime, otherScreenHasFocus, false);
        }


        /// <summary>
        /// Draws the background screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Initializes the SpriteBatch and Viewport.
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            // Taken on each draw so the full-screen rectangle follows the current resolution.
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;

            // Creates a rectangle that fills the entire screen.
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);

            // Fades the text to black when other screens are active.
            byte fade = TransitionAlpha;

            // Animates the title effects.
            if (title1Alpha >= 100f || title1Alpha <= 0f) { title1Adjust *= -1; }
            // The direction flips before the step is added, so a layer sitting on a bound turns
            // back on the same frame. Title1 starts at 0 with +2.5, flips to -2.5, clamps back to
            // 0, and only rises on the next frame.
            if (title2Alpha >= 200f || title2Alpha <= 0f) { title2Adjust *= -1; }
            if (title3Alpha >= 100f || title3Alpha <= 0f) { title3Adjust *= -1; }
            if (title4Alpha >= 200f || title4Alpha <= 0f) { title4Adjust *= -1; }
            // Steps are per drawn frame, not per elapsed time, so the pulse speed follows the
            // frame rate. At 5 per frame, title2 crosses 0 to 200 in 40 frames.
            title1Alpha += title1Adjust;
            title2Alpha += title2Adjust;
            title3Alpha += title3Adjust;
            title4Alpha += title4Adjust;

            // Clamps alpha values.
            title1Alpha = MathHelper.Clamp(title1Alpha, 0f, 100f);
            // Clamping lands each value exactly on its bound so the flip check fires next frame,
            // and it keeps the alpha scales in range.
            title2Alpha = MathHelper.Clamp(title2Alpha, 0f, 200f);
            title3Alpha = MathHelper.Clamp(title3Alpha, 0f, 100f);
            title4Alpha = MathHelper.Clamp(title4Alpha, 0f, 200f);

            // Updates the splashscreen time.
            if (splashTimer > TimeSpan.Zero)
                splashTimer -= gameTime.ElapsedGameTime;
            else
                splashTimer = TimeSpan.Zero;

            // Updates the alpha value for the splashscreen.
            if (splashTimer >= TimeSpan.FromSeconds(8))
                splashFade = 0;
            else if (splashTimer < TimeSpan.FromSeconds(8) && splashTimer > TimeSpan.FromSeconds(2))
                splashFade += 5f;
            else if (splashTimer <= TimeSpan.FromSeconds(2) && splashTimer > TimeSpan.Zero)
                splashFade -= 5f;
            // Fade rises by 5 per frame while more than 2 seconds remain, reaching 255 after 51
            // frames, then falls by 5 per frame in the last 2 seconds. The clamp keeps it inside
            // byte range.
            splashFade = MathHelper.Clamp(splashFade, 0f, 255f);

            // Begins drawing images to the screen.
            spriteBatch.Begin();

            // Splashscreen is played only once each time the game is run.
            if (splashTimer > TimeSpan.Zero && !PlatformerGame.WasSplashScreenPlayed)
            {
                // This shoul play only once to prevent a strange issue with the sound repeatedly playing after windows resolution change.
                if (!PlatformerGame.WasSplashSoundPlayed)
                {
                    // The separate sound flag keeps the sound from starting again when this screen
                    // is rebuilt while the splash is still showing.
                    splashscreenSound.Play();
                    PlatformerGame.WasSplashSoundPlayed = true;
                }

                // Draw and fade the splashscreen image.
                spriteBatch.Draw(splashscreenTexture, fullscreen,
                                 Color.White * (splashFade / 255f));
            }
            else
            {
                // Draw the background and press start images.
                spriteBatch.Draw(backgroundTexture, fullscreen,
                                 new Color(fade, fade, fade));

                // Draw the title effects.
                spriteBatch.Draw(title1Texture, fullscreen,
                                 new Color(fade, fade, fade) * (title1Alpha / 255f));
                spriteBatch.Draw(title2Texture, fullscreen,
                                 new Color(fade, fade, fade) * (title2Alpha / 255f));
                spriteBatch.Draw(title3Texture, fullscreen,
                                 new Color(fade, fade, fade) * (title3Alpha / 255f));
                spriteBatch.Draw(title4Texture, fullscreen,
                                 new Color(fade, fade, fade) * (title4Alpha / 255f));

                // Drawing the title art also sets WasSplashScreenPlayed below, so a later
                // BackgroundScreen goes straight to the title even with a fresh timer.
                if (!PlatformerGame.HasPlayerPressedStart)
                {
                    // Draw the "Press Start" texture.
                    spriteBatch.Draw(pressStartTexture, fullscreen,
                        new Color(fade, fade, fade));
                }

                // This should prevent the splashscreen from playing before going back to MainMenuScreen after gameplay.
                PlatformerGame.WasSplashScreenPlayed = true;
            }

            // Ends drawing images to the screen
            spriteBatch.End();
        }


        #endregion
    }
}
