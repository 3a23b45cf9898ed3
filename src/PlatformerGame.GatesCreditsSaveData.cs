/*
 * Holds PlatformerGame's process-wide menu flags and gate-completion flags, draws the end-credits
 * sequence, and declares the SaveGameData struct that mirrors those flags for storage. DrawCredits
 * runs once per frame while credits play: it fades two captions in and out by timer value, scrolls
 * a credits texture up the screen, then fades the music out. When the volume reaches zero it
 * clears the credits state and queues LoadMap once. Each credit step changes shared fields by a
 * fixed amount per call, so the pace follows the frame rate.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.IO;
using System.Xml.Serialization;
using SirBobsAdventure.Main.Traps;

namespace SirBobsAdventure
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class PlatformerGame : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Static fields are shared by every PlatformerGame instance and stay alive for the whole
        /// process, so any code can read or set them without a game reference.
        /// </summary>
        public static bool m_isGameStarted = false;
        public static bool IsMenuRefreshed = false;
        public static bool WasSplashScreenPlayed = false;
        public static bool WasSplashSoundPlayed = false;

        public static bool HasPlayerPressedStart = false;
        public static bool IsLoadingNow = false;

        static readonly TimeSpan WarningTime = TimeSpan.FromSeconds(60);

        #region Gate Completion

        /// <summary>
        /// Store-gate completion flags; each one matches a save_StoreGateNNCompleted field in
        /// SaveGameData one to one.
        /// </summary>
        public static bool StoreGate01Completed = false;
        public static bool StoreGate02Completed = false;
        public static bool StoreGate03Completed = false;

        /// <summary>
        /// Thirty level-gate flags, numbered 01 to 30; each matches a save_LevelGateNNCompleted
        /// field in SaveGameData.
        /// </summary>
        public static bool LevelGate01Completed = false;
        public static bool LevelGate02Completed = false;
        public static bool LevelGate03Completed = false;
        public static bool LevelGate04Completed = false;
        public static bool LevelGate05Completed = false;
        public static bool LevelGate06Completed = false;
        public static bool LevelGate07Completed = false;
        public static bool LevelGate08Completed = false;
        public static bool LevelGate09Completed = false;
        public static bool LevelGate10Completed = false;
        public static bool LevelGate11Completed = false;
        public static bool LevelGate12Completed = false;
        public static bool LevelGate13Completed = false;
        public static bool LevelGate14Completed = false;
        public static bool LevelGate15Completed = false;
        public static bool LevelGate16Completed = false;
        public static bool LevelGate17Completed = false;
        public static bool LevelGate18Completed = false;
        public static bool LevelGate19Completed = false;
        public static bool LevelGate20Completed = false;
        public static bool LevelGate21Completed = false;
        public static bool LevelGate22Completed = false;
        public static bool LevelGate23Completed = false;
        public static bool LevelGate24Completed = false;
        public static bool LevelGate25Completed = false;
        public static bool LevelGate26Completed = false;
        public static bool LevelGate27Completed = false;
        public static bool LevelGate28Completed = false;
        public static bool LevelGate29Completed = false;
        public static bool LevelGate30Completed = false;

        #endregion

        /// <summary>
        /// Draws a black copy offset by one pixel right and down, then the coloured text on top,
        /// both scaled by m_scaleAdjust.
        /// </summary>
        void DrawShadowedString(SpriteFont font, string value, Vector2 position, Color color)
        {
            // This pass must come first so the coloured pass covers it and only the offset edge
            // stays visible as a shadow.
            spriteBatch.DrawString(font, value, position + new Vector2(1.0f, 1.0f), Color.Black, 0, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0);
            spriteBatch.DrawString(font, value, position, color, 0, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0);
        }

        private void DrawCredits()
        {
            spriteBatch.Begin();

            // The title-safe area is used as the screen centre, so the captions and credits stay
            // inside the region the display shows.
            Rectangle viewport = GraphicsDevice.Viewport.TitleSafeArea;
            Vector2 center = new Vector2(viewport.X + viewport.Width / 2f, viewport.Y + viewport.Height / 2f);

            // These five offsets are 2, 4, 6, 8 and 10 caption heights, scaled by m_scaleAdjust;
            // with a 20-pixel height at scale 1 they are 40, 80, 120, 160 and 200.
            this.m_extraLine1 = this.m_creditsSize_01.Y * m_scaleAdjust * 2;
            this.m_extraLine2 = this.m_creditsSize_01.Y * m_scaleAdjust * 4;
            this.m_extraLine3 = this.m_creditsSize_01.Y * m_scaleAdjust * 6;
            this.m_extraLine4 = this.m_creditsSize_01.Y * m_scaleAdjust * 8;
            this.m_extraLine5 = this.m_creditsSize_01.Y * m_scaleAdjust * 10;

            if (m_creditsTimer > 0f)
            {
                // Alpha rises by 5 on each call while the timer is in (0, 8], then falls by 5; the
                // pace follows the frame rate, not elapsed time.
                if (m_creditsTimer > 0f && m_creditsTimer <= 8f) this.m_creditsAlpha_01 += 5f;
                else this.m_creditsAlpha_01 -= 5f;

                m_creditsSize_01 = hudFont.MeasureString("Fear not...");
                // The clamp keeps alpha at 0 or above before it scales the colour, so a faded
                // caption does not sink further below zero.
                m_creditsAlpha_01 = MathHelper.Clamp(m_creditsAlpha_01, 0, MAX_ALPHA);
                // The position subtracts the full measured size times m_scaleAdjust from the
                // centre, and the colour is white scaled by alpha over MAX_ALPHA, giving a fade
                // from 0 to 1.
                spriteBatch.DrawString(hudFont, "Fear not...", center - (m_creditsSize_01 * m_scaleAdjust), Color.White * (m_creditsAlpha_01 / MAX_ALPHA),
                    0, Vector2.Zero, this.creditsScale * m_scaleAdjust, SpriteEffects.None, 0);
            }

            if (m_creditsTimer > 11f)
            {
                // The second caption fades in while the timer is in (11, 19] and fades out after
                // that, so it overlaps the start of the scroll at 17.
                if (m_creditsTimer > 11f && m_creditsTimer <= 19f) this.m_creditsAlpha_02 += 5f;
                else this.m_creditsAlpha_02 -= 5f;

                m_creditsSize_02 = hudFont.MeasureString("...for you are BOB");
                m_creditsAlpha_02 = MathHelper.Clamp(m_creditsAlpha_02, 0, MAX_ALPHA);
                spriteBatch.DrawString(hudFont, "...for you are BOB", center - (m_creditsSize_02 * m_scaleAdjust), Color.White * (m_creditsAlpha_02 / MAX_ALPHA),
                    0, Vector2.Zero, this.creditsScale * m_scaleAdjust, SpriteEffects.None, 0);
            }

            if (m_creditsTimer > 17f)
            {
                // The scroll offset drops one pixel per call, so the credits texture moves up the
                // screen at a pace tied to the frame rate.
                this.m_creditsScroll_01 -= 1f;

                // X subtracts half the drawn width (texture width times 2 times m_scaleAdjust)
                // from the centre, which centres the texture drawn at double scale.
                spriteBatch.Draw(this.m_endcreditsTexture, new Vector2(center.X - (this.m_endcreditsTexture.Width * 2) * m_scaleAdjust / 2, this.m_creditsScroll_01),
                    null, Color.White, 0, Vector2.Zero, 2 * m_scaleAdjust, SpriteEffects.None, 0f);
            }

            // True once the bottom edge of the double-scaled texture has passed above the top of
            // the screen; with height 500 at scale 1 the scroll must reach -1000. The check runs
            // every call, but the scroll only moves after 17.
            if (m_creditsScroll_01 + this.m_endcreditsTexture.Height * 2 * m_scaleAdjust <= 0f)
            {
                // Volume drops by 0.005 per call; from 1.0 this takes about 200 calls. Clamping a
                // negative result to exactly 0f lets the equality test below succeed despite float
                // rounding.
                m_creditsVolume -= 0.005f;
                if (m_creditsVolume < 0f) m_creditsVolume = 0f;
                MediaPlayer.Volume = m_creditsVolume;

                if (m_creditsVolume == 0f)
                {
                    // Clearing both credit flags and resetting the timer ends the sequence, so a
                    // later run starts again from the first caption.
                    m_playCredits = false;
                    this.PlayingCredits = false;
                    m_creditsTimer = 0f;

                    BeginLoadingScreen();

                    // The flag makes sure LoadMap is added to the task queue at most once, even if
                    // this branch runs again before the load finishes.
                    if (!m_isLoadMapTaskQueued)
                    {
                        thread.AddTask(LoadMap, null, null);
                        m_isLoadMapTaskQueued = true;
                    }
                }
            }

            spriteBatch.End();
        }

        #region File content

        /// <summary>
        /// Public bool and int fields only. If stored with XmlSerializer, each field name becomes
        /// an element name, so renaming a field would stop older data from mapping back to it.
        /// </summary>
        [Serializable]
        public struct SaveGameData
        {
            #region Tools
            public bool save_brainrechargeDiscovered;
            public bool save_phaseshiftDiscovered;
            public bool save_fanDiscovered;
            public bool save_flashlightDiscovered;
            public bool save_hoverboardDiscovered;
            public bool save_cloudDiscovered;
            public bool save_umbrellaDiscovered;
            public bool save_stopDiscovered;
            public bool save_ladderDiscovered;
            public bool save_bombDiscovered;
            #endregion

            /// <summary>
            /// Lives, score and money counts stored as plain ints.
            /// </summary>
            public int save_livesIndex;
            public int save_scoreIndex;
            public int save_moneyIndex;

            #region StoreGates
            /// <summary>
            /// Gate fields mirror the static Store and Level gate flags above by name and count: 3
            /// store gates and 30 level gates.
            /// </summary>
            public bool save_StoreGate01Completed;
            public bool save_StoreGate02Completed;
            public bool save_StoreGate03Completed;

            public bool save_LevelGate01Completed;
            public bool save_LevelGate02Completed;
            public bool save_LevelGate03Completed;
            public bool save_LevelGate04Completed;
            public bool save_LevelGate05Completed;
            public bool save_LevelGate06Completed;
            public bool save_LevelGate07Completed;
            public bool save_LevelGate08Completed;
            public bool save_LevelGate09Completed;
            public bool save_LevelGate10Completed;
            public bool save_LevelGate11Completed;
            public bool save_LevelGate12Completed;
            public bool save_LevelGate13Completed;
            public bool save_LevelGate14Completed;
            public bool save_LevelGate15Completed;
            public bool save_LevelGate16Completed;
            public bool save_LevelGate17Completed;
            public bool save_LevelGate18Completed;
            public bool save_LevelGate19Completed;
            public bool save_LevelGate20Completed;
            public bool save_LevelGate21Completed;
            public bool save_LevelGate22Completed;
            public bool save_LevelGate23Completed;
            public bool save_LevelGate24Completed;
            public bool save_LevelGate25Completed;
            public bool save_LevelGate26Completed;
            public bool save_LevelGate27Completed;
            public bool save_LevelGate28Completed;
            public bool save_LevelGate29Completed;
            public bool save_LevelGate30Completed;
            #endregion

            /// <summary>
            /// Saves whether the credits were playing, the previous level number and the player's
            /// extra health.
            /// </summary>
            public bool save_PlayingCredits;
            public int save_PreviousLevel;
            public int save_PlayerHealthIncrease;
        }
        #endregion
    }
}
