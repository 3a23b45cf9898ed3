#region File Description
//-----------------------------------------------------------------------------
// Hoverboard.cs
//
// This is a trap that sets up hoverboard.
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
	/// A variablily of the Trap base class that hoverboards.
	/// </summary>
	abstract class Hoverboard : Trap
	{
		#region Public Methods
		/// <summary>
		/// Draw the hoverboard.
		/// </summary>
		public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
			// m_WasSettingHoverboard holds the previous frame's setting flag. Ammo is charged
			// while the hoverboard was being set and its timer is still zero, and the count never
			// goes below zero.
			if (m_WasSettingHoverboard && m_HoverboardTime == 0.0f)
			{
				if (this.m_TrapLevel.Player.HoverboardAmmo > 0) this.m_TrapLevel.Player.HoverboardAmmo--;
			}
			base.Draw(gameTime, spriteBatch);
		}
		#endregion	// Public Methods
	}
}	// namespace SirBobsAdventure.Main.Traps
