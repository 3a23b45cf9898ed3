#region File Description
//-----------------------------------------------------------------------------
// DeployLadder.cs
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
	/// A player drops a ladder
	/// </summary>
	class DeployLadder : Ladder
	{
		#region Fields
		/// <summary>
		/// This is the amount of time in seconds that the
		/// ladder will stay deployed.
		/// </summary>
		private float		m_FuseTime = 10.0f;

		/// <summary>
		/// Timer until ladder turns off.
		/// </summary>
		int		m_LadderTimer;
		#endregion	// Fields

		#region Properties
		/// <summary>
		/// This is the amount of time in seconds that the
		/// ladder will stay deployed.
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
		/// Constructs a new deployable ladder.
		/// </summary>
		public DeployLadder(Level level, Vector2 position)
		{
			// Set the level to the global variable.
			this.m_TrapLevel = level;

			// Initialize the position of the ladder.
			this.m_LadderPosition = position;

			this.m_Color = Color.White;
			// LoadContent reads the level's content manager, so m_TrapLevel must be assigned
			// before this call.
			this.LoadContent();
		}


		/// <summary>
		/// Loads the ladder content.
		/// </summary>
		public void LoadContent()
		{
			this.m_LadderAnimation = new Animation(
				this.m_TrapLevel.Content.Load<Texture2D>("Traps/Ladder3"),
				0.08f, false);
			this.m_SetLadderSound = 
				this.m_TrapLevel.Content.Load<SoundEffect>("Sounds/ladder");
			// The hit box is centred horizontally and sits on the bottom of the frame, and its
			// height comes from the frame width. A 64 by 64 frame gives width 22, left 21, height
			// 44 and top 20.
			int iWidth = (int)(
				this.m_LadderAnimation.FrameWidth * 0.35);
			int iLeft = (this. m_LadderAnimation.FrameWidth - iWidth) / 2;
			int iHeight = (int)(this.m_LadderAnimation.FrameWidth * 0.7);
			int iTop = this.m_LadderAnimation.FrameHeight - iHeight;

			// The arguments go in the order width, top, left, height.
			this.LoadContent(iWidth, iTop, iLeft, iHeight);
		}	// public void LoadContent()


		/// <summary>
		/// Resets the ladder animation.
		/// </summary>
		public void UnloadContent()
		{
			// Load animations.
			this.m_LadderAnimation = new Animation(
				this.m_TrapLevel.Content.Load<Texture2D>("Traps/Ladder3"),
				0.08f, false);
		}	// public void UnloadContent()


		/// <summary>
		/// Draw the trap
		/// </summary>
		public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
			// Draw the ladder under certain circumstances.			
			if ((m_IsSettingLadder && m_LadderTime == 0.0f) ||
				(m_LadderTime > 0.0f && m_LadderTime <= this.m_FuseTime))
			{
				// The ladder is shown while being set with a zero timer, or while the timer is
				// above zero and at most FuseTime. A timer of exactly 10 is still shown with the
				// default fuse.
				base.Draw(gameTime, spriteBatch);
			}
			// Turn the ladder off.
			else
			{
				// Any timer past FuseTime, such as 10.01 with the default, is cleared to zero here
				// so the ladder can be set again.
				this.m_LadderTime = 0.0f;
				
				// Reset the trap animation
				this.UnloadContent();
			}

			// This is copied after drawing, so Ladder.Draw sees the previous frame's value on the
			// next call.
			this.m_WasSettingLadder = this.m_IsSettingLadder;
		}	// public override void Draw(GameTime gameTime)


		/// <summary>
		/// Update the trap
		/// </summary>
		public override void Update(GameTime gameTime, Player player)
		{
			// Only deploy the ladder if it's in the range
			// of the allowed times/
			if (m_LadderTime > 0.0f &&	
				m_LadderTime <= this.m_FuseTime)
			{
				// Update uses the same window as Draw, so physics stop once the timer passes
				// FuseTime, even before Draw clears it.
				this.ApplyLadderPhysics(gameTime);
			}
			base.Update(gameTime, player);
		}
		#endregion	// Methods
	}
}	// namespace SirBobsAdventure.Main.Traps
