#region File Information
//-----------------------------------------------------------------------------
// DeployCloud.cs
//
//-----------------------------------------------------------------------------
#endregion

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace SirBobsAdventure.Main.Traps
{
    /// <summary>
    /// A cloud the player can deploy.
    /// </summary>
    class DeployCloud : Cloud
    {
        /// <summary>
        /// Upper bound of the cloud's active time. Once m_CloudTime passes it, Draw resets the
        /// time to zero.
        /// </summary>
        private float m_FuseTime = 10.0f;

        /// <summary>
        /// Constructs a new cloud.
        /// </summary>
        /// <param name="level">The level the cloud will occur in.</param>
        /// <param name="position">The world position the cloud is deployed at.</param>
        public DeployCloud(Level level, Vector2 position)
        {
            m_TrapLevel = level;

            m_CloudPosition = position;

            // Make sure all uses of this animation are consistent
            m_Color = Color.White;

            // Must come after m_TrapLevel is assigned, because LoadContent loads the texture and
            // sound through its Content manager.
            LoadContent();
        }

        /// <summary>
        /// Load the animation and collison rectangle for this cloud.
        /// </summary>
        public void LoadContent()
        {
            m_CloudAnimation = new Animation(m_TrapLevel.Content.Load<Texture2D>("Traps/Cloud1"), 0.08f, false);

            m_SetCloudSound = m_TrapLevel.Content.Load<SoundEffect>("Sounds/cloud");

            // Calculate bounds within texture size.
            int width = (int)(m_CloudAnimation.FrameWidth * 0.35);

            // Centres the box horizontally and rests it on the bottom edge of the frame. With a
            // 100 by 100 frame: width 35, left (100 - 35) / 2 = 32, height 70, top 30.
            int left = (m_CloudAnimation.FrameWidth - width) / 2;
            int height = (int)(m_CloudAnimation.FrameWidth * 0.7);
            int top = m_CloudAnimation.FrameHeight - height;
            LoadContent(width, top, left, height);
        }

        public void UnloadContent()
        {
            m_CloudAnimation = new Animation(m_TrapLevel.Content.Load<Texture2D>("Traps/Cloud1"), 0.08f, false);
        }

        /// <summary>
        /// Draws the cloud.
        /// </summary>
        /// <param name="gameTime">Time passed since the last call to Draw.</param>
        /// <param name="spriteBatch">The SpriteBatch used for drawing.</param>
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Drawn on the first setting frame while the time is still zero, or while the time is
            // above zero and at most the fuse time. Otherwise the time is reset and the animation
            // replaced.
            if ((m_IsSettingCloud && m_CloudTime == 0.0f) || (m_CloudTime > 0.0f && m_CloudTime <= m_FuseTime))
            {
                base.Draw(gameTime, spriteBatch);
            }
            else
            {
                m_CloudTime = 0.0f;
                UnloadContent();
            }

            // Stored after the draw decision so the next frame sees this frame's setting state.
            m_WasSettingCloud = m_IsSettingCloud;
        }

        /// <summary>
        /// Represents the cloud's primary update block
        /// </summary>
        /// <param name="gameTime">The current game time</param>
        /// <param name="player">The current player</param>
        public override void Update(GameTime gameTime, Player player)
        {
            // Physics runs only inside the active window and, unlike Draw, never at time zero.
            if (m_CloudTime > 0.0f && m_CloudTime <= m_FuseTime)
            {
                ApplyCloudPhysics(gameTime);
            }
            base.Update(gameTime, player);
        }
    }
}
