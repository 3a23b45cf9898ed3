/*
 * Resets the loading-screen state and draws a heads-up overlay over the game. BeginLoadingScreen
 * raises both loading flags, restores the ten picture alphas to MAX_ALPHA, clears the five dot
 * alphas to zero, resets the advice timer and stores a fresh random value in m_loadpicSelection.
 * DrawGlowingHud opens and closes its own sprite batch. Between those calls it draws a portrait
 * chosen by the level's SanityLevel. On level indices 9, 19 and 29 it also draws a boss label and
 * a blue health bar while the boss is alive.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace SirBobsAdventure
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class PlatformerGame : Microsoft.Xna.Framework.Game
    {
        void BeginLoadingScreen()
        {
            m_IsLoading = true;
            IsLoadingNow = true;
            // Every picture restarts fully opaque at MAX_ALPHA, whatever alpha it had when the
            // previous loading screen ended.
            m_loadAlpha_pic01 = MAX_ALPHA;
            m_loadAlpha_pic02 = MAX_ALPHA;
            m_loadAlpha_pic03 = MAX_ALPHA;
            m_loadAlpha_pic04 = MAX_ALPHA;
            m_loadAlpha_pic05 = MAX_ALPHA;
            m_loadAlpha_pic06 = MAX_ALPHA;
            m_loadAlpha_pic07 = MAX_ALPHA;
            m_loadAlpha_pic08 = MAX_ALPHA;
            m_loadAlpha_pic09 = MAX_ALPHA;
            m_loadAlpha_pic10 = MAX_ALPHA;

            // The dots restart fully transparent, the opposite of the pictures.
            m_loadAlpha_dot01 = 0.0f;
            m_loadAlpha_dot02 = 0.0f;
            m_loadAlpha_dot03 = 0.0f;
            m_loadAlpha_dot04 = 0.0f;
            m_loadAlpha_dot05 = 0.0f;

            m_adviceTimer = TimeSpan.Zero;
            // NextDouble returns a value from 0 inclusive to 1 exclusive, so a new value is drawn
            // each time a loading screen begins.
            m_loadpicSelection = m_loadpicRandom.NextDouble();
        }

        void DrawGlowingHud()
        {
            // Begin uses default settings, and every draw below must happen before the matching
            // End at the bottom of the method.
            spriteBatch.Begin();


            // The title-safe area is the part of the viewport that XNA expects to be visible on
            // every display, so the HUD is anchored to its corner rather than to the raw viewport.
            Rectangle titleSafeArea = GraphicsDevice.Viewport.TitleSafeArea;
            Vector2 hudLocation = new Vector2(titleSafeArea.X, titleSafeArea.Y);
            Vector2 center = new Vector2(titleSafeArea.X + titleSafeArea.Width / 2.0f,
                                         titleSafeArea.Y + titleSafeArea.Height / 2.0f);
            //background changes
            if (level.SanityLevel ==4)
            {

                
                    // Sanity 4 draws the phase 4 portrait, 5 or higher draws the phase 5 portrait,
                    // and below 4 no portrait is drawn. Offsets are multiplied by m_posAdjustX and
                    // m_posAdjustY, and the image is scaled by m_scaleAdjust.
                    spriteBatch.Draw(bobphase4Texture , hudLocation + new Vector2(1025.0f*m_posAdjustX ,85.0f*m_posAdjustY), null, Color.White,0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
                
                
                 
            }
            else if (level.SanityLevel >= 5)
            {

                 
                    spriteBatch.Draw(bobphase5Texture, hudLocation + new Vector2(1025.0f * m_posAdjustX , 85.0f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
                
               
            }
            //background changes
            //boss bar{
            if (levelIndex == 9)
            {
                    // The label and bar appear only while the boss is alive.
                    if (!level.IsBossDead)
                    {
                        // The label sits 20 units right of the bar and 25 units above it, before
                        // position adjustment.
                        DrawShadowedString(hudFont, "NIGHTMARE", hudLocation + new Vector2(220.0f * m_posAdjustX, 65.0f*m_posAdjustY), Color.Yellow);

                        // Bar width is the texture width times health/10 times m_scaleAdjust. For
                        // example, health 5 on a 200-pixel texture at scale 1 gives 100 pixels,
                        // and dividing by 10.0 keeps fractional health from being truncated.
                        spriteBatch.Draw(bosshealthTexture, new Rectangle((int)(hudLocation.X + 200.0f * m_posAdjustX),
                                                                   (int)(hudLocation.Y + 90.0f*m_posAdjustY),
                                                                   (int)(bosshealthTexture.Width * (level.EasyBossHealth / 10.0) * m_scaleAdjust),
                                                                   (int)(44.0f * m_scaleAdjust)),
                                        null, Color.Blue);
                    }
                    
            }
            else if (levelIndex == 19)
            {
                    if (!level.IsBossDead)
                    {
                        DrawShadowedString(hudFont, "NIGHTMARE", hudLocation + new Vector2(220.0f * m_posAdjustX, 65.0f*m_posAdjustY), Color.Yellow);

                        // Same bar as level 9, but driven by MediumBossHealth.
                        spriteBatch.Draw(bosshealthTexture, new Rectangle((int)(hudLocation.X + 200.0f * m_posAdjustX),
                                                                   (int)(hudLocation.Y + 90.0f*m_posAdjustY),
                                                                   (int)(bosshealthTexture.Width * (level.MediumBossHealth / 10.0) * m_scaleAdjust),
                                                                   (int)(44.0f * m_scaleAdjust)),
                                        null, Color.Blue);
                    }
            }
            else if (levelIndex == 29)
            {
                    if (!level.IsBossDead)
                    {
                        DrawShadowedString(hudFont, "NIGHTMARE", hudLocation + new Vector2(220.0f * m_posAdjustX, 65.0f * m_posAdjustY), Color.Yellow);

                        // Same bar again, driven by HardBossHealth.
                        spriteBatch.Draw(bosshealthTexture, new Rectangle((int)(hudLocation.X + 200.0f * m_posAdjustX),
                                                                   (int)(hudLocation.Y + 90.0f * m_posAdjustY),
                                                                   (int)(bosshealthTexture.Width * (level.HardBossHealth / 10.0) * m_scaleAdjust),
                                                                   (int)(44.0f * m_scaleAdjust)),
                                        null, Color.Blue);
                    }
            }
            //}boss bar

            spriteBatch.End();
        }
    }//class
}//namespace
