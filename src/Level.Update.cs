using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;
using SirBobsAdventure.Main.Traps;

namespace SirBobsAdventure {
    internal partial class Level : GameScreen {
        /// <summary>
        /// Runs one frame of the level in three exclusive modes. A dead player only gets physics,
        /// gems and enemies. A finished level only drains its time. Otherwise the full game runs.
        /// The sanity meter is processed after all three modes, so it still reacts to a timer set
        /// to zero elsewhere.
        /// </summary>
        public void Update(GameTime gameTime) {
            // Pause while the player is dead or time is expired.
            if (!Player.IsAlive) {
                // Still want to perform physics on the player.
                Player.ApplyPhysics(gameTime);


                // Gems are updated even while dead so that UpdateGems can reactivate every gem for
                // the retry.
                UpdateGems(gameTime);
                // Enemies keep moving while the player is dead. Level timers, traps and moving
                // objects are frozen in that state.
                UpdateEnemies(gameTime);
            }
            // Animate the time being converted into points.
            else if ((ReachedExit || ReachedLevelGate > 0)) {
                // Each frame converts a slice of the remaining time into points. At 60 fps the
                // elapsed time is about 0.0167 s, times 100 rounds to 2, so 2 × 5 = 10 seconds of
                // level time are drained per frame.
                int seconds = (int)Math.Round(gameTime.ElapsedGameTime.TotalSeconds * 100.0f);
                // Capping at the rounded-up remaining seconds keeps the final step from draining
                // far past zero. With 3.2 s left the cap is 4, so the step stays at 2. Any
                // overshoot is then clamped to zero further down.
                seconds = Math.Min(seconds, (int)Math.Ceiling(TimeRemaining.TotalSeconds));
                m_timeRemaining -= TimeSpan.FromSeconds(seconds * 5.0f);
            }
            else {
                // Timers only run while the map is closed and the level index is below 90. The
                // boss and sound timers below are clamped at zero instead of running negative.
                if(m_IsMapActive == false && m_levelIndex < 90) {
                    // Move the timer ever closer to zero.
                    m_timeRemaining -= gameTime.ElapsedGameTime;
                    m_levelIndicatorTimer -= gameTime.ElapsedGameTime;
                    // The sanity countdown is skipped during blackout and on levels 9, 19 and 29,
                    // so sanity never rises there.
                    if (BlackoutOn == false && m_levelIndex != 9 && m_levelIndex != 19 && m_levelIndex != 29) m_sanityTimer -= gameTime.ElapsedGameTime;

                    if (m_bossInvunTimer > TimeSpan.Zero) m_bossInvunTimer -= gameTime.ElapsedGameTime;
                    else m_bossInvunTimer = TimeSpan.Zero;
                    if (m_bossAttackTimer > TimeSpan.Zero) m_bossAttackTimer -= gameTime.ElapsedGameTime;
                    else m_bossAttackTimer = TimeSpan.Zero;
                    if (attackerSoundTimer > TimeSpan.Zero) attackerSoundTimer -= gameTime.ElapsedGameTime;
                    else attackerSoundTimer = TimeSpan.Zero;
                }

                // The player texture data chosen right after this is what the per-pixel collisions
                // in UpdateMovingObjects test against. It therefore has to be set before those
                // tests run in this frame.
                Player.Update(gameTime);
                // Set normal or flipped player texture depending on upside down magnet state
                if (Player.IsMagnetUp == true)
                    m_playerTextureData = m_playerflippedTextureData;
                else
                    m_playerTextureData = m_playernormalTextureData;

                UpdateGems(gameTime);


                // Falling off the bottom of the level kills the player.
                if ((Player.BoundingRectangle.Top >= Height * Tile.Height)) OnPlayerKilled(null);

                UpdateEnemies(gameTime);
                UpdateEventBlocks(gameTime);
                // Traps update before UpdateMovingObjects, so umbrella, fan and similar flags are
                // already current for this frame when falling spikes test for hits.
                UpdateTraps(gameTime);
                UpdateForegroundObjects(gameTime);
                UpdateBackgroundObjects(gameTime);

                // Exits, stores and gates only respond once the player holds a key, the boss is
                // dead, or the map is active. The else-if chain handles at most one of them per
                // frame, in the listed order, with the exit taking priority. The exit uses
                // Contains, so its whole rectangle must lie inside the player box. Stores and
                // gates only need to overlap.
                if (Player.CollectedKeys > 0 || m_isBossDead || Player.MapActive) {
                    // Check if the player reached the exit.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_exit)) OnExitReached();
                    // Check if player walked into blue store.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterstore_01)) OnStore01Reached();
                    // Check if player walked into red store.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterstore_02)) OnStore02Reached();
                    // Check if player walked into purple store.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterstore_03)) OnStore03Reached();
                    // Check if the player walked into level gate 1.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel01)) OnLevelGate01Reached();
                    // Check if the player walked into level gate 2.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel02)) OnLevelGate02Reached();
                    // Check if the player walked into level gate 3.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel03)) OnLevelGate03Reached();
                    // Check if the player walked into level gate 4.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel04)) OnLevelGate04Reached();
                    // Check if the player walked into level gate 5.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel05)) OnLevelGate05Reached();
                    // Check if the player walked into level gate 6.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel06)) OnLevelGate06Reached();
                    // Check if the player walked into level gate 7.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel07)) OnLevelGate07Reached();
                    // Check if the player walked into level gate 8.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel08)) OnLevelGate08Reached();
                    // Check if the player walked into level gate 9.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel09)) OnLevelGate09Reached();
                    // Check if the player walked into level gate 10.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel10)) OnLevelGate10Reached();
                    // Check if the player walked into level gate 11.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel11)) OnLevelGate11Reached();
                    // Check if the player walked into level gate 12.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel12)) OnLevelGate12Reached();
                    // Check if the player walked into level gate 13.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel13)) OnLevelGate13Reached();
                    // Check if the player walked into level gate 14.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel14)) OnLevelGate14Reached();
                    // Check if the player walked into level gate 15.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel15)) OnLevelGate15Reached();
                    // Check if the player walked into level gate 16.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel16)) OnLevelGate16Reached();
                    // Check if the player walked into level gate 17.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel17)) OnLevelGate17Reached();
                    // Check if the player walked into level gate 18.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel18)) OnLevelGate18Reached();
                    // Check if the player walked into level gate 19.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel19)) OnLevelGate19Reached();
                    // Check if the player walked into level gate 20.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel20)) OnLevelGate20Reached();
                    // Check if the player walked into level gate 21.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel21)) OnLevelGate21Reached();
                    // Check if the player walked into level gate 22.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel22)) OnLevelGate22Reached();
                    // Check if the player walked into level gate 23.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel23)) OnLevelGate23Reached();
                    // Check if the player walked into level gate 24.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel24)) OnLevelGate24Reached();
                    // Check if the player walked into level gate 25.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel25)) OnLevelGate25Reached();
                    // Check if the player walked into level gate 26.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel26)) OnLevelGate26Reached();
                    // Check if the player walked into level gate 27.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel27)) OnLevelGate27Reached();
                    // Check if the player walked into level gate 28.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel28)) OnLevelGate28Reached();
                    // Check if the player walked into level gate 29.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel29)) OnLevelGate29Reached();
                    // Check if the player walked into level gate 30.
                    else if (Player.IsAlive && Player.BoundingRectangle.Intersects(m_enterlevel30)) OnLevelGate30Reached();
                }

                // Portals are skipped while a load is in progress. Unlike the gates, each portal
                // is tested on its own. IsAlive is rechecked every time because a previous handler
                // in the same frame may have changed the player. Contains requires the portal
                // rectangle to be fully inside the player's bounding box.
                if (PlatformerGame.IsLoadingNow == false) {
                    // Check if the player walked into wormhole A.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_A)) OnPortalAReached();
                    // Check if the player walked into wormhole B.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_B)) OnPortalBReached();
                    // Check if the player walked into wormhole C.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_C)) OnPortalCReached();
                    // Check if the player walked into wormhole D.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_D)) OnPortalDReached();
                    // Check if the player walked into wormhole E.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_E)) OnPortalEReached();
                    // Check if the player walked into wormhole F.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_F)) OnPortalFReached();
                    // Check if the player walked into wormhole G.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_G)) OnPortalGReached();
                    // Check if the player walked into wormhole H.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_H)) OnPortalHReached();
                    // Check if the player walked into wormhole I.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_I)) OnPortalIReached();
                    // Check if the player walked into wormhole J.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_J)) OnPortalJReached();
                    // Check if the player walked into wormhole K.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_K)) OnPortalKReached();
                    // Check if the player walked into wormhole L.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_L)) OnPortalLReached();
                    // Check if the player walked into wormhole M.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_M)) OnPortalMReached();
                    // Check if the player walked into wormhole N.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_N)) OnPortalNReached();
                    // Check if the player walked into wormhole O.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_O)) OnPortalOReached();
                    // Check if the player walked into wormhole P.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_P)) OnPortalPReached();
                    // Check if the player walked into wormhole Q.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_Q)) OnPortalQReached();
                    // Check if the player walked into wormhole R.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_R)) OnPortalRReached();
                    // Check if the player walked into wormhole S.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_S)) OnPortalSReached();
                    // Check if the player walked into wormhole T.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_T)) OnPortalTReached();
                    // Check if the player walked into wormhole U.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_U)) OnPortalUReached();
                    // Check if the player walked into wormhole V.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_V)) OnPortalVReached();
                    // Check if the player walked into wormhole W.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_W)) OnPortalWReached();
                    // Check if the player walked into wormhole X.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_X)) OnPortalXReached();
                    // Check if the player walked into wormhole Y.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_Y)) OnPortalYReached();
                    // Check if the player walked into wormhole Z.
                    if (Player.IsAlive && Player.BoundingRectangle.Contains(m_portal_Z)) OnPortalZReached();
                }

                UpdatePortalEffects(gameTime);
                UpdateMovingObjects(gameTime);
            }

            // Both the drain step and the normal countdown can push the time below zero, so it is
            // clamped here once for every mode.
            if (m_timeRemaining < TimeSpan.Zero) m_timeRemaining = TimeSpan.Zero;

            // Every 45 seconds of sanity time raises the level by one, up to a cap of 5. The timer
            // is rearmed even at the cap, so it keeps cycling. The sound is suppressed while
            // loading.
            if (m_sanityTimer <= TimeSpan.Zero) {
                m_sanityTimer = TimeSpan.FromSeconds(45);
                if (m_sanityLevel < 5) {
                    if (PlatformerGame.IsLoadingNow == false) m_insanitySound.Play();
                    m_sanityLevel++;
                }
            }
            // Insanity is on exactly when the level is at 5 or above. Dropping below 5 while
            // insanity was on sets SanityMeterReset, which makes UpdateMovingObjects fade the fog
            // out rather than hide it at once.
            if (m_sanityLevel < 5 && InsanityOn == true) {
                InsanityOn = false;
                SanityMeterReset = true;
            }
            else if (m_sanityLevel >= 5) {
                InsanityOn = true;
                SanityMeterReset = false;
            }
        }
        
        /// <summary>
        /// While the invisible effect is on, the alpha steps every 0.025 s and reverses direction
        /// at the 0 and 255 bounds. Each time it reaches the top, the effect switches between even
        /// and odd tiles.
        /// </summary>
        private void UpdatePortalEffects(GameTime gameTime) {
            if(m_invisibleOn == true) {
                m_fadeDelay -= gameTime.ElapsedGameTime.TotalSeconds;
                if (m_fadeDelay <= 0) {
                    // The delay is reset to a fixed value rather than having the remainder added
                    // back, so on slow frames the step rate drops to one per frame.
                    m_fadeDelay = 0.025;

                    m_alphaValue += m_fadeIncrement;

                    if (m_alphaValue >= 255 || m_alphaValue <= 0) {
                        m_fadeIncrement *= -1;
                    }

                    if (m_alphaValue >= 255) {
                        if (m_effectEvenTiles == false) {
                            m_effectEvenTiles = true;
                            m_effectOddTiles = false;
                        }
                        else if (m_effectEvenTiles == true) {
                            m_effectEvenTiles = false;
                            m_effectOddTiles = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Spawns, moves and collision-tests all scrolling hazards and platforms, but only while
        /// the map is closed. m_personHit is cleared first, so it reports contact from this frame
        /// only.
        /// </summary>
        private void UpdateMovingObjects(GameTime gameTime) {
            m_personHit = false;

            if (m_IsMapActive == false) {
                // Move the up rising platforms from the bottom and add from bottom to top.
                for (int i = 0; i < m_platformUpPos.Count; i++) {
                    // Spawn points are stored in tile units. A tile is 64 × 48 pixels, so tile (3,
                    // 10) becomes pixel (192, 480).
                    float xPosition = m_platformUpPos[i].X * Tile.Width;
                    float yPosition = m_platformUpPos[i].Y * Tile.Height;

                    // Each spawn point has a 0.2% chance per frame. At 60 fps that is roughly one
                    // new platform every 8 seconds per point. Spawns are random, so spacing
                    // between platforms varies.
                    if (m_random.NextDouble() < RISING_PLATFORM_SPAWN_PROB) m_risingplatformPositions.Add(new Vector2(xPosition, yPosition));

                }

                // Move the down falling platforms from the top and add from top to bottom.
                for (int i = 0; i < m_platformDownPos.Count; i++) {
                    float xPosition = m_platformDownPos[i].X * Tile.Width;
                    float yPosition = m_platformDownPos[i].Y * Tile.Height;

                    if (m_random.NextDouble() < FALLING_PLATFORM_SPAWN_PROB) m_fallingplatformPositions.Add(new Vector2(xPosition, yPosition));
                }

                // Move the left conveyor belts and add them.
                for (int i = 0; i < m_platformLeftPos.Count; i++) {
                    float xPosition = m_platformLeftPos[i].X * Tile.Width;
                    float yPosition = m_platformLeftPos[i].Y * Tile.Height;

                    if (m_random.NextDouble() < LEFT_PLATFORM_SPAWN_PROB) m_leftplatformPositions.Add(new Vector2(xPosition, yPosition));
                }

                // Move the right conveyor belts and add them.
                for (int i = 0; i < m_platformRightPos.Count; i++) {
                    float xPosition = m_platformRightPos[i].X * Tile.Width;
                    float yPosition = m_platformRightPos[i].Y * Tile.Height;

                    if (m_random.NextDouble() < RIGHT_PLATFORM_SPAWN_PROB) m_rightplatformPositions.Add(new Vector2(xPosition, yPosition));
                }

                // Move the falling spikes from the ceiling.
                for (int i = 0; i < m_spikeceilingPos.Count; i++) {
                    // The spike x position is jittered by up to three spike widths to the right of
                    // its tile. Each ceiling point has a 1% chance per frame, roughly one spike
                    // every 1.7 s at 60 fps.
                    float xPositionOffset = m_random.Next(0, m_fallingspikeTexture.Width*3);
                    float xPosition = m_spikeceilingPos[i].X * Tile.Width + xPositionOffset;
                    float yPosition = m_spikeceilingPos[i].Y * Tile.Height;

                    if (m_random.NextDouble() < FALLING_SPIKE_SPAWN_PROB) m_fallingspikePositions.Add(new Vector2(xPosition, yPosition));
                }

                if (InsanityOn == true) {
                    // Create new white fog positions, and move the existing ones upwards.
                    if (m_random.NextDouble() < WHITE_FOG_SPAWN_PROB) {
                        // New fog spawns at the bottom edge, at a random x chosen so the texture
                        // stays within the level width. Each colour has a 20% chance per frame.
                        // Fog already on screen keeps rising after insanity ends.
                        float xPosition = (float)m_random.NextDouble() * (Width * Tile.Width - m_whitefogTexture.Width);
                        m_whitefogPositions.Add(new Vector2(xPosition, Height * Tile.Height));
                    }

                    // Create new black fog positions, and move the existing ones upwards.
                    if (m_random.NextDouble() < BLACK_FOG_SPAWN_PROB) {
                        float xPosition = (float)m_random.NextDouble() * (Width * Tile.Width - m_blackfogTexture.Width);
                        m_blackfogPositions.Add(new Vector2(xPosition, Height * Tile.Height));
                    }

                    // Create new red fog positions, and move the existing ones upwards.
                    if (m_random.NextDouble() < RED_FOG_SPAWN_PROB) {
                        float xPosition = (float)m_random.NextDouble() * (Width * Tile.Width - m_redfogTexture.Width);
                        m_redfogPositions.Add(new Vector2(xPosition, Height * Tile.Height));
                    }
                }

                // This rectangle is built from the player position with fixed offsets and the
                // normal texture size. It is used for every per-pixel test below, and must match
                // the texture data chosen in Update.
                Rectangle playerRectangle = new Rectangle((int)(Player.Position.X - 47.5f),
                    (int)(Player.Position.Y - 95f), m_playernormalTexture.Width, m_playernormalTexture.Height);

                // The platform flags are cleared before the loops, so each one is true only if the
                // player overlapped that kind of platform this frame.
                m_onPlatformLeft = false;
                m_onPlatformRight = false;
                m_onPlatformDown = false;

                // Move the rising platforms positions upwards.
                for (int i = 0; i < m_risingplatformPositions.Count; i++) {
                    m_risingplatformPositions[i] = new Vector2(m_risingplatformPositions[i].X,
                            m_risingplatformPositions[i].Y - RISING_PLATFORM_SPEED);

                    Rectangle rectangle = new Rectangle((int)m_risingplatformPositions[i].X,
                            (int)m_risingplatformPositions[i].Y, m_risingplatformTexture.Width, m_risingplatformTexture.Height);

                    if (IntersectPixels(playerRectangle, m_playerTextureData, rectangle, m_risingplatformTextureData)) {
                        m_personHit = true;
                    }

                    // If the rising platform position moved off of the top of the screen, remove it.
                    if (m_risingplatformPositions[i].Y < 0) {
                        m_risingplatformPositions.RemoveAt(i);
                        // Stepping the index back after RemoveAt makes the loop revisit the slot
                        // now held by the next element, so no entry is skipped. The same pattern
                        // is used in every loop below.
                        i--;
                    }
                }

                // Move the falling platforms positions downwards.
                for (int i = 0; i < m_fallingplatformPositions.Count; i++) {
                    m_fallingplatformPositions[i] = new Vector2(m_fallingplatformPositions[i].X,
                            m_fallingplatformPositions[i].Y + FALLING_PLATFORM_SPEED);

                    Rectangle rectangle = new Rectangle((int)m_fallingplatformPositions[i].X,
                            (int)m_fallingplatformPositions[i].Y, m_fallingplatformTexture.Width, m_fallingplatformTexture.Height);

                    if (IntersectPixels(playerRectangle, m_playerTextureData, rectangle, m_fallingplatformTextureData)) {
                        m_personHit = true;
                        m_onPlatformDown = true;
                    }

                    // If the falling platform position moved off of the bottom of the screen, remove it.
                    if (m_fallingplatformPositions[i].Y > Height * Tile.Height) {
                        m_fallingplatformPositions.RemoveAt(i);
                        i--;
                    }
                }

                // Move the left conveyor belts positions to the left.
                for (int i = 0; i < m_leftplatformPositions.Count; i++) {
                    m_leftplatformPositions[i] = new Vector2(m_leftplatformPositions[i].X - LEFT_PLATFORM_SPEED, m_leftplatformPositions[i].Y);

                    Rectangle rectangle = new Rectangle((int)m_leftplatformPositions[i].X,
                            (int)m_leftplatformPositions[i].Y, m_leftplatformTexture.Width, m_leftplatformTexture.Height);

                    if (IntersectPixels(playerRectangle, m_playerTextureData, rectangle, m_leftplatformTextureData)) {
                        m_personHit = true;
                        m_onPlatformLeft = true;
                    }

                    // If the left conveyor belt position moved off of the left of the screen, remove it.
                    if (m_leftplatformPositions[i].X < -m_leftplatformTexture.Width) {
                        m_leftplatformPositions.RemoveAt(i);
                        i--;
                    }
                }

                // Move the right conveyor belts positions to the right.
                for (int i = 0; i < m_rightplatformPositions.Count; i++) {
                    m_rightplatformPositions[i] = new Vector2(m_rightplatformPositions[i].X + RIGHT_PLATFORM_SPEED, m_rightplatformPositions[i].Y);

                    Rectangle rectangle = new Rectangle((int)m_rightplatformPositions[i].X,
                            (int)m_rightplatformPositions[i].Y, m_rightplatformTexture.Width, m_rightplatformTexture.Height);

                    if (IntersectPixels(playerRectangle, m_playerTextureData, rectangle, m_rightplatformTextureData)) {
                        m_personHit = true;
                        m_onPlatformRight = true;
                    }

                    // If the right conveyor belt position moved off of the right of the screen, remove it.
                    if (m_rightplatformPositions[i].X > Width * Tile.Width) {
                        m_rightplatformPositions.RemoveAt(i);
                        i--;
                    }
                }

                // Move the falling spike positions downwards.
                for (int i = 0; i < m_fallingspikePositions.Count; i++) {
                    // Spikes fall 8 pixels per frame, eight times faster than platforms.
                    m_fallingspikePositions[i] = new Vector2(m_fallingspikePositions[i].X, m_fallingspikePositions[i].Y + FALLING_SPIKE_SPEED);

                    Rectangle rectangle = new Rectangle((int)m_fallingspikePositions[i].X,
                            (int)m_fallingspikePositions[i].Y, m_fallingspikeTexture.Width, m_fallingspikeTexture.Height);

                    if (IntersectPixels(playerRectangle, m_playerTextureData, rectangle, m_fallingspikeTextureData)) {
                        // An active umbrella or a dead player blocks the hit. Damage can be
                        // applied on every frame the spike overlaps the player, unless
                        // InjurePlayer itself prevents repeat hits.
                        if (m_playerHasUmbrella == false && m_player.IsAlive == true) {
                            m_player.InjurePlayer(1, true, false, null, gameTime);
                            m_personHit = true;
                        }
                    }

                    // If the falling spike position moved off of the bottom of the screen, remove it.
                    if (m_fallingspikePositions[i].Y > Height * Tile.Height) {
                        m_fallingspikePositions.RemoveAt(i);
                        i--;
                    }
                }

                // Move the white fog positions upwards.
                for (int i = 0; i < m_whitefogPositions.Count; i++) {
                    m_whitefogPositions[i] = new Vector2(m_whitefogPositions[i].X, m_whitefogPositions[i].Y - WHITE_FOG_RISE_SPEED);

                    // If the white fog position moved off of the top of the screen, remove it.
                    if (m_whitefogPositions[i].Y < -m_whitefogTexture.Height) {
                        m_whitefogPositions.RemoveAt(i);
                        i--;
                    }
                }

                // Move the black fog positions upwards.
                for (int i = 0; i < m_blackfogPositions.Count; i++) {
                    m_blackfogPositions[i] = new Vector2(m_blackfogPositions[i].X, m_blackfogPositions[i].Y - BLACK_FOG_RISE_SPEED);

                    // If the black fog position moved off of the top of the screen, remove it.
                    if (m_blackfogPositions[i].Y < -m_blackfogTexture.Height) {
                        m_blackfogPositions.RemoveAt(i);
                        i--;
                    }
                }

                // Move the red fog positions upwards.
                for (int i = 0; i < m_redfogPositions.Count; i++) {
                    m_redfogPositions[i] = new Vector2(m_redfogPositions[i].X, m_redfogPositions[i].Y - RED_FOG_RISE_SPEED);

                    // If the red fog position moved off of the top of the screen, remove it.
                    if (m_redfogPositions[i].Y < -m_redfogTexture.Height) {
                        m_redfogPositions.RemoveAt(i);
                        i--;
                    }
                }

                // Once sanity drops back below 5, fog alpha falls by the increment every 0.025 s.
                // Otherwise alpha is held at full, so the fog reappears opaque the next time
                // insanity starts.
                if(SanityMeterReset == true) {
                    m_fogFadeDelay -= gameTime.ElapsedGameTime.TotalSeconds;
                    if (m_fogFadeDelay <= 0) {
                        m_fogFadeDelay = 0.025;
                        m_fogAlphaValue -= m_fogFadeIncrement;
                    }
                }
                else {
                    m_fogAlphaValue = 255;
                }
            }
        }
        
        private void UpdateForegroundObjects(GameTime gameTime) {
            for (int i = 0; i < m_foregrounds.Count; i++) {
                Foreground foreground = m_foregrounds[i];
                foreground.Update(gameTime);
            }
        }

        /// <summary>
        /// Touching any chest calls OnChestReached. The chest timers only count down for chests the
        /// player is not touching, and once per such chest. With three chests and no contact, each
        /// timer drops three frame times per frame.
        /// </summary>
        private void UpdateBackgroundObjects(GameTime gameTime) {
            for (int i = 0; i < m_backgrounds.Count; i++) {
                Background chest = m_backgrounds[i];
                if (chest.BoundingCircle.Intersects(Player.BoundingRectangle) && m_IsMapActive == false) OnChestReached();
                else {
                    m_chestFailedTimer -= gameTime.ElapsedGameTime;
                    m_chestSuccessTimer -= gameTime.ElapsedGameTime;
                }
            }
            // Clamping at zero here means a timer that is set later always starts from a clean
            // value.
            if (m_chestFailedTimer <= TimeSpan.Zero) {
                m_chestFailed = false;
                m_chestFailedTimer = TimeSpan.Zero;
            }
            if (m_chestSuccessTimer <= TimeSpan.Zero) m_chestSuccessTimer = TimeSpan.Zero;
        }

        /// <summary>
        /// A gem is collected once while it is active and then deactivated. It cannot be collected
        /// again until the player dies, at which point every gem is reactivated, so collected gems
        /// return on retry.
        /// </summary>
        private void UpdateGems(GameTime gameTime) {
            for (int i = 0; i < m_gems.Count; i++) {
                Gem gem = m_gems[i];

                gem.Update(gameTime);

                if (gem.BoundingCircle.Intersects(Player.BoundingRectangle)) {
                    if (Player.IsAlive) {
                        if (gem.IsItemActive == true) {
                            OnGemCollected(gem, Player);
                            gem.IsItemActive = false;
                        }
                    }
                }
            }

            if (Player.IsAlive == false) {
                for (int i = 0; i < m_gems.Count; i++) {
                    Gem gem = m_gems[i];
                    gem.IsItemActive = true;
                }
            }
        }

        /// <summary>
        /// Updates each trap, then applies the effect of its type. The type switch sits inside the
        /// enemy loop. With no enemies, no item effect or flag below is updated. With several
        /// enemies, the flag resets and checks repeat once per enemy. Any trap type not listed
        /// throws. m_trap ends up holding the last trap in the list.
        /// </summary>
        private void UpdateTraps(GameTime gameTime) {
            foreach (Trap trap in m_traps) {
                Type trapType = trap.GetType();
                trap.Update(gameTime, m_player);
                m_trap = trap;

                for (int j = 0; j < m_enemies.Count; ++j) {
                    // The match uses the full type name, so renaming or moving a trap class into
                    // another namespace breaks this case.
                    switch (trapType.ToString()) {
                        case "SirBobsAdventure.Main.Traps.TimeBomb": {
                            TimeBomb timeBomb = trap as TimeBomb;
                            m_isBombExploding = false;
                            m_isBombInUse = false;
                            // The hit flag is only cleared before the bomb is armed or after it
                            // passes 3.21. While it stays set, it persists across frames and
                            // across enemies.
                            if (timeBomb.BombTime <= 0 || timeBomb.BombTime > 3.21f) m_isBombHittingEnemy = false;

                            if (timeBomb.BombTime > 0) {
                                m_isBombInUse = true;
                                if (m_enemies[j].IsAlive && (m_enemies[j].BoundingEnemyRectangle.Intersects(timeBomb.BombBoundingRectangle))
                                    || m_enemies[j].IsAlive && (m_enemies[j].BoundingBossRectangle.Intersects(timeBomb.BombBoundingRectangle)))
                                    m_isBombHittingEnemy = true;
                            }
                            // Damage applies only between the end of the fuse and 0.5 of explosion
                            // time. Bosses take injury handlers rather than being killed outright.
                            // Event blocks inside the blast are destroyed as well, and that check
                            // repeats for each enemy.
                            if (timeBomb.BombTime > timeBomb.FuseTime && timeBomb.ExplosionTime <= 0.5f) {
                                m_isBombExploding = true;
                                if (m_enemies[j].IsAlive && (m_enemies[j].BoundingEnemyRectangle.Intersects(timeBomb.BombBoundingRectangle))
                                    || m_enemies[j].IsAlive && (m_enemies[j].BoundingBossRectangle.Intersects(timeBomb.BombBoundingRectangle)))
                                {
                                    if (m_enemies[j].EnemyType == "EasyBoss") OnEasyBossInjured(m_enemies[j], null);
                                    else if (m_enemies[j].EnemyType == "MediumBoss") OnMediumBossInjured(m_enemies[j], null);
                                    else if (m_enemies[j].EnemyType == "HardBoss") OnHardBossInjured(m_enemies[j], null);
                                    else OnEnemyKilled(m_enemies[j], null);
                                }
                                for (int k = 0; k < m_eventBlocks.Count; ++k) {
                                    if (m_eventBlocks[k].IsAlive && m_eventBlocks[k].BoundingRectangle.Intersects(timeBomb.BombBoundingRectangle))  {
                                        OnEventBlockKilled(m_eventBlocks[k], null);
                                    }
                                }
                            }
                            break;
                        }
                        case "SirBobsAdventure.Main.Traps.DeployBrainrecharge": {
                            DeployBrainrecharge deployBrainrecharge = trap as DeployBrainrecharge;
                            // The latch makes the recharge act once per activation: sanity drops
                            // to 1 and the 45-second timer restarts. The latch is released only
                            // after BrainrechargeTime reaches zero.
                            if (deployBrainrecharge.BrainrechargeTime > 0 && m_playerUsedBrainrecharge == false)
                            {
                                m_playerUsedBrainrecharge = true;
                                m_sanityLevel = 1;
                                m_sanityTimer = TimeSpan.FromSeconds(45);
                            }
                            else if (deployBrainrecharge.BrainrechargeTime <= 0) m_playerUsedBrainrecharge = false;
                            break;
                        }
                        case "SirBobsAdventure.Main.Traps.DeployPhaseshift": {
                            DeployPhaseshift deployPhaseshift = trap as DeployPhaseshift;
                            // The in-use flag is reset before the time check, so it is true only
                            // while the item's time is positive. The fan, flashlight, hoverboard,
                            // cloud, umbrella, stop and ladder cases follow the same pattern.
                            m_isPhaseshiftInUse = false;
                            if (deployPhaseshift.PhaseshiftTime > 0) {
                                m_isPhaseshiftInUse = true;
                                m_playerHasPhaseshift = true;
                            }
                            else m_playerHasPhaseshift = false;
                            break; 
                        }
                        case "SirBobsAdventure.Main.Traps.DeployFan": {
                            DeployFan deployFan = trap as DeployFan;
                            m_isFanInUse = false;
                            if (deployFan.FanTime > 0) {
                                m_isFanInUse = true;
                                // The player counts as at the fan only while it is active and
                                // overlapping. The cloud and ladder cases work the same way.
                                if (Player.BoundingRectangle.Intersects(deployFan.FanBoundingRectangle)) m_playerAtFan = true;
                                else m_playerAtFan = false;
                            }
                            else m_playerAtFan = false;
                            break;
                        }
                        case "SirBobsAdventure.Main.Traps.DeployFlashlight": {
                            DeployFlashlight deployFlashlight = trap as DeployFlashlight;
                            m_isFlashlightInUse = false;
                            if (deployFlashlight.FlashlightTime > 0) {
                                m_isFlashlightInUse = true;
                                m_playerHasFlashlight = true;
                            }
                            else m_playerHasFlashlight = false;
                            break; 
                        }
                        case "SirBobsAdventure.Main.Traps.DeployHoverboard": {
                            DeployHoverboard deployHoverboard = trap as DeployHoverboard;
                            m_isHoverboardInUse = false;
                            if (deployHoverboard.HoverboardTime > 0) {
                                m_isHoverboardInUse = true;
                                m_playerHasHoverboard = true;
                            }
                            else m_playerHasHoverboard = false;
                            break; 
                        }
                        case "SirBobsAdventure.Main.Traps.DeployCloud": {
                            DeployCloud deployCloud = trap as DeployCloud;
                            m_isCloudInUse = false;
                            if (deployCloud.CloudTime > 0) {
                                m_isCloudInUse = true;
                                if (Player.BoundingRectangle.Intersects(deployCloud.CloudBoundingRectangle)) m_playerAtCloud = true;
                                else m_playerAtCloud = false;
                            }
                            else m_playerAtCloud = false;
                            break;
                        }
                        case "SirBobsAdventure.Main.Traps.DeployUmbrella": {
                            DeployUmbrella deployUmbrella = trap as DeployUmbrella;
                            m_isUmbrellaInUse = false;
                            if (deployUmbrella.UmbrellaTime > 0) {
                                m_isUmbrellaInUse = true;
                                m_playerHasUmbrella = true;
                            }
                            else m_playerHasUmbrella = false;
                            break; 
                        }
                        case "SirBobsAdventure.Main.Traps.DeployStop": {
                            DeployStop deployStop = trap as DeployStop;
                            m_isStopInUse = false;
                            if (deployStop.StopTime > 0) {
                                m_isStopInUse = true;
                                // Stop only affects live regular enemies. It tests the enemy
                                // rectangle, not the boss rectangle.
                                if (m_enemies[j].IsAlive == true && m_enemies[j].BoundingEnemyRectangle.Intersects(deployStop.StopBoundingRectangle)) {
                                    OnEnemyStopped(m_enemies[j]);
                                }
                            }
                            break; 
                        }
                        case "SirBobsAdventure.Main.Traps.DeployLadder": {
                            DeployLadder deployLadder = trap as DeployLadder;
                            m_isLadderInUse = false;
                            if (deployLadder.LadderTime > 0) {
                                m_isLadderInUse = true;
                                if (Player.BoundingRectangle.Intersects(deployLadder.LadderBoundingRectangle)) m_playerAtLadder = true;
                                else m_playerAtLadder = false;
                            }
                            else m_playerAtLadder = false;
                            break; 
                        }
                        default: throw new NotSupportedException("This trap type is not supported.");
                    }
                }
            }
        }
    }
}
