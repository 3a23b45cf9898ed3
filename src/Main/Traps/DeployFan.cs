#region File Description
//-----------------------------------------------------------------------------
// DeployFan.cs
//
// This is a type of trap that you set while the game is running.
//-----------------------------------------------------------------------------
#endregion

#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion	// Using Statements
namespace SirBobsAdventure.Main.Traps
{
	/// <summary>
	/// A player drops a fan
	/// </summary>
	class DeployFan : Fan
	{
		#region Fields
		/// <summary>
		/// This is the amount of time in seconds that the
		/// fan will stay deployed.
		/// </summary>
		private float		m_FuseTime = 15.0f;

		/// <summary>
		/// Timer until fan turns off.
		/// </summary>
		int		m_FanTimer;
		#endregion	// Fields

		#region Properties
		/// <summary>
		/// This is the amount of time in seconds that the
		/// fan will stay deployed.
		/// </summary>
		public float FuseTime
		{
			get { return this.m_FuseTime; }
			// No range check. A fuse of zero or less means the active window in Draw and Update
			// can never match.
			set { this.m_FuseTime = value; }
		}
		#endregion	// Properties

		#region Methods
		/// <summary>
		/// Constructs a new deployable fan.
		/// </summary>
		public DeployFan(Level level, Vector2 position)
		{
			// Set the level to the global variable.
			this.m_TrapLevel = level;

			// Initialize the position of the fan.
			this.m_FanPosition = position;

			this.m_Color = Color.White;
			// LoadContent reads the level's content manager, so m_TrapLevel must be assigned
			// before this call.
			this.LoadContent();
		}


		/// <summary>
		/// Loads the fan content.
		/// </summary>
		public void LoadContent()
		{
			this.m_FanAnimation = new Animation(
				this.m_TrapLevel.Content.Load<Texture2D>("Traps/Fan1"),
				0.08f, false);
			this.m_SetFanSound = 
				this.m_TrapLevel.Content.Load<SoundEffect>("Sounds/fan_household_02_15");
			// The hit box is centred horizontally and sits on the bottom of the frame, and its
			// height comes from the frame width. A 64 by 64 frame gives width 22, left 21, height
			// 44 and top 20.
			int iWidth = (int)(
				this.m_FanAnimation.FrameWidth * 0.35);
			int iLeft = (this. m_FanAnimation.FrameWidth - iWidth) / 2;
			int iHeight = (int)(this.m_FanAnimation.FrameWidth * 0.7);
			int iTop = this.m_FanAnimation.FrameHeight - iHeight;

			// The arguments go in the order width, top, left, height.
			this.LoadContent(iWidth, iTop, iLeft, iHeight);
		}	// public void LoadContent()


		/// <summary>
		/// Resets the fan animation.
		/// </summary>
		public void UnloadContent()
		{
			// Load animations.
			this.m_FanAnimation = new Animation(
				this.m_TrapLevel.Content.Load<Texture2D>("Traps/Fan1"),
				0.08f, false);
		}	// public void UnloadContent()


		/// <summary>
		/// Draw the trap
		/// </summary>
		public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
			// Draw the fan under certain circumstances.			
			if ((m_IsSettingFan && m_FanTime == 0.0f) ||
				(m_FanTime > 0.0f && m_FanTime <= this.m_FuseTime))
			{
				// The fan is shown while being set with a zero timer, or while the timer is above
				// zero and at most FuseTime. A timer of exactly 15 is still shown with the default
				// fuse.
				base.Draw(gameTime, spriteBatch);
			}
			// Turn the fan off.
			else
			{
				// Any timer past FuseTime, such as 15.01 with the default, is cleared to zero here
				// so the fan can be set again.
				this.m_FanTime = 0.0f;
				
				// Reset the trap animation
				this.UnloadContent();
			}

			// This is copied after drawing, so Fan.Draw sees the previous frame's value on the
			// next call.
			this.m_WasSettingFan = this.m_IsSettingFan;
		}	// public override void Draw(GameTime gameTime)


		/// <summary>
		/// Update the trap
		/// </summary>
		public override void Update(GameTime gameTime, Player player)
		{
			// Only deploy the fan if it's in the range
			// of the allowed times/
			if (m_FanTime > 0.0f &&	
				m_FanTime <= this.m_FuseTime)
			{
				// Update uses the same window as Draw, so the fan stops pushing once the timer
				// passes FuseTime.
				this.ApplyFanPhysics(gameTime);
			}
			base.Update(gameTime, player);
		}
		#endregion	// Methods
	}
}	// namespace SirBobsAdventure.Main.Traps
