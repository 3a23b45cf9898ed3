#region File Information
//-----------------------------------------------------------------------------
// Umbrella.cs
//
//-----------------------------------------------------------------------------
#endregion

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SirBobsAdventure.Main.Traps
{
    abstract class Umbrella : Trap
    {
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The derived Draw writes m_WasSettingUmbrella after this call, so this reads the
            // previous frame's value.
            if (m_WasSettingUmbrella && m_UmbrellaTime == 0.0f)
            {
                // Stops the count going below zero. With no charges left, drawing still goes
                // ahead.
                if (m_TrapLevel.Player.UmbrellaAmmo > 0)
                    m_TrapLevel.Player.UmbrellaAmmo -= 1;
            }
            base.Draw(gameTime, spriteBatch);
        }
    }
}
