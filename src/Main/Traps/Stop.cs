using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SirBobsAdventure.Main.Traps
{
    internal abstract class Stop : Trap
    {
        #region Public Methods

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Spends one stop ammo while the last frame was setting and the timer is zero. Ammo
            // never drops below zero.
            if (m_WasSettingStop && m_StopTime == 0)
            {
                if (m_TrapLevel.Player.StopAmmo > 0)
                    m_TrapLevel.Player.StopAmmo -= 1;
            }
            base.Draw(gameTime, spriteBatch);
        }

        #endregion
    }
}
