#region File Description
//-----------------------------------------------------------------------------
// GameScreen.cs
//
// A screen is one layer that the ScreenManager updates and draws: menus, the
// background, the help pages and message boxes. Level derives from it too, but is
// never added to the manager.
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using System;
using Microsoft.Xna.Framework;
#endregion	// Using Statements

namespace SirBobsAdventure
{
    /// <summary>
    /// The base of every screen. A screen fades on when it is added and off when it
    /// exits or is covered by another screen.
    /// </summary>
    abstract class GameScreen
    {
        #region Fields
        bool m_isPopup = false;
        TimeSpan m_transitionOnTime = TimeSpan.Zero;
        TimeSpan m_transitionOffTime = TimeSpan.Zero;
        /// <summary>
        /// 1 is fully off (hidden), 0 fully on (active).
        /// </summary>
        float m_transitionPosition = 1;
        ScreenState m_screenState = ScreenState.TransitionOn;
        bool m_isExiting = false;
        bool m_otherScreenHasFocus;
        ScreenManager m_screenManager;
        PlayerIndex? m_controllingPlayer;
        #endregion	// Fields

        #region Properties
        /// <summary>
        /// A popup does not cover the screens beneath it, so they stay drawn.
        /// </summary>
        public bool IsPopup
        {
            get { return m_isPopup; }
            protected set { m_isPopup = value; }
        }

        public TimeSpan TransitionOnTime
        {
            get { return m_transitionOnTime; }
            protected set { m_transitionOnTime = value; }
        }

        public TimeSpan TransitionOffTime
        {
            get { return m_transitionOffTime; }
            protected set { m_transitionOffTime = value; }
        }

        /// <summary>
        /// From 0 (fully on) to 1 (fully off).
        /// </summary>
        public float TransitionPosition
        {
            get { return m_transitionPosition; }
            protected set { m_transitionPosition = value; }
        }

        /// <summary>
        /// From 255 (fully on) to 0 (fully off).
        /// </summary>
        public byte TransitionAlpha
        {
            get { return (byte)(255 - m_transitionPosition * 255); }
        }

        public ScreenState ScreenState
        {
            get { return m_screenState; }
            protected set { m_screenState = value; }
        }

        /// <summary>
        /// Set by ExitScreen: the screen transitions off, then removes itself.
        /// </summary>
        public bool IsExiting
        {
            get { return m_isExiting; }
            protected internal set { m_isExiting = value; }
        }

        /// <summary>
        /// True while the screen is on (or coming on) and no other screen has the input.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return !m_otherScreenHasFocus &&
                       (m_screenState == ScreenState.TransitionOn ||
                        m_screenState == ScreenState.Active);
            }
        }

        public ScreenManager ScreenManager
        {
            get { return m_screenManager; }
            internal set { m_screenManager = value; }
        }

        /// <summary>
        /// The player whose input this screen reads, or null for any player.
        /// </summary>
        public PlayerIndex? ControllingPlayer
        {
            get { return m_controllingPlayer; }
            internal set { m_controllingPlayer = value; }
        }
        #endregion	// Properties

        #region Methods
        public virtual void LoadContent() { }

        public virtual void UnloadContent() { }

        /// <summary>
        /// Moves the transition on or off. Called every frame, even for screens that
        /// are covered, unlike HandleInput.
        /// </summary>
        public virtual void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            m_otherScreenHasFocus = otherScreenHasFocus;

            if (m_isExiting)
            {
                // Fade off, then go.
                m_screenState = ScreenState.TransitionOff;

                if (!UpdateTransition(gameTime, m_transitionOffTime, 1))
                    ScreenManager.RemoveScreen(this);
            }
            else if (coveredByOtherScreen)
            {
                if (UpdateTransition(gameTime, m_transitionOffTime, 1))
                    m_screenState = ScreenState.TransitionOff;
                else
                    m_screenState = ScreenState.Hidden;
            }
            else
            {
                if (UpdateTransition(gameTime, m_transitionOnTime, -1))
                    m_screenState = ScreenState.TransitionOn;
                else
                    m_screenState = ScreenState.Active;
            }
        }

        /// <summary>
        /// Steps the transition position; returns false once it has reached its end.
        /// </summary>
        bool UpdateTransition(GameTime gameTime, TimeSpan time, int direction)
        {
            float transitionDelta;

            if (time == TimeSpan.Zero)
                transitionDelta = 1;
            else
                transitionDelta = (float)(gameTime.ElapsedGameTime.TotalMilliseconds / time.TotalMilliseconds);

            m_transitionPosition += transitionDelta * direction;

            if ((direction < 0 && m_transitionPosition <= 0) ||
                (direction > 0 && m_transitionPosition >= 1))
            {
                m_transitionPosition = MathHelper.Clamp(m_transitionPosition, 0, 1);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only the top active screen gets the input.
        /// </summary>
        public virtual void HandleInput(InputState input) { }

        public virtual void Draw(GameTime gameTime) { }

        /// <summary>
        /// Asks the screen to go: it transitions off first, unless it has no off time.
        /// </summary>
        public void ExitScreen()
        {
            if (TransitionOffTime == TimeSpan.Zero)
                ScreenManager.RemoveScreen(this);
            else
                m_isExiting = true;
        }
        #endregion	// Methods
    }	// class GameScreen
}	// namespace SirBobsAdventure
