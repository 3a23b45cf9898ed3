#region File Description
//-----------------------------------------------------------------------------
// Bomb.cs
//
// This is a trap that can be set and be destroyed.
// This is the parent class so it'll only change slightly
// to the two different child classes.
//
// This is a type of trap that you set while the game is running.
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion	// Using Statements
namespace SirBobsAdventure.Main.Traps
{
	/// <summary>
	/// A variablily of the Trap base class that seets up bombs and explodes it.
	/// </summary>
	abstract class Bomb : Trap
	{
		#region Protected Fields
		/// <summary>
		/// This is the animaton frames for when the bomb/mine
		/// explodes.
		/// </summary>
		protected	Animation		m_ExplosionAnimation;

		/// <summary>
		/// This is the noise the bomb makes when it explodes.
		/// </summary>
		protected SoundEffect	m_ExplosionSound;

		/// <summary>
		/// This is the max time that the game plays the explosion
		/// animation and sound.
		/// </summary>
		protected float	m_MaxExplosionTime;

		/// <summary>
		/// This is the current time that the game plays the
		/// explosion animation and sound.
		/// </summary>
		protected float	m_ExplosionTime;
		#endregion

		#region Properties
		/// <summary>
		/// There is no validation, so any value, including a negative one, is stored as given.
		/// </summary>
		public float MaxExplosionTime
		{
			get { return this.m_MaxExplosionTime; }
			set { this.m_MaxExplosionTime = value; }
		}

		/// <summary>
		/// This is also stored unchecked, so callers can reset or advance the explosion timer
		/// directly.
		/// </summary>
		public float ExplosionTime
		{
			get { return this.m_ExplosionTime; }
			set { this.m_ExplosionTime = value; }
		}
		#endregion	// Properties

		#region Methods
		/// <summary>
		/// This is the method that manages the explosion of the bomb.
		/// Each bomb has different explosions so therefore the contect
		/// of the method varies from bomb to bomb.
		/// </summary>
		protected virtual void ExplodeBomb()
		{
		}	// protected virtual void ExplodeBomb()


		/// <summary>
		/// Draw the bomb
		/// </summary>
		public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
			// m_WasSettingBomb holds the previous frame's setting flag. Ammo is charged while the
			// bomb was being set and its timer is still zero, and the count stops at zero.
			if (m_WasSettingBomb && m_BombTime == 0.0f)
			{
				if (this.m_TrapLevel.Player.BombAmmo > 0) this.m_TrapLevel.Player.BombAmmo--;
			}

			// The base draw runs on every call, whether or not ammo was charged.
			base.Draw(gameTime, spriteBatch);
		}
		#endregion	// Public Methods
	}
}	// namespace SirBobsAdventure.Main.Traps
