#region File Description
//-----------------------------------------------------------------------------
// DisabledMessageScreen.cs
//
// A popup message over the menus; select or cancel closes it.
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion	// Using Statements

namespace SirBobsAdventure
{
    /// <summary>
    /// Shows one line of text, centred, with the screens below darkened.
    /// </summary>
    class DisabledMessageScreen : GameScreen
    {
        #region Fields
        /// <summary>
        /// The text drawn, set once by the constructor.
        /// </summary>
        string m_message;
        #endregion	// Fields

        #region Initialization
        public DisabledMessageScreen(string message)
        {
            m_message = message;
            // As a popup it does not cover the screens beneath, so they are not hidden and stay
            // drawn under the darkening.
            IsPopup = true;
            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
        }
        #endregion	// Initialization

        #region Handle Input and Draw
        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            // A press from the controlling player, or from any player when that is null, closes
            // the screen; with 0.2 s off time ExitScreen fades it first.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex) ||
                input.IsMenuCancel(ControllingPlayer, out playerIndex))
                ExitScreen();
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;

            // Fully on, TransitionAlpha is 255, so 255 * 2 / 3 = 170 darkens the screens below by
            // two thirds.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            // An 800 by 600 viewport and a 200 by 40 string give (300, 280).
            Vector2 textPosition = (new Vector2(viewport.Width, viewport.Height) - font.MeasureString(m_message)) / 2;

            spriteBatch.Begin();
            // The text fades with the same transition alpha.
            spriteBatch.DrawString(font, m_message, textPosition, Color.White * (TransitionAlpha / 255f));
            spriteBatch.End();
        }
        #endregion	// Handle Input and Draw
    }	// class DisabledMessageScreen
}	// namespace SirBobsAdventure
