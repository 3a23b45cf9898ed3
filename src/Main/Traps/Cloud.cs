/*
 * Cloud traps use up one unit of the level player's cloud ammunition while drawing, then draw as
 * an ordinary trap.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SirBobsAdventure.Main.Traps
{
    internal abstract class Cloud : Trap
    {
        #region Public Methods

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {            
            if (m_WasSettingCloud && m_CloudTime == 0)
            {
                // This check stops the ammo from dropping below zero.
                if (m_TrapLevel.Player.CloudAmmo > 0)
                    m_TrapLevel.Player.CloudAmmo -= 1;
            }
            base.Draw(gameTime, spriteBatch);
        }

        #endregion
    }
}
