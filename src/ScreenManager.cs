#region File Description
//-----------------------------------------------------------------------------
// ScreenManager.cs
//
// Holds the stack of screens, updates them, hands the input to the top one and
// draws every screen that is not hidden.
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion	// Using Statements

namespace SirBobsAdventure
{
    /// <summary>
    /// The screen manager component. Screens later in the list are on top.
    /// </summary>
    class ScreenManager : DrawableGameComponent
    {
        #region Fields
        List<GameScreen> m_screens = new List<GameScreen>();
        List<GameScreen> m_screensToUpdate = new List<GameScreen>();
        InputState m_input = new InputState();
        SpriteBatch m_spriteBatch;
        SpriteFont m_font;
        Texture2D m_blankTexture;
        bool m_isInitialized;
        #endregion	// Fields

        #region Properties
        /// <summary>
        /// One sprite batch shared by every screen.
        /// </summary>
        public SpriteBatch SpriteBatch
        {
            get { return m_spriteBatch; }
        }

        /// <summary>
        /// The menu font shared by every screen.
        /// </summary>
        public SpriteFont Font
        {
            get { return m_font; }
        }
        #endregion	// Properties

        #region Initialization
        public ScreenManager(Game game)
            : base(game)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            m_isInitialized = true;
        }

        /// <summary>
        /// Loads the shared content, then the content of the screens added before now.
        /// </summary>
        protected override void LoadContent()
        {
            m_spriteBatch = new SpriteBatch(GraphicsDevice);
            m_font = Game.Content.Load<SpriteFont>("Fonts/menufont");
            m_blankTexture = new Texture2D(GraphicsDevice, 1, 1);
            m_blankTexture.SetData(new Color[] { Color.White });

            foreach (GameScreen screen in m_screens)
                screen.LoadContent();
        }

        protected override void UnloadContent()
        {
            foreach (GameScreen screen in m_screens)
                screen.UnloadContent();
        }
        #endregion	// Initialization

        #region Update and Draw
        /// <summary>
        /// Updates every screen from the top down. The first active one gets the input,
        /// and a screen that is not a popup covers those below it.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            m_input.Update();

            // A copy, because screens may add or remove screens while updating.
            m_screensToUpdate.Clear();
            m_screensToUpdate.AddRange(m_screens);

            bool otherScreenHasFocus = !Game.IsActive;
            bool coveredByOtherScreen = false;

            while (m_screensToUpdate.Count > 0)
            {
                GameScreen screen = m_screensToUpdate[m_screensToUpdate.Count - 1];
                m_screensToUpdate.RemoveAt(m_screensToUpdate.Count - 1);

                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

                if (screen.ScreenState == ScreenState.TransitionOn ||
                    screen.ScreenState == ScreenState.Active)
                {
                    if (!otherScreenHasFocus)
                    {
                        screen.HandleInput(m_input);
                        otherScreenHasFocus = true;
                    }

                    if (!screen.IsPopup)
                        coveredByOtherScreen = true;
                }
            }
        }

        /// <summary>
        /// Draws every screen that is not hidden, from the bottom up.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            foreach (GameScreen screen in m_screens.ToArray())
            {
                if (screen.ScreenState == ScreenState.Hidden)
                    continue;

                screen.Draw(gameTime);
            }
        }
        #endregion	// Update and Draw

        #region Methods
        /// <summary>
        /// Puts a screen on top. A screen added before Initialize loads with the rest.
        /// </summary>
        public void AddScreen(GameScreen screen, PlayerIndex? controllingPlayer)
        {
            screen.ControllingPlayer = controllingPlayer;
            screen.ScreenManager = this;
            screen.IsExiting = false;

            if (m_isInitialized)
                screen.LoadContent();

            m_screens.Add(screen);
        }

        /// <summary>
        /// Takes a screen away at once. ExitScreen is the usual way, as it fades off first.
        /// </summary>
        public void RemoveScreen(GameScreen screen)
        {
            if (m_isInitialized)
                screen.UnloadContent();

            m_screens.Remove(screen);
            m_screensToUpdate.Remove(screen);
        }

        public GameScreen[] GetScreens()
        {
            return m_screens.ToArray();
        }

        /// <summary>
        /// Darkens what is drawn so far: 0 leaves it, 255 is black.
        /// </summary>
        public void FadeBackBufferToBlack(int alpha)
        {
            Viewport viewport = GraphicsDevice.Viewport;

            m_spriteBatch.Begin();
            m_spriteBatch.Draw(m_blankTexture, new Rectangle(0, 0, viewport.Width, viewport.Height),
                               Color.Black * (alpha / 255f));
            m_spriteBatch.End();
        }
        #endregion	// Methods
    }	// class ScreenManager
}	// namespace SirBobsAdventure
