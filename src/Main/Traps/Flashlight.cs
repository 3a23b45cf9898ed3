#region File Information
//-----------------------------------------------------------------------------
// Flashlight.cs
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
    /// Takes one flashlight from the player's ammo when a draw sees the flashlight was being set
    /// and its timer is zero, then defers to the base trap's drawing.
    /// </summary>
    abstract class Flashlight : Trap
    {
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // m_WasSettingFlashlight is assigned by the deployed subclass after this Draw returns,
            // so it reflects the previous draw.
            if (m_WasSettingFlashlight && m_FlashlightTime == 0.0f)
            {
                // The guard stops ammo at zero rather than going negative.
                if (m_TrapLevel.Player.FlashlightAmmo > 0)
                    m_TrapLevel.Player.FlashlightAmmo -= 1;
            }
            base.Draw(gameTime, spriteBatch);
        }
    }
}
