#region File Information
//-----------------------------------------------------------------------------
// DeployFlashlight.cs
//
//-----------------------------------------------------------------------------
#endregion

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SirBobsAdventure.Main.Traps
{
    /// <summary>
    /// A flashlight the player can deploy.
    /// </summary>
    class DeployFlashlight : Flashlight
    {
        /// <summary>
        /// Determines the fuse time
        /// </summary>
        public float FuseTime
        {
            get { return m_FuseTime; }
            set { m_FuseTime = value; }
        }
        /// <summary>
        /// Upper bound of the flashlight's active time. Once m_FlashlightTime passes it, Draw
        /// resets the time to zero.
        /// </summary>
        private float m_FuseTime = 30.0f;

        int m_FlashlightTimer;

        /// <summary>
        /// Constructs a new flashlight.
        /// </summary>
        /// <param name="level">The level the flashlight will occur in.</param>
        /// <param name="position">The world position the flashlight is deployed at.</param>
        public DeployFlashlight(Level level, Vector2 position)
        {
            m_TrapLevel = level;

            m_FlashlightPosition = position;

            // Make sure all uses of this animation are consistent
            m_Color = Color.White;

            // Must come after m_TrapLevel is assigned, because LoadContent loads the texture and
            // sound through its Content manager.
            LoadContent();
        }

        /// <summary>
        /// Load the animation and collison rectangle for this flashlight.
        /// </summary>
        public void LoadContent()
        {
            m_FlashlightAnimation = new Animation(m_TrapLevel.Content.Load<Texture2D>("Traps/Flashlight2"), 0.08f, false);

            m_SetFlashlightSound = m_TrapLevel.Content.Load<SoundEffect>("Sounds/electricity_zap_arc_02"); 

            // Calculate bounds within texture size.
            int width = (int)(m_FlashlightAnimation.FrameWidth * 0.35);
            
            // Centres the box horizontally and rests it on the bottom edge of the frame. With a
            // 100 by 100 frame: width 35, left (100 - 35) / 2 = 32, height 70, top 30.
            int left = (m_FlashlightAnimation.FrameWidth - width) / 2;
            int height = (int)(m_FlashlightAnimation.FrameWidth * 0.7);
            int top = m_FlashlightAnimation.FrameHeight - height;
            LoadContent(width, top, left, height);
        }

        public void UnloadContent()
        {
            m_FlashlightAnimation = new Animation(m_TrapLevel.Content.Load<Texture2D>("Traps/Flashlight2"), 0.08f, false);

        }

        /// <summary>
        /// Draws the flashlight.
        /// </summary>
        /// <param name="gameTime">Time passed since the last call to Draw.</param>
        /// <param name="spriteBatch">The SpriteBatch used for drawing.</param>
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Drawn on the first setting frame while the time is still zero, or while the time is
            // above zero and at most the fuse time. Otherwise the time is reset and the animation
            // replaced.
            if ((m_IsSettingFlashlight && m_FlashlightTime == 0.0f) || (m_FlashlightTime > 0.0f && m_FlashlightTime <= m_FuseTime))
            {
                base.Draw(gameTime, spriteBatch);
            }
            else
            {
                m_FlashlightTime = 0.0f;
                UnloadContent();
            }

            // Written after base.Draw, so the charge check in Flashlight.Draw sees this value only
            // on the next frame.
            m_WasSettingFlashlight = m_IsSettingFlashlight;
        }

        /// <summary>
        /// Represents the flashlight's primary update block
        /// </summary>
        /// <param name="gameTime">The current game time</param>
        /// <param name="player">The current player</param>
        public override void Update(GameTime gameTime, Player player)
        {
            // Physics runs only inside the active window and, unlike Draw, never at time zero.
            if (m_FlashlightTime > 0.0f && m_FlashlightTime <= m_FuseTime)
            {
                ApplyFlashlightPhysics(gameTime);
            }
            base.Update(gameTime, player);
        }
    }
}
