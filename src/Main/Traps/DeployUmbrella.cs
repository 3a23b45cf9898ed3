#region File Information
//-----------------------------------------------------------------------------
// DeployUmbrella.cs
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
    /// An umbrella the player can deploy.
    /// </summary>
    class DeployUmbrella : Umbrella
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
        /// Upper bound of the umbrella's active time. Once m_UmbrellaTime passes it, Draw resets
        /// the time to zero.
        /// </summary>
        private float m_FuseTime = 10.0f;

        int m_UmbrellaTimer;

        /// <summary>
        /// Constructs a new umbrella.
        /// </summary>
        /// <param name="level">The level the umbrella will occur in.</param>
        /// <param name="position">The world position the umbrella is deployed at.</param>
        public DeployUmbrella(Level level, Vector2 position)
        {
            m_TrapLevel = level;

            m_UmbrellaPosition = position;

            // Make sure all uses of this animation are consistent
            m_Color = Color.White;

            // Must come after m_TrapLevel is assigned, because LoadContent loads the texture and
            // sound through its Content manager.
            LoadContent();
        }

        /// <summary>
        /// Load the animation and collison rectangle for this umbrella.
        /// </summary>
        public void LoadContent()
        {
            m_UmbrellaAnimation = new Animation(m_TrapLevel.Content.Load<Texture2D>("Traps/Umbrella1"), 0.08f, false);

            m_SetUmbrellaSound = m_TrapLevel.Content.Load<SoundEffect>("Sounds/umbrella_open_01"); 

            // Calculate bounds within texture size.
            int width = (int)(m_UmbrellaAnimation.FrameWidth * 0.35);
            
            // Centres the box horizontally and rests it on the bottom edge of the frame. With a
            // 100 by 100 frame: width 35, left (100 - 35) / 2 = 32, height 70, top 30.
            int left = (m_UmbrellaAnimation.FrameWidth - width) / 2;
            int height = (int)(m_UmbrellaAnimation.FrameWidth * 0.7);
            int top = m_UmbrellaAnimation.FrameHeight - height;
            LoadContent(width, top, left, height);
        }

        public void UnloadContent()
        {
            m_UmbrellaAnimation = new Animation(m_TrapLevel.Content.Load<Texture2D>("Traps/Umbrella1"), 0.08f, false);

        }

        /// <summary>
        /// Draws the umbrella.
        /// </summary>
        /// <param name="gameTime">Time passed since the last call to Draw.</param>
        /// <param name="spriteBatch">The SpriteBatch used for drawing.</param>
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Drawn on the first setting frame while the time is still zero, or while the time is
            // above zero and at most the fuse time. Otherwise the time is reset and the animation
            // replaced.
            if ((m_IsSettingUmbrella && m_UmbrellaTime == 0.0f) || (m_UmbrellaTime > 0.0f && m_UmbrellaTime <= m_FuseTime))
            {
                base.Draw(gameTime, spriteBatch);
            }
            else
            {
                m_UmbrellaTime = 0.0f;
                UnloadContent();
            }
            
            // Stored after the draw decision so the next frame sees this frame's setting state.
            m_WasSettingUmbrella = m_IsSettingUmbrella;
        }

        /// <summary>
        /// Represents the umbrella's primary update block
        /// </summary>
        /// <param name="gameTime">The current game time</param>
        /// <param name="player">The current player</param>
        public override void Update(GameTime gameTime, Player player)
        {
            // Physics runs only inside the active window and, unlike Draw, never at time zero.
            if (m_UmbrellaTime > 0.0f && m_UmbrellaTime <= m_FuseTime)
            {
                ApplyUmbrellaPhysics(gameTime);
            }
            base.Update(gameTime, player);
        }
    }
}
