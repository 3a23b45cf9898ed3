#region File Information
//-----------------------------------------------------------------------------
// Brainrecharge.cs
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
    /// Charges the player one brain recharge when a draw finds the trap was being set while its
    /// timer is still zero, then draws as the base trap does; derived classes update
    /// m_WasSettingBrainrecharge after this Draw, so the flag holds the previous draw's state.
    /// </summary>
    abstract class Brainrecharge : Trap
    {
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (m_WasSettingBrainrecharge && m_BrainrechargeTime == 0.0f)
            {
                // The check keeps ammo from going below zero: with ammo at 1 it drops to 0, and
                // later draws leave it at 0.
                if (m_TrapLevel.Player.BrainrechargeAmmo > 0)
                    m_TrapLevel.Player.BrainrechargeAmmo -= 1;
            }
            base.Draw(gameTime, spriteBatch);
        }
    }
}
