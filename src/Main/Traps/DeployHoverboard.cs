/*
 * A hoverboard trap with a fuse. It is drawn and moves under hoverboard physics only while its
 * hoverboard time is above zero and no more than FuseTime. It is also drawn on a frame where it is
 * being set and the time is still zero. Outside that window, Draw resets the time to zero and
 * rebuilds the animation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace SirBobsAdventure.Main.Traps
{
    internal class DeployHoverboard : Hoverboard
    {
        #region Life cycle

        public DeployHoverboard(Level level, Vector2 position)
        {
            // The level must be stored before LoadContent runs, because LoadContent loads its
            // assets through it.
            m_TrapLevel = level;
            m_HoverboardPosition = position;
            m_Color = Color.White;
            LoadContent();
        }

        #endregion

        #region Nonpublic Fields

        private int m_HoverboardTimer;

        #endregion

        #region Public Fields

        public float FuseTime
        {
            get => m_FuseTime;
            set => m_FuseTime = value;
        }

        /// <summary>
        /// The fuse length defaults to 8 and is compared directly against the hoverboard time.
        /// </summary>
        private float m_FuseTime = 8f;

        #endregion

        #region Public Methods

        public void LoadContent()
        {
            m_HoverboardAnimation = new Animation(
                m_TrapLevel.Content.Load<Texture2D>("Traps/Hoverboard1")
                , .08f, false);
            m_SetHoverboardSound = m_TrapLevel.Content.Load<SoundEffect>("Sounds/hoverboard");
            // The collision box is 35% of the frame width wide and centred horizontally, and 70%
            // of the frame width tall, resting on the bottom of the frame; a 100 by 100 frame
            // gives width 35, left 32, height 70 and top 30.
            int width = (int)(m_HoverboardAnimation.FrameWidth * 0.35);
            int left = (m_HoverboardAnimation.FrameWidth - width) / 2;
            int height = (int)(m_HoverboardAnimation.FrameWidth * 0.7);
            int top = m_HoverboardAnimation.FrameHeight - height;
            LoadContent(width, top, left, height);
        }

        public void UnloadContent()
        {
            m_HoverboardAnimation = new Animation(
                m_TrapLevel.Content.Load<Texture2D>("Traps/Hoverboard1"), .08f, false);
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if ((m_IsSettingHoverboard && m_HoverboardTime == 0) || (m_HoverboardTime > 0 && m_HoverboardTime <= m_FuseTime))
                base.Draw(gameTime, spriteBatch);
            else
            {
                m_HoverboardTime = 0;
                UnloadContent();
            }
            m_WasSettingHoverboard = m_IsSettingHoverboard;
        }
        public override void Update(GameTime gameTime, Player player)
        {
            if (m_HoverboardTime > 0 && m_HoverboardTime <= m_FuseTime)
            {
                ApplyHoverboardPhysics(gameTime);
            }
            base.Update(gameTime, player);
        }

        #endregion
    }
}
