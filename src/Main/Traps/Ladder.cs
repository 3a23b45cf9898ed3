#region File Description
//-----------------------------------------------------------------------------
// Ladder.cs
//
// This is a trap that sets up ladder.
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
	/// A variablily of the Trap base class that ladders.
	/// </summary>
	abstract class Ladder : Trap
	{
		#region Public Methods
		/// <summary>
		/// Draw the ladder.
		/// </summary>
		public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
			// m_WasSettingLadder holds the previous frame's setting flag. Ammo is charged while
			// the ladder was being set and its timer is still zero, and the count never goes below
			// zero.
			if (m_WasSettingLadder && m_LadderTime == 0.0f)
			{
				if (this.m_TrapLevel.Player.LadderAmmo > 0) this.m_TrapLevel.Player.LadderAmmo--;
			}
			base.Draw(gameTime, spriteBatch);
		}
		#endregion	// Public Methods
	}
}	// namespace SirBobsAdventure.Main.Traps
