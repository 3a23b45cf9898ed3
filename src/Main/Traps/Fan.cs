#region File Description
//-----------------------------------------------------------------------------
// Fan.cs
//
// This is a trap that sets up fan.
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
	/// A variablily of the Trap base class that fans.
	/// </summary>
	abstract class Fan : Trap
	{
		#region Public Methods
		/// <summary>
		/// Draw the fan.
		/// </summary>
		public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
			// m_WasSettingFan holds the previous frame's setting flag. Ammo is charged while the
			// fan was being set and its timer is still zero, and the count never goes below zero.
			if (m_WasSettingFan && m_FanTime == 0.0f)
			{
				if (this.m_TrapLevel.Player.FanAmmo > 0) this.m_TrapLevel.Player.FanAmmo--;
			}
			base.Draw(gameTime, spriteBatch);
		}
		#endregion	// Public Methods
	}
}	// namespace SirBobsAdventure.Main.Traps
