/*
 * Runs the Level's per-frame enemy pass and the handlers for enemies, bosses, gems, chests, gates,
 * the exit and portals. UpdateEnemies walks m_enemies by index, and during that same walk it
 * appends horde and boss-attack enemies and removes horde enemies, so the list changes under the
 * loop. Each enemy is updated, tested against the player with per-pixel collision, and killed if
 * it falls below the level. The handlers mostly write Level fields such as m_reachedLevelGate,
 * m_reachedExit, boss health, money and the chest flags, then notify the Player. Sounds are
 * skipped while PlatformerGame.IsLoadingNow is set, though the portal handlers play theirs without
 * that check.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#region
#endregion

namespace SirBobsAdventure
{
    internal partial class Level : GameScreen
    {
        /// <summary>
        /// Per-frame enemy pass. For each enemy in turn it updates the enemy, counts down the boss
        /// death timer, may spawn a horde enemy or a boss attack, drops horde enemies on a sanity
        /// reset, resolves contact with the player, and kills enemies that have left the level. It
        /// uses an index loop rather than foreach because entries are added and removed inside the
        /// loop. Count is read again on every pass, so enemies appended this frame are also visited
        /// and updated in this same frame.
        /// </summary>
        private void UpdateEnemies(GameTime gameTime)
        {
            // On level indices 9, 19 and 29, the sanity level and the slowing flag are put back to
            // 1 and false at the start of every frame. The BossAttack contact check further down
            // sets them back to 4 and true, so on those levels they stay raised only in frames
            // where that contact is found.
            if(m_levelIndex == 9 || m_levelIndex == 19 || m_levelIndex == 29)
            {
                m_sanityLevel = 1;
                m_slowingPlayer = false;
            }
            for (int i = 0; i < m_enemies.Count; ++i)
            {
                Enemy enemy = m_enemies[i];

                // Update runs before every test below, so the boss box, the collision test and the
                // fall-out check all use this frame's position.
                enemy.Update(gameTime, m_player);

                // A dead boss reduces the timer by the frame's elapsed time until the timer drops
                // below zero, and then stops, so the timer ends at most one frame's time below
                // zero. If several dead bosses are in the list, the timer is reduced once per dead
                // boss each frame.
                if ((enemy.EnemyType == "EasyBoss" || enemy.EnemyType == "MediumBoss" || enemy.EnemyType == "HardBoss") && !enemy.IsAlive)
                {
                    if (m_bossDeathTimer >= TimeSpan.Zero)
                        m_bossDeathTimer -= gameTime.ElapsedGameTime;
                }

                // The boss hit box takes its size from m_easybossTexture and is shifted up and to
                // the left of Position by fixed offsets. The int casts truncate, so Position (400,
                // 600) gives a top-left corner of (257, 315). The box is built for every enemy but
                // only tested when the enemy is one of the three boss types.
                Rectangle easybossloc = new Rectangle(
                (int)(enemy.Position.X - 142.5f),
                (int)(enemy.Position.Y - 285f),
                m_easybossTexture.Width ,
                m_easybossTexture.Height);
                // The small hit box is built the same way and sized from m_enemyTexture: Position
                // (400, 600) gives a top-left corner of (352, 505). MonsterA and BossAttack
                // enemies are both tested with this box.
                Rectangle enemyestloc = new Rectangle((int)(enemy.Position.X - 47.5f), (int)(enemy.Position.Y - 95f), m_enemyTexture.Width, m_enemyTexture.Height);


                // The spawn roll sits inside the per-enemy loop, so it is made once per enemy each
                // frame. With 20 enemies there are 20 chances per frame, and with an empty list
                // there are none.
                if (InsanityOn)
                {
                    // The Count test allows an add while Count is 50 or less, so this path can
                    // grow the list to at most 51 entries.
                    if (m_random.NextDouble() < ENEMY_SPAWN_PROB && m_enemies.Count <= 50)
                    {
                        // X is spread evenly over the level's pixel width (Width tiles times
                        // Tile.Width) less one enemy width, so the new enemy fits horizontally. Y
                        // is one texture height above zero, so the enemy starts just off the top
                        // of the level.
                        float positionX = (float)m_random.NextDouble() * (this.Width * Tile.Width - m_enemyTexture.Width);
                        m_enemies.Add(new Enemy(this, new Vector2(positionX, -m_enemyTexture.Height), "MonsterA", true, false, false));
                        // The counter tracks how many entries at the end of the list are horde
                        // spawns; the sanity reset below relies on it.
                        m_enemyHordeCount++;
                    }
                }

                // The first boss found in the list consumes the flag, so one trigger gives one
                // attack even when several bosses are present. Enemies that are not bosses leave
                // the flag set for a later pass.
                if (m_isBossAttacking)
                {
                    if (enemy.EnemyType == "EasyBoss" || enemy.EnemyType == "MediumBoss" || enemy.EnemyType == "HardBoss")
                    {
                        if(!PlatformerGame.IsLoadingNow)
                            m_bossAttackSound.Play();

                        // The attack is appended at the boss's current position, so the loop
                        // reaches it and updates it later in this same frame.
                        m_enemies.Add(new Enemy(this, new Vector2(enemy.Position.X, enemy.Position.Y), "BossAttack", false, false, false));
                        m_isBossAttacking = false;
                        // Spawning an attack restarts m_bossAttackTimer at 5 seconds.
                        m_bossAttackTimer = TimeSpan.FromSeconds(5);
                    }
                }

                if(SanityMeterReset)
                {
                    // Horde enemies are appended at the end of the list, so an index from Count
                    // minus m_enemyHordeCount on is taken as one of them. RemoveAt(i--) steps the
                    // index back so the next loop pass does not skip the element that slid into
                    // slot i.
                    if(m_enemyHordeCount > 0 && i >= m_enemies.Count - m_enemyHordeCount)
                    {
                        m_enemies.RemoveAt(i--);
                        m_enemyHordeCount--;
                    }
                }

                // Contact is resolved only while both the enemy and the player are alive.
                if (enemy.IsAlive && m_player.IsAlive)
                {
                    // This is a per-pixel test against the player's texture data. MonsterA uses
                    // the small box, and each of the three boss types uses the boss box. When
                    // neither case matches, the else branch below handles BossAttack enemies.
                    if ((IntersectPixels(this.Player.BoundingRectangle, m_playerTextureData, enemyestloc, m_enemyTextureData) && enemy.EnemyType == "MonsterA") || (IntersectPixels(this.Player.BoundingRectangle, m_playerTextureData, easybossloc, m_easybossTextureData) && (enemy.EnemyType == "EasyBoss" || enemy.EnemyType == "MediumBoss" || enemy.EnemyType == "HardBoss")))
                    {

                        // m_personHit is set on any qualifying contact, before the code checks
                        // whether the player takes damage.
                        m_personHit = true;
                        // While IsAtomUp is set, touching an enemy kills it, bosses included, and
                        // adds to m_enemiesdead instead of hurting the player.
                        if (this.Player.IsAtomUp)
                        {
                            OnEnemyKilled(enemy, this.Player);
                        }
                        else
                        {
                            // The enemy turns around only if the player can be hurt right now
                            // (health above 0, not invulnerable, no shield) and the enemy's
                            // reverseTimer is at or below zero.
                            if (this.m_player.Health > 0 && !this.m_player.Invunerable && !m_player.IsShieldUp)
                            {
                                if (enemy.reverseTimer <= TimeSpan.Zero)
                                {
                                    if (enemy.direction == FaceDirection.Left)
                                        enemy.direction = FaceDirection.Right;
                                    else
                                        enemy.direction = FaceDirection.Left;
                                }
                            }
                            // reverseTimer is set to 0.5 s on every frame of contact, whether or
                            // not the enemy turned. During a long touch the enemy turns once, and
                            // the turn check above can pass again only after the timer has run
                            // down, which this refresh prevents while contact lasts.
                            enemy.reverseTimer = TimeSpan.FromSeconds(0.5);
                            // m_enemyMovement holds the position of the most recent enemy that
                            // touched the player.
                            m_enemyMovement = enemy.Position;
                            // A shield blocks both the turn above and the 1 point of damage, but
                            // m_personHit is still set.
                            if (!m_player.IsShieldUp)
                                m_player.InjurePlayer(1, true, false, enemy, gameTime);
                        }
                    }
                    else if (enemy.EnemyType == "BossAttack")
                    {
                        // BossAttack enemies are tested with the small box. Their contact does no
                        // damage; instead it slows the player and raises m_sanityLevel to 4.
                        if (IntersectPixels(this.Player.BoundingRectangle, m_playerTextureData, enemyestloc, m_enemyTextureData) && enemy.EnemyType == "BossAttack")
                        {
                            // attackerSoundTimer limits how often the sound plays: it plays only
                            // when the timer is at or below zero, and then the timer is set to 1.4
                            // s, so steady contact does not replay the sound every frame.
                            if(attackerSoundTimer <= TimeSpan.Zero)
                            {
                                if(!PlatformerGame.IsLoadingNow)
                                    m_bossAttackersSound.Play();
                                attackerSoundTimer = TimeSpan.FromSeconds(1.4f);
                            }
                            m_slowingPlayer = true;
                            m_sanityLevel = 4;
                        }
                    }
                }

                // Height*Tile.Height is the level's height in pixels; with 15 rows of 32-pixel
                // tiles it would be 480. An enemy whose top edge reaches that line is killed with
                // no killer. BossAttack enemies are also killed once the player is dead.
                if(enemy.IsAlive && enemy.BoundingEnemyRectangle.Top >= Height*Tile.Height)
                    OnEnemyKilled(enemy, null);
                else if(enemy.IsAlive && enemy.EnemyType == "BossAttack" && !Player.IsAlive)
                    OnEnemyKilled(enemy, null);
            }
        }

        // Called when an enemy is killed.
        private void OnEnemyKilled(Enemy enemy, Player killedBy)
        {
            // Every kill adds one to m_enemiesdead, including kills with a null killer from
            // falling out of the level.
            enemy.OnKilled(killedBy);
            m_enemiesdead += 1;
        }
        /// <summary>
        /// Boss damage goes through m_bossInvunTimer, which all three bosses share. A hit counts
        /// only when the timer is at or below zero, and each counted non-fatal hit restarts it at
        /// 1.5 s. Health is reduced only while it is above 1; a hit at 1 calls OnBossKilled
        /// instead, so health 3 takes three counted hits: 3 to 2, 2 to 1, then death. The killer
        /// passed on is this.Player, not hurtBy.
        /// </summary>
        private void OnEasyBossInjured(Enemy enemy, Player hurtBy)
        {
            if (m_bossInvunTimer <= TimeSpan.Zero)
            {
                if (m_easybossHealth > 1)
                {
                    m_easybossHealth -= 1;
                    // OnBossHurt runs only on hits that are not fatal; the fatal hit goes to
                    // OnBossDeath through OnBossKilled.
                    enemy.OnBossHurt(hurtBy);
                    m_bossInvunTimer = TimeSpan.FromSeconds(1.5);
                }
                else
                {
                    OnBossKilled(enemy, this.Player);
                }
            }
        }

        /// <summary>
        /// Same rules as the easy boss, applied to m_mediumbossHealth. A hit on any boss within the
        /// shared 1.5 s window is ignored.
        /// </summary>
        private void OnMediumBossInjured(Enemy enemy, Player hurtBy)
        {
            if (m_bossInvunTimer <= TimeSpan.Zero)
            {
                if (m_mediumbossHealth > 1)
                {
                    m_mediumbossHealth -= 1;
                    enemy.OnBossHurt(hurtBy);
                    m_bossInvunTimer = TimeSpan.FromSeconds(1.5);
                }
                else
                {
                    OnBossKilled(enemy, this.Player);
                }
            }
        }

        /// <summary>
        /// Same rules again, applied to m_hardbossHealth.
        /// </summary>
        private void OnHardBossInjured(Enemy enemy, Player hurtBy)
        {
            if (m_bossInvunTimer <= TimeSpan.Zero)
            {
                if (m_hardbossHealth > 1)
                {
                    m_hardbossHealth -= 1;
                    enemy.OnBossHurt(hurtBy);
                    m_bossInvunTimer = TimeSpan.FromSeconds(1.5);
                }
                else
                {
                    OnBossKilled(enemy, this.Player);
                }
            }
        }

        /// <summary>
        /// Called on a boss's fatal hit. It tells the enemy it died and then raises m_isBossDead.
        /// </summary>
        private void OnBossKilled(Enemy enemy, Player killedBy)
        {
            enemy.OnBossDeath(killedBy);
            m_isBossDead = true;
        }

        // Called when the enemy stops.
        private void OnEnemyStopped(Enemy enemy)
        {
            // After this the enemy is asleep, with both its angry and passive flags cleared.
            enemy.IsAngry = false;
            enemy.IsPassive = false;
            enemy.IsAsleep = true;
        }
        #region UpdateEventBlocks
        /// <summary>
        /// Updates each event block in list order; nothing is added to or removed from
        /// m_eventBlocks here.
        /// </summary>
        private void UpdateEventBlocks(GameTime gameTime)
        {
            // Event Blocks
            for (int i = 0; i < m_eventBlocks.Count; ++i)
            {
                EventBlock eventBlock = m_eventBlocks[i];

                eventBlock.Update(gameTime);
            }
        }
        #endregion
        #region OnEventBlockKilled
        // Called when the event block is killed.
        private void OnEventBlockKilled(EventBlock eventBlock, Player killedBy)
        {
            // Passes the killer straight to the block; nothing at Level scope is counted here.
            eventBlock.OnKilled(killedBy);
        }
        #endregion

        #region OnGemCollected

        /// <summary>
        /// The gem's points and money are credited before the gem is told it was collected.
        /// </summary>
        private void OnGemCollected(Gem gem, Player collectedBy)
        {
            m_score += gem.PointValue;

            m_money += gem.MoneyValue;

            gem.OnCollected(collectedBy);
        }

        #endregion

        #region OnPlayerKilled
        /// <summary>
        /// Chests exist on store levels 201, 202 and 203, the same values the store gate handlers
        /// write to m_reachedLevelGate. Each chest costs 150 money and opens once. On any other
        /// level, or for a chest that is already open, the call does nothing.
        /// </summary>
        private void OnChestReached()
        {
            if(this.Player.CurrentLevel == 201)
            {
                if(!m_chest01Unlocked)
                {
                    // Money of 149 fails; exactly 150 opens the chest and leaves 0.
                    if (m_money < 150)
                    {
                        // The failure timer restarts at 2 s on every failed touch. m_chestFailed
                        // limits the locked sound to the first failure, and this method never
                        // clears that flag.
                        m_chestFailedTimer = TimeSpan.FromSeconds(2);
                        if(!m_chestFailed)
                        {
                            m_chestFailed = true;
                            
                            if(!PlatformerGame.IsLoadingNow)
                                m_chestlockedSound.Play();
                        }
                    }
                    else
                    {
                        // The money is taken before the unlock flag is set, so the 150 is paid
                        // only once per chest.
                        m_money -= 150;
                        m_chest01Unlocked = true;
                        if(!PlatformerGame.IsLoadingNow)
                            m_chestopenSound.Play();
                            
                        // Opening the chest gives the GiantHeart reward and starts the 4-second
                        // success timer.
                        this.Player.GiantHeart();
                        m_chestSuccessTimer = TimeSpan.FromSeconds(4);
                    }
                }
            }
            else if(this.Player.CurrentLevel == 202)
            {
                // The second chest follows the same rules and has its own unlock flag, so opening
                // one chest does not open another.
                if(!m_chest02Unlocked)
                {
                    if (m_money < 150)
                    {
                        m_chestFailedTimer = TimeSpan.FromSeconds(2);
                        if(!m_chestFailed)
                        {
                            m_chestFailed = true;
                            
                            if(!PlatformerGame.IsLoadingNow)
                                m_chestlockedSound.Play();
                        }
                    }
                    else
                    {
                        m_money -= 150;
                        m_chest02Unlocked = true;
                        if(!PlatformerGame.IsLoadingNow)
                            m_chestopenSound.Play();
                        this.Player.GiantHeart();
                        m_chestSuccessTimer = TimeSpan.FromSeconds(4);
                    }
                }
            }
            else if(this.Player.CurrentLevel == 203)
            {
                // The third chest again follows the same rules, price and timers.
                if(!m_chest03Unlocked)
                {
                    if (m_money < 150)
                    {
                        m_chestFailedTimer = TimeSpan.FromSeconds(2);
                        if(!m_chestFailed)
                        {
                            m_chestFailed = true;
                            
                            if(!PlatformerGame.IsLoadingNow)
                                m_chestlockedSound.Play();
                        }
                    }
                    else
                    {
                        m_money -= 150;
                        m_chest03Unlocked = true;
                        if(!PlatformerGame.IsLoadingNow)
                            m_chestopenSound.Play();
                        this.Player.GiantHeart();
                        m_chestSuccessTimer = TimeSpan.FromSeconds(4);
                    }
                }
            }
        }
        /// <summary>
        /// Passes the killing enemy on to the Player.
        /// </summary>
        private void OnPlayerKilled(Enemy killedBy)
        {
            this.Player.OnKilled(killedBy);
        }

        #endregion

        #region OnExitReached
        /// <summary>
        /// Notifies the player first, then plays the exit sound unless loading.
        /// </summary>
        private void OnExitReached()
        {
            this.Player.OnReachedExit();
            
            if(!PlatformerGame.IsLoadingNow)
                m_exitReachedSound.Play();

            // m_reachedExit is raised last, after the player has been told.
            m_reachedExit = true;
        }
        #endregion

        #region OnStore01Reached
        /// <summary>
        /// If store gate 1 is already completed, the call writes -1 and does nothing else: no sound
        /// and no player notice. Otherwise it writes 201, the level number that OnChestReached
        /// matches for the first chest.
        /// </summary>
        private void OnStore01Reached()
        {
            if(m_StoreGate01Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
                m_reachedLevelGate = 201;
            }
        }
        #endregion

        #region OnStore02Reached
        /// <summary>
        /// Store gate 2 follows the same rules and writes 202, the second chest's level.
        /// </summary>
        private void OnStore02Reached()
        {
            if(m_StoreGate02Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
                m_reachedLevelGate = 202;
            }
        }
        #endregion

        #region OnStore03Reached
        /// <summary>
        /// Store gate 3 follows the same rules and writes 203, the third chest's level.
        /// </summary>
        private void OnStore03Reached()
        {
            if(m_StoreGate03Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
                m_reachedLevelGate = 203;
            }
        }
        #endregion

        #region OnLevelGate01Reached
        /// <summary>
        /// Level gates write their own number (1 to 30) to m_reachedLevelGate, or -1 once that gate
        /// is completed. Unlike the store gates, they write the value before the sound plays and
        /// before the player is notified.
        /// </summary>
        private void OnLevelGate01Reached()
        {
            if(m_LevelGate01Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                // 1 matches this handler's gate number; each later gate handler writes its own
                // number the same way.
                m_reachedLevelGate = 1;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate02Reached
        /// <summary>
        /// Gate 2 writes 2 unless m_LevelGate02Completed is true.
        /// </summary>
        private void OnLevelGate02Reached()
        {
            if(m_LevelGate02Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 2;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate03Reached
        private void OnLevelGate03Reached()
        {
            if(m_LevelGate03Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 3;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate04Reached
        private void OnLevelGate04Reached()
        {
            if(m_LevelGate04Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 4;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate05Reached
        /// <summary>
        /// Gate 5 follows the same pattern; a completed gate still resets m_reachedLevelGate to -1
        /// on every touch.
        /// </summary>
        private void OnLevelGate05Reached()
        {
            if(m_LevelGate05Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 5;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate06Reached
        private void OnLevelGate06Reached()
        {
            if(m_LevelGate06Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 6;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate07Reached
        private void OnLevelGate07Reached()
        {
            if(m_LevelGate07Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 7;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate08Reached
        private void OnLevelGate08Reached()
        {
            if(m_LevelGate08Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 8;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate09Reached
        private void OnLevelGate09Reached()
        {
            if(m_LevelGate09Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 9;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate10Reached
        /// <summary>
        /// Gate 10 writes 10, so the value always equals the gate number and never goes above 30.
        /// </summary>
        private void OnLevelGate10Reached()
        {
            if(m_LevelGate10Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 10;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate11Reached
        private void OnLevelGate11Reached()
        {
            if(m_LevelGate11Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 11;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate12Reached
        private void OnLevelGate12Reached()
        {
            if(m_LevelGate12Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 12;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate13Reached
        private void OnLevelGate13Reached()
        {
            if(m_LevelGate13Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 13;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate14Reached
        private void OnLevelGate14Reached()
        {
            if(m_LevelGate14Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 14;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate15Reached
        /// <summary>
        /// Gate 15 follows the same pattern with its own completion flag.
        /// </summary>
        private void OnLevelGate15Reached()
        {
            if(m_LevelGate15Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 15;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate16Reached
        private void OnLevelGate16Reached()
        {
            if(m_LevelGate16Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 16;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate17Reached
        private void OnLevelGate17Reached()
        {
            if(m_LevelGate17Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 17;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate18Reached
        private void OnLevelGate18Reached()
        {
            if(m_LevelGate18Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 18;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate19Reached
        private void OnLevelGate19Reached()
        {
            if(m_LevelGate19Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 19;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate20Reached
        /// <summary>
        /// Gate 20 follows the same pattern with its own completion flag.
        /// </summary>
        private void OnLevelGate20Reached()
        {
            if(m_LevelGate20Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 20;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate21Reached
        private void OnLevelGate21Reached()
        {
            if(m_LevelGate21Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 21;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate22Reached
        private void OnLevelGate22Reached()
        {
            if(m_LevelGate22Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 22;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate23Reached
        private void OnLevelGate23Reached()
        {
            if(m_LevelGate23Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 23;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate24Reached
        private void OnLevelGate24Reached()
        {
            if(m_LevelGate24Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 24;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate25Reached
        /// <summary>
        /// Gate 25 follows the same pattern with its own completion flag.
        /// </summary>
        private void OnLevelGate25Reached()
        {
            if(m_LevelGate25Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 25;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate26Reached
        private void OnLevelGate26Reached()
        {
            if(m_LevelGate26Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 26;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate27Reached
        private void OnLevelGate27Reached()
        {
            if(m_LevelGate27Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 27;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate28Reached
        private void OnLevelGate28Reached()
        {
            if(m_LevelGate28Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 28;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate29Reached
        private void OnLevelGate29Reached()
        {
            if(m_LevelGate29Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 29;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion

        #region OnLevelGate30Reached
        /// <summary>
        /// Gate 30 is the highest gate number written to m_reachedLevelGate.
        /// </summary>
        private void OnLevelGate30Reached()
        {
            if(m_LevelGate30Completed == true)
                m_reachedLevelGate = -1;
            else
            {
                m_reachedLevelGate = 30;
                if(!PlatformerGame.IsLoadingNow)
                    m_enterGateSound.Play();
                this.Player.OnReachedGate();
            }
        }
        #endregion
        #region Portals

        /// <summary>
        /// Portal A picks a destination by CurrentLevel through separate if tests. The third
        /// argument to TeleportPlayer is passed through as given per level. Levels 1, 4, 7, 8, 11,
        /// 12, 14, 15, 17, 18, 20, 21 and 27 have no action in any of the four portal handlers, so
        /// touching a portal there does nothing.
        /// </summary>
        private void OnPortalAReached()
        {
            if (m_player.CurrentLevel == 1)
            {
               
            }
            if (m_player.CurrentLevel == 2)
            {
                // On level 2, A leads to B and B leads back to A, so the two form a pair; C leads
                // to D, and D does nothing.
                this.Player.TeleportPlayer(m_portal_B.X,m_portal_B.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 3)
            {
                // On level 3, both A and B lead to C, and D leads on to E.
                this.Player.TeleportPlayer(m_portal_C.X, m_portal_C.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 4)
            {
            }
            if (m_player.CurrentLevel == 5)
            {
                // Level 5 is the only case that passes 1 as the third argument. On this level, B
                // leads on to C.
                this.Player.TeleportPlayer(m_portal_B.X, m_portal_B.Y, 1);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 6)
            {
                this.Player.TeleportPlayer(m_portal_B.X, m_portal_B.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 7)
            {
            }
            if (m_player.CurrentLevel == 8)
            {
            }
            if (m_player.CurrentLevel == 9)
            {
                this.Player.TeleportPlayer(m_portal_B.X, m_portal_B.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 10)
            {
                this.Player.TeleportPlayer(m_portal_B.X, m_portal_B.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 11)
            {
            }
            if (m_player.CurrentLevel == 12)
            {
            }
            if (m_player.CurrentLevel == 13)
            {
                this.Player.TeleportPlayer(m_portal_B.X, m_portal_B.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 14)
            {
            }
            if (m_player.CurrentLevel == 15)
            {
            }
            if (m_player.CurrentLevel == 16)
            {
                this.Player.TeleportPlayer(m_portal_B.X, m_portal_B.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 17)
            {
            }
            if (m_player.CurrentLevel == 18)
            {
            }
            if (m_player.CurrentLevel == 19)
            {
                // Level 19 passes 2 here, and its D-to-C jump also passes 2. Its B and C jumps
                // pass 0.
                this.Player.TeleportPlayer(m_portal_B.X, m_portal_B.Y, 2);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 20)
            {
            }
            if (m_player.CurrentLevel == 21)
            {
            }
            if (m_player.CurrentLevel == 22)
            {
                this.Player.TeleportPlayer(m_portal_B.X, m_portal_B.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 23)
            {
                this.Player.TeleportPlayer(m_portal_B.X, m_portal_B.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 24)
            {
                this.Player.TeleportPlayer(m_portal_B.X, m_portal_B.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 25)
            {
                this.Player.TeleportPlayer(m_portal_B.X, m_portal_B.Y, 2);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 26)
            {
                this.Player.TeleportPlayer(m_portal_B.X, m_portal_B.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 27)
            {
            }
            if (m_player.CurrentLevel == 28)
            {
                this.Player.TeleportPlayer(m_portal_B.X, m_portal_B.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 29)
            {
                this.Player.TeleportPlayer(m_portal_B.X, m_portal_B.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 30)
            {
                this.Player.TeleportPlayer(m_portal_B.X, m_portal_B.Y, 0);
                m_portalReachedSound.Play();
            }
        }

        /// <summary>
        /// Portal B usually sends the player back to A. On levels 3 and 5 it goes to C instead, and
        /// on most levels it has no action.
        /// </summary>
        private void OnPortalBReached()
        {
            if (m_player.CurrentLevel == 1)
            {

            }
            // On level 2, B returns to A, which completes the pair with portal A.
            if (m_player.CurrentLevel == 2)
            {
                this.Player.TeleportPlayer(m_portal_A.X, m_portal_A.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 3)
            {
                this.Player.TeleportPlayer(m_portal_C.X, m_portal_C.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 4)
            {
            }
            if (m_player.CurrentLevel == 5)
            {
                this.Player.TeleportPlayer(m_portal_C.X, m_portal_C.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 6)
            {
            }
            if (m_player.CurrentLevel == 7)
            {
            }
            if (m_player.CurrentLevel == 8)
            {
            }
            if (m_player.CurrentLevel == 9)
            {
                this.Player.TeleportPlayer(m_portal_A.X, m_portal_A.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 10)
            {
            }
            if (m_player.CurrentLevel == 11)
            {
            }
            if (m_player.CurrentLevel == 12)
            {
            }
            if (m_player.CurrentLevel == 13)
            {
                this.Player.TeleportPlayer(m_portal_A.X, m_portal_A.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 14)
            {
            }
            if (m_player.CurrentLevel == 15)
            {
            }
            if (m_player.CurrentLevel == 16)
            {
            }
            if (m_player.CurrentLevel == 17)
            {
            }
            if (m_player.CurrentLevel == 18)
            {
            }
            if (m_player.CurrentLevel == 19)
            {
                this.Player.TeleportPlayer(m_portal_A.X, m_portal_A.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 20)
            {
            }
            if (m_player.CurrentLevel == 21)
            {
            }
            if (m_player.CurrentLevel == 22)
            {
            }
            if (m_player.CurrentLevel == 23)
            {
            }
            if (m_player.CurrentLevel == 24)
            {
                this.Player.TeleportPlayer(m_portal_A.X, m_portal_A.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 25)
            {
                this.Player.TeleportPlayer(m_portal_A.X, m_portal_A.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 26)
            {
            }
            if (m_player.CurrentLevel == 27)
            {
            }
            if (m_player.CurrentLevel == 28)
            {
            }
            if (m_player.CurrentLevel == 29)
            {
            }
            if (m_player.CurrentLevel == 30)
            {
            }
        }

        /// <summary>
        /// Portal C usually leads to D. On level 24 it leads to E instead, and levels 9, 13 and 22
        /// pass 2 as the third argument.
        /// </summary>
        private void OnPortalCReached()
        {
            if (m_player.CurrentLevel == 1)
            {

            }
            if (m_player.CurrentLevel == 2)
            {
                this.Player.TeleportPlayer(m_portal_D.X, m_portal_D.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 3)
            {
            }
            if (m_player.CurrentLevel == 4)
            {
            }
            if (m_player.CurrentLevel == 5)
            {
            }
            if (m_player.CurrentLevel == 6)
            {
                this.Player.TeleportPlayer(m_portal_D.X, m_portal_D.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 7)
            {
            }
            if (m_player.CurrentLevel == 8)
            {
            }
            if (m_player.CurrentLevel == 9)
            {
                this.Player.TeleportPlayer(m_portal_D.X, m_portal_D.Y, 2);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 10)
            {
                this.Player.TeleportPlayer(m_portal_D.X, m_portal_D.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 11)
            {
            }
            if (m_player.CurrentLevel == 12)
            {
            }
            if (m_player.CurrentLevel == 13)
            {
                this.Player.TeleportPlayer(m_portal_D.X, m_portal_D.Y, 2);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 14)
            {
            }
            if (m_player.CurrentLevel == 15)
            {
            }
            if (m_player.CurrentLevel == 16)
            {
            }
            if (m_player.CurrentLevel == 17)
            {
            }
            if (m_player.CurrentLevel == 18)
            {
            }
            if (m_player.CurrentLevel == 19)
            {
                this.Player.TeleportPlayer(m_portal_D.X, m_portal_D.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 20)
            {
            }
            if (m_player.CurrentLevel == 21)
            {
            }
            if (m_player.CurrentLevel == 22)
            {
                this.Player.TeleportPlayer(m_portal_D.X, m_portal_D.Y, 2);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 23)
            {
            }
            if (m_player.CurrentLevel == 24)
            {
                // On level 24, C goes to E while D goes back to B.
                this.Player.TeleportPlayer(m_portal_E.X, m_portal_E.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 25)
            {
                this.Player.TeleportPlayer(m_portal_D.X, m_portal_D.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 26)
            {
                this.Player.TeleportPlayer(m_portal_D.X, m_portal_D.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 27)
            {
            }
            if (m_player.CurrentLevel == 28)
            {
            }
            if (m_player.CurrentLevel == 29)
            {
                this.Player.TeleportPlayer(m_portal_D.X, m_portal_D.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 30)
            {
                this.Player.TeleportPlayer(m_portal_D.X, m_portal_D.Y, 0);
                m_portalReachedSound.Play();
            }
        }

        /// <summary>
        /// Portal D usually leads back to C. On levels 3 and 29 it leads to E, and on level 24 it
        /// leads to B.
        /// </summary>
        private void OnPortalDReached()
        {
            if (m_player.CurrentLevel == 1)
            {

            }
            if (m_player.CurrentLevel == 2)
            {

            }
            if (m_player.CurrentLevel == 3)
            {
                // On level 3, D is the only route to E.
                this.Player.TeleportPlayer(m_portal_E.X, m_portal_E.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 4)
            {
            }
            if (m_player.CurrentLevel == 5)
            {
            }
            if (m_player.CurrentLevel == 6)
            {
            }
            if (m_player.CurrentLevel == 7)
            {
            }
            if (m_player.CurrentLevel == 8)
            {
            }
            if (m_player.CurrentLevel == 9)
            {
                this.Player.TeleportPlayer(m_portal_C.X, m_portal_C.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 10)
            {
            }
            if (m_player.CurrentLevel == 11)
            {
            }
            if (m_player.CurrentLevel == 12)
            {
            }
            if (m_player.CurrentLevel == 13)
            {
                this.Player.TeleportPlayer(m_portal_C.X, m_portal_C.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 14)
            {
            }
            if (m_player.CurrentLevel == 15)
            {
            }
            if (m_player.CurrentLevel == 16)
            {
            }
            if (m_player.CurrentLevel == 17)
            {
            }
            if (m_player.CurrentLevel == 18)
            {
            }
            if (m_player.CurrentLevel == 19)
            {
                this.Player.TeleportPlayer(m_portal_C.X, m_portal_C.Y, 2);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 20)
            {
            }
            if (m_player.CurrentLevel == 21)
            {
            }
            if (m_player.CurrentLevel == 22)
            {
                this.Player.TeleportPlayer(m_portal_C.X, m_portal_C.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 23)
            {
            }
            if (m_player.CurrentLevel == 24)
            {
                this.Player.TeleportPlayer(m_portal_B.X, m_portal_B.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 25)
            {
                this.Player.TeleportPlayer(m_portal_C.X, m_portal_C.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 26)
            {
                this.Player.TeleportPlayer(m_portal_C.X, m_portal_C.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 27)
            {
            }
            if (m_player.CurrentLevel == 28)
            {
            }
            if (m_player.CurrentLevel == 29)
            {
                // On level 29, A leads to B, C leads to D, and D leads to E. B does nothing on
                // this level.
                this.Player.TeleportPlayer(m_portal_E.X, m_portal_E.Y, 0);
                m_portalReachedSound.Play();
            }
            if (m_player.CurrentLevel == 30)
            {
            }
        }
        #endregion
    }
}
