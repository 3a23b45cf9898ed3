/*
 * Drives one level enemy: a walking monster ("MonsterA"), a waypoint-flying boss ("EasyBoss",
 * "MediumBoss", "HardBoss"), or a "BossAttack" that homes on the player. The type string passed to
 * the constructor picks the behaviour. The constructor stores the level and type, and LoadContent
 * then loads every animation, texture and sound and sizes the hit box. Update moves the enemy:
 * CalcSeekPosition does the boss or attack movement and the tile probe, a physics and collision
 * pass runs for the type, and then the enemy waits, turns, jumps or walks. Draw picks the
 * animation, tint or fade from the state that movement left, and it also advances the boss fade
 * pulse. OnKilled, OnBossHurt and OnBossDeath end the enemy's life or start the boss's flee
 * reaction, while Level holds the shared boss health, timers and waypoints.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Audio;

namespace SirBobsAdventure
{
    class Enemy
    {
        /// <summary>
        /// Monster animations come in easy, medium and hard sets. The set is chosen each time from
        /// the player's current level: up to 10, 11 to 20, and above 20.
        /// </summary>
        private Animation easy_run_A_Animation;

        private Animation easy_idle_A_Animation;

        private Animation easy_die_A_Animation;

        private Animation easy_asleep_Animation;

        private Animation medium_run_A_Animation;

        private Animation medium_idle_A_Animation;

        private Animation medium_die_A_Animation;

        private Animation medium_asleep_Animation;
        private Animation hard_run_A_Animation;

        private Animation hard_idle_A_Animation;

        private Animation hard_die_A_Animation;

        private Animation hard_asleep_Animation;


        /// <summary>
        /// One set of boss animations per boss type. The idle ones do not loop, and the easy idle
        /// frame also sizes the hit box of every boss.
        /// </summary>
        private Animation easybossrunAnimation;

        private Animation easybosschompAnimation;

        private Animation easybossidleAnimation;

        private Animation easybossattackAnimation;



        private Animation mediumbossrunAnimation;

        private Animation mediumbosschompAnimation;

        private Animation mediumbossidleAnimation;

        private Animation mediumbossattackAnimation;

        private Animation hardbossrunAnimation;

        private Animation hardbosschompAnimation;

        private Animation hardbossidleAnimation;

        private Animation hardbossattackAnimation;

        /// <summary>
        /// Death effects for any boss type. The five explosion animations load the same asset, and
        /// Draw shows them one after another as the level's boss death timer runs down.
        /// </summary>
        private Animation bossdieAnimation;

        private Animation bossexplosion1Animation;
        private Animation bossexplosion2Animation;
        private Animation bossexplosion3Animation;
        private Animation bossexplosion4Animation;
        private Animation bossexplosion5Animation;

        /// <summary>
        /// One player shared by all of this enemy's animations. Draw switches it with PlayAnimation
        /// before drawing, and its Origin feeds both bounding rectangles.
        /// </summary>
        private AnimationPlayer sprite;

        /// <summary>
        /// Used as an integer tile step: it offsets the tile probes, gives walking speed its sign,
        /// and a positive value flips the sprite horizontally.
        /// </summary>
        public FaceDirection direction = FaceDirection.Left;

        /// <summary>
        /// Per-call pixel steps for the flying boss and the homing attack, refreshed from the
        /// constants in CalcSeekPosition. They are not scaled by elapsed time, so the speed per
        /// second follows the call rate.
        /// </summary>
        private int m_bossSpeed = 1;
        private int m_bossAttackSpeed = 1;
        private const int EASY_BOSS_SPEED = 5;
        private const int EASY_BOSS_ATTACK_SPEED = 1;

        private const int MEDIUM_BOSS_SPEED = 7;
        private const int MEDIUM_BOSS_ATTACK_SPEED = 2;

        private const int HARD_BOSS_SPEED = 10;
        private const int HARD_BOSS_ATTACK_SPEED = 4;

        /// <summary>
        /// Target of the boss's current waypoint, copied from Level on each call by the index 0 to
        /// 9 held in m_currentWayPoint.
        /// </summary>
        private Vector2 m_wayPointDest;
        private int m_currentWayPoint = 0;

        private Texture2D easybossdeathTexture;
        private Texture2D mediumbossdeathTexture;
        private Texture2D hardbossdeathTexture;

        /// <summary>
        /// Alpha from 0 to 255 for the boss itself, recomputed from the level's boss health in
        /// Draw. It is also the ceiling for the eight pulsing copies.
        /// </summary>
        private int m_bossFade = 255;
        /// <summary>
        /// Copy of the boss health, taken only in Draw. CalcSeekPosition reads it to start attacks
        /// and to choose between ordered and random waypoints.
        /// </summary>
        private int m_currentbossHealth = 10;

        /// <summary>
        /// Current alpha of each of the eight pulsing copies drawn around a live boss.
        /// </summary>
        private int m_extra1Fade = 255;
        private int m_extra2Fade = 255;
        private int m_extra3Fade = 255;
        private int m_extra4Fade = 255;
        private int m_extra5Fade = 255;
        private int m_extra6Fade = 255;
        private int m_extra7Fade = 255;
        private int m_extra8Fade = 255;

        /// <summary>
        /// Per-draw alpha step of each copy. Draw sets copy n to plus or minus n, so copy 8 pulses
        /// eight times as fast as copy 1.
        /// </summary>
        private int fade1Adjuster = 10;
        private int fade2Adjuster = 10;
        private int fade3Adjuster = 10;
        private int fade4Adjuster = 10;
        private int fade5Adjuster = 10;
        private int fade6Adjuster = 10;
        private int fade7Adjuster = 10;
        private int fade8Adjuster = 10;
        /// <summary>
        /// Direction of each copy's pulse. It turns to rising at 0 and to falling at m_bossFade.
        /// </summary>
        private bool isIncreaseFade1 = false;
        private bool isIncreaseFade2 = false;
        private bool isIncreaseFade3 = false;
        private bool isIncreaseFade4 = false;
        private bool isIncreaseFade5 = false;
        private bool isIncreaseFade6 = false;
        private bool isIncreaseFade7 = false;
        private bool isIncreaseFade8 = false;

        /// <summary>
        /// Set by OnBossHurt. While it is set the boss flees the player and plays its run
        /// animation; it clears once the boss is 1500 px away.
        /// </summary>
        private bool isBossHurtReaction = false;

        /// <summary>
        /// Fixed seed, so the random waypoint picks repeat the same sequence on every run when the
        /// calls are the same.
        /// </summary>
        private Random m_bossRandomMovement = new Random(354668);

        /// <summary>
        /// Built only after a boss dies. Update creates and advances it, and Draw draws it with the
        /// matching death texture.
        /// </summary>
        private SpriteExploder exploder;

        // Sounds
        private SoundEffect killedSound;
        private SoundEffect boss_HurtSound;
        private SoundEffect boss_AttackSound;
        private SoundEffect boss_DeathSound;
        private SoundEffect bossdeathSound;

        /// <summary>
        /// The three behaviour flags are checked in the order angry, passive, asleep everywhere, so
        /// an enemy with several flags set acts only on the first.
        /// </summary>
        public bool IsAngry
        {
            get { return m_IsAngry; }
            set { m_IsAngry = value; }
        }
        public bool IsPassive
        {
            get { return m_IsPassive; }
            set { m_IsPassive = value; }
        }
        public bool IsAsleep
        {
            get { return m_IsAsleep; }
            set { m_IsAsleep = value; }
        }
        private bool m_IsAngry;
        private bool m_IsPassive;
        private bool m_IsAsleep;

        /// <summary>
        /// Pause lengths in seconds before a blocked enemy turns around. Angry and passive enemies
        /// turn almost at once, and sleepers hold for 200 s.
        /// </summary>
        private const float NormalMaxWaitTime = 1.01f;
        private const float AsleepMaxWaitTime = 200.0f;
        private const float PassiveMaxWaitTime = 0.01f;
        private const float AngryMaxWaitTime = 0.01f;

        // Constants for controlling horizontal movement
        private const float MoveAcceleration = 14000.0f;
        /// <summary>
        /// Walking speeds are pixels per second, multiplied by elapsed seconds in Update. The easy,
        /// medium and hard variants follow the same level tiers as the animations, and MaxMoveSpeed
        /// clamps the physics velocity.
        /// </summary>
        private const float MaxMoveSpeed = 2000.0f;
        private const float GroundDragFactor = 0.58f;
        private const float AirDragFactor = 0.65f;
        private const float NormalEasyMoveSpeed = 300.0f;
        private const float NormalMediumMoveSpeed = 350.0f;
        private const float NormalHardMoveSpeed = 400.0f;
        private const float AsleepMoveSpeed = 0.0f;
        private const float PassiveEasyMoveSpeed = 100.0f;
        private const float PassiveMediumMoveSpeed = 150.0f;
        private const float PassiveHardMoveSpeed = 200.0f;
        private const float AngryEasyMoveSpeed = 400.0f;
        private const float AngryMediumMoveSpeed = 475.0f;
        private const float AngryHardMoveSpeed = 550.0f;

        // Constants for controlling vertical movement
        private const float MaxJumpTime = 0.35f;
        /// <summary>
        /// During a jump the vertical velocity is held at JumpHeight, which is negative and so
        /// upward, for up to MaxJumpTime seconds, and the horizontal velocity at JumpLength.
        /// Otherwise gravity applies, capped at MaxFallSpeed.
        /// </summary>
        private const float GravityAcceleration = 3500.0f;
        private const float MaxFallSpeed = 600.0f;
        private const float JumpHeight = -380.0f;
        private const float JumpLength = 250.0f;
        private bool isJumping;
        private bool wasJumping;
        private float jumpTime;

        private Level level;

        public Level Level
        {
            get { return level; }
        }

        Vector2 position;
        /// <summary>
        /// Bottom of the hit box after the last collision pass. A tile counts as ground only if
        /// this was at or above the tile's top.
        /// </summary>
        float previousBottom;

        public Vector2 Position
        {

            get { return position; }
            set { position = value; }
        }

        Vector2 velocity;
        public Vector2 Velocity
        {
            get { return velocity; }
            set { velocity = value; }
        }

        private bool isOnGround;

        public bool IsOnGround
        {
            get { return isOnGround; }
        }

        private string m_enemyType;
        public string EnemyType
        {
            get { return m_enemyType; }
            set { m_enemyType = value; }
        }

        // Bounding Rectangle
        private Rectangle localBounds;
        /// <summary>
        /// Hit box in world pixels: the sprite's top-left (Position minus the origin), shifted by
        /// the local bounds set in LoadContent.
        /// </summary>
        public Rectangle BoundingEnemyRectangle
        {
            get
            {
                int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;

                return new Rectangle(left, top, localBounds.Width, localBounds.Height);
            }
        }

        /// <summary>
        /// Computed the same way as BoundingEnemyRectangle. The boss collision pass reads this one.
        /// </summary>
        public Rectangle BoundingBossRectangle
        {
            get
            {
                int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;

                return new Rectangle(left, top, localBounds.Width, localBounds.Height);
            }
        }

        /// <summary>
        /// Public countdown, lowered by each Update of a live enemy and clamped at zero.
        /// </summary>
        public TimeSpan reverseTimer = TimeSpan.FromSeconds(0.5f);

        /// <summary>
        /// Seconds left of a pause. While it is positive the enemy does not walk, and when it
        /// reaches zero the enemy turns around.
        /// </summary>
        private float waitTime;

        public bool IsAlive
        {
            get { return isAlive; }
            private set { isAlive = value; }
        }

        /// <summary>
        /// Multiplier on the ground walk only. Physics and the boss and attack movement ignore it.
        /// </summary>
        float SpeedEffect;

        private bool isAlive;


        /// <summary>
        /// level must be stored before LoadContent reads Level.Content. The type must be set before
        /// LoadContent chooses between boss and monster hit box sizes.
        /// </summary>
        public Enemy(Level level, Vector2 position, string enemyType, bool isAngry, bool isPassive, bool isAsleep)
        {
            IsAlive = true;
            this.level = level;
            this.position = position;
            IsAngry = isAngry;
            IsPassive = isPassive;
            IsAsleep = isAsleep;
            m_enemyType = enemyType;
            LoadContent();
        }

        /// <summary>
        /// Loads every monster and boss asset for every tier, whatever the type, so each enemy
        /// holds references to all of them.
        /// </summary>
        public void LoadContent()
        {
            easy_run_A_Animation = new Animation(Level.Content.Load<Texture2D>("Sprites/EasyMonster/Enemy_EasyRun1"), 0.1f, true);
            easy_idle_A_Animation = new Animation(Level.Content.Load<Texture2D>("Sprites/EasyMonster/Enemy_EasyIdle1"), 0.1f, true);
            easy_die_A_Animation = new Animation(Level.Content.Load<Texture2D>("Sprites/EasyMonster/Enemy_EasyDie1"), 0.1f, false);
            easy_asleep_Animation = new Animation(Level.Content.Load<Texture2D>("Sprites/EasyMonster/Enemy_EasyIdle1"), 0.1f, true);

            medium_run_A_Animation = new Animation(Level.Content.Load<Texture2D>("Sprites/MediumMonster/Enemy_MediumRun1"), 0.1f, true);
            medium_idle_A_Animation = new Animation(Level.Content.Load<Texture2D>("Sprites/MediumMonster/Enemy_MediumIdle1"), 0.1f, true);
            medium_die_A_Animation = new Animation(Level.Content.Load<Texture2D>("Sprites/MediumMonster/Enemy_MediumDie1"), 0.1f, false);
            medium_asleep_Animation = new Animation(Level.Content.Load<Texture2D>("Sprites/MediumMonster/Enemy_MediumIdle1"), 0.1f, true);

            hard_run_A_Animation = new Animation(Level.Content.Load<Texture2D>("Sprites/HardMonster/Enemy_HardRun1"), 0.1f, true);
            hard_idle_A_Animation = new Animation(Level.Content.Load<Texture2D>("Sprites/HardMonster/Enemy_HardIdle1"), 0.1f, true);
            hard_die_A_Animation = new Animation(Level.Content.Load<Texture2D>("Sprites/HardMonster/Enemy_HardDie1"), 0.1f, false);
            hard_asleep_Animation = new Animation(Level.Content.Load<Texture2D>("Sprites/HardMonster/Enemy_HardIdle1"), 0.1f, true);

            // Gives the animation player an animation before Draw first switches it.
            sprite.PlayAnimation(easy_idle_A_Animation);

            easybossrunAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/EasyBoss/EasyBossRun3D"), 0.08f, true);
            easybosschompAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/EasyBoss/EasyBossChomp3D"), 0.05f, true);
            easybossidleAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/EasyBoss/EasyBossIdle3D"), 0.15f, false);
            easybossattackAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/EasyBoss/EasyBossAttack"), 0.15f, false);

            mediumbossrunAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/MediumBoss/MediumBossRun3D"), 0.08f, true);
            mediumbosschompAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/MediumBoss/MediumBossChomp3D"), 0.05f, true);
            mediumbossidleAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/MediumBoss/MediumBossIdle3D"), 0.15f, false);
            mediumbossattackAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/MediumBoss/MediumBossAttack"), 0.15f, false);

            hardbossrunAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/HardBoss/HardBossRun3D"), 0.08f, true);
            hardbosschompAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/HardBoss/HardBossChomp3D"), 0.05f, true);
            hardbossidleAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/HardBoss/HardBossIdle3D"), 0.15f, false);
            hardbossattackAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/HardBoss/HardBossAttack"), 0.15f, false);

            bossdieAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/EasyBoss/EasyBossDead"), 0.07f, false);
            bossexplosion1Animation = new Animation(Level.Content.Load<Texture2D>("Sprites/EasyBoss/BossExplosion2"), 0.05f, false);
            bossexplosion2Animation = new Animation(Level.Content.Load<Texture2D>("Sprites/EasyBoss/BossExplosion2"), 0.05f, false);
            bossexplosion3Animation = new Animation(Level.Content.Load<Texture2D>("Sprites/EasyBoss/BossExplosion2"), 0.05f, false);
            bossexplosion4Animation = new Animation(Level.Content.Load<Texture2D>("Sprites/EasyBoss/BossExplosion2"), 0.05f, false);
            bossexplosion5Animation = new Animation(Level.Content.Load<Texture2D>("Sprites/EasyBoss/BossExplosion2"), 0.05f, false);

            easybossdeathTexture = Level.Content.Load<Texture2D>("Sprites/EasyBoss/EasyBossIdle3D");
            mediumbossdeathTexture = Level.Content.Load<Texture2D>("Sprites/MediumBoss/MediumBossIdle3D");
            hardbossdeathTexture = Level.Content.Load<Texture2D>("Sprites/HardBoss/HardBossIdle3D");
            // Calculate bounds within texture size.            
            int width;
            int left;
            int height;
            int top;

            // Example: a 100 px wide idle frame gives a box 35 wide at left 32 and 70 high,
            // resting on the frame's bottom edge. The height is also taken from the frame width.
            if (m_enemyType == "EasyBoss" || m_enemyType == "MediumBoss" || m_enemyType == "HardBoss")
            {
                width = (int)(easybossidleAnimation.FrameWidth * 0.35);
                left = (easybossidleAnimation.FrameWidth - width) / 2;
                height = (int)(easybossidleAnimation.FrameWidth * 0.7);
                top = easybossidleAnimation.FrameHeight - height;
                localBounds = new Rectangle(left, top, width, height);
            }
            else
            {
                width = (int)(easy_idle_A_Animation.FrameWidth * 0.35);
                left = (easy_idle_A_Animation.FrameWidth - width) / 2;
                height = (int)(easy_idle_A_Animation.FrameWidth * 0.7);
                top = easy_idle_A_Animation.FrameHeight - height;
                localBounds = new Rectangle(left, top, width, height);
            }

            killedSound = Level.Content.Load<SoundEffect>("Sounds/monster_A_death");
            boss_HurtSound = Level.Content.Load<SoundEffect>("Sounds/bossHurt");
            boss_AttackSound = Level.Content.Load<SoundEffect>("Sounds/bossAttack");
            boss_DeathSound = Level.Content.Load<SoundEffect>("Sounds/bossDeath");
            bossdeathSound = Level.Content.Load<SoundEffect>("Sounds/BossDeathExplosion");
        }

        /// <summary>
        /// Dead bosses only advance their explosion, and every dead enemy then returns. A live
        /// enemy gets its speed factor, then target movement from CalcSeekPosition, then the
        /// physics for its type, then the pause, jump or walk decision. That decision runs for
        /// bosses and attacks too, using whatever tile probe they leave.
        /// </summary>
        public void Update(GameTime gameTime, Player player)
        {
            float posX = 0.0f;
            int tileX = 0;
            int tileY = 0;
            
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (m_enemyType == "EasyBoss" && !IsAlive)
            {
                // While the death timer (counting down from 4 s) is above 2 s, the exploder is
                // rebuilt every frame, 150 px (PassiveMediumMoveSpeed) above the boss, from the
                // death texture size in a 4 by 4 grid; a boss that dies later gets one at once.
                if (level.BossDeathTimer > TimeSpan.FromSeconds(2) || exploder == null)
                    exploder = new SpriteExploder(position - new Vector2(0.0f, PassiveMediumMoveSpeed), easybossdeathTexture.Width, easybossdeathTexture.Height, 4, 4);
                exploder.Update(gameTime);
            }

            if (m_enemyType == "MediumBoss" && !IsAlive)
            {
                if (level.BossDeathTimer > TimeSpan.FromSeconds(2) || exploder == null)
                    exploder = new SpriteExploder(position - new Vector2(0.0f, PassiveMediumMoveSpeed), mediumbossdeathTexture.Width, mediumbossdeathTexture.Height, 4, 4);
                exploder.Update(gameTime);
            }

            if (m_enemyType == "HardBoss" && !IsAlive)
            {
                if (level.BossDeathTimer > TimeSpan.FromSeconds(2) || exploder == null)
                    exploder = new SpriteExploder(position - new Vector2(0.0f, PassiveMediumMoveSpeed), hardbossdeathTexture.Width, hardbossdeathTexture.Height, 4, 4);
                exploder.Update(gameTime);
            }

            // Dead enemies of any type stop here, so they neither move nor count down timers.
            if (!IsAlive)
                return;

            // Counts down and settles at exactly zero rather than going negative.
            if (reverseTimer > TimeSpan.Zero)
                reverseTimer -= gameTime.ElapsedGameTime;
            else
                reverseTimer = TimeSpan.Zero;
            // The clock takes precedence over the hourglass.
            if (player.IsClockUp)
                SpeedEffect = 0;
            else
            {
                if (player.IsHourglassUp)
                    SpeedEffect = 0.3f;
                else
                    SpeedEffect = 1;
            }

            // Runs before physics so that bosses and attacks move toward their target first. It
            // also fills the tile probe used below for every type.
            CalcSeekPosition(player, ref posX, ref tileX, ref tileY);
            // BossAttack shares the drag-only boss physics. Types other than these get no physics
            // pass.
            if (m_enemyType == "EasyBoss" || m_enemyType == "MediumBoss" || m_enemyType == "HardBoss" || m_enemyType == "BossAttack")
                ApplyBossPhysics(gameTime);
            else if (m_enemyType == "MonsterA")
                ApplyEnemyPhysics(gameTime);

            // A pause is finished before any obstacle is checked, so an enemy never both waits and
            // walks in one frame. When not paused, the enemy counts as blocked only on the ground,
            // when a solid or phase-shift tile is one row up in the next column or a temporary
            // platform is in its own row.
            if (waitTime > 0.0f)
            {
                // Wait for some amount of time.
                waitTime = Math.Max(0.0f, waitTime - (float)gameTime.ElapsedGameTime.TotalSeconds);
                // Negating the integer value of direction selects the opposite face.
                if (waitTime <= 0.0f)
                {
                    // Then turn around.
                    direction = (FaceDirection)(-(int)direction);
                }
            }
            else if ((Level.GetCollision(tileX + (int)direction, tileY - 1) == TileCollision.Impassable
                || Level.GetCollision(tileX + (int)direction, tileY - 1) == TileCollision.Phaseshift
                || Level.GetCollision(tileX + (int)direction, tileY) == TileCollision.TempPlat)
                && IsOnGround)
            {
                // If the blocks ahead are impassable and enemy is angry, we decide to jump instead.
                if (IsAngry)
                {
                    // Angry enemies jump unless the next column is solid for all four rows above,
                    // in which case they pause briefly and then turn. Example: a wall two tiles
                    // high fails the third test, so isJumping is set. A temporary platform alone
                    // fails the first test and also jumps.
                    if (Level.GetCollision(tileX + (int)direction, tileY - 1) == TileCollision.Impassable
                        || Level.GetCollision(tileX + (int)direction, tileY - 1) == TileCollision.Phaseshift)
                        if (Level.GetCollision(tileX + (int)direction, tileY - 2) == TileCollision.Impassable
                            || Level.GetCollision(tileX + (int)direction, tileY - 2) == TileCollision.Phaseshift)
                            if (Level.GetCollision(tileX + (int)direction, tileY - 3) == TileCollision.Impassable
                                || Level.GetCollision(tileX + (int)direction, tileY - 3) == TileCollision.Phaseshift)
                                if (Level.GetCollision(tileX + (int)direction, tileY - 4) == TileCollision.Impassable
                                    || Level.GetCollision(tileX + (int)direction, tileY - 4) == TileCollision.Phaseshift)
                                    waitTime = AngryMaxWaitTime;
                                else
                                    isJumping = true;
                            else
                                isJumping = true;
                        else
                            isJumping = true;
                    else
                        isJumping = true;
                }
                else if (IsPassive)
                {
                    waitTime = PassiveMaxWaitTime;
                }
                else if (IsAsleep)
                {
                    waitTime = AsleepMaxWaitTime;
                }
                else
                {
                    waitTime = NormalMaxWaitTime;
                }
            }
            else if (IsOnGround)
            {
                // Walking moves Position directly, not velocity. At 60 frames a second a normal
                // easy walker moves 300 × 1/60 = 5 px per frame, or 1.5 px under the hourglass.
                Vector2 currentPosition;

                if (IsAngry)
                {
                    currentPosition = new Vector2((int)direction * AngryEasyMoveSpeed * SpeedEffect * elapsed, 0);
                    if (level.Player.CurrentLevel <= 10)
                        currentPosition = new Vector2((int)direction * AngryEasyMoveSpeed * SpeedEffect * elapsed, 0);
                    else if (level.Player.CurrentLevel > 10
                        && level.Player.CurrentLevel <= 20)
                        currentPosition = new Vector2((int)direction * AngryMediumMoveSpeed * SpeedEffect * elapsed, 0);
                    else
                        currentPosition = new Vector2((int)direction * AngryHardMoveSpeed * SpeedEffect * elapsed, 0);
                    Position += currentPosition;
                    // Walking on the ground clears a pending jump. Only angry enemies ever set
                    // one.
                    isJumping = false;
                }
                else if (IsPassive)
                {
                    currentPosition = new Vector2((int)direction * PassiveEasyMoveSpeed * SpeedEffect * elapsed, 0);
                    if (level.Player.CurrentLevel <= 10)
                        currentPosition = new Vector2((int)direction * PassiveEasyMoveSpeed * SpeedEffect * elapsed, 0);
                    else if (level.Player.CurrentLevel > 10
                        && level.Player.CurrentLevel <= 20)
                        currentPosition = new Vector2((int)direction * PassiveMediumMoveSpeed * SpeedEffect * elapsed, 0);
                    else
                        currentPosition = new Vector2((int)direction * PassiveHardMoveSpeed * SpeedEffect * elapsed, 0);
                    Position += currentPosition;
                }
                else if (IsAsleep)
                {
                    // Speed 0, so a sleeper stays in place, but its pause timer still runs.
                    currentPosition = new Vector2((int)direction * AsleepMoveSpeed * SpeedEffect * elapsed, 0);
                    Position += currentPosition;
                }
                else
                {
                    currentPosition = new Vector2((int)direction * NormalEasyMoveSpeed * SpeedEffect * elapsed, 0);
                    if (level.Player.CurrentLevel <= 10)
                        currentPosition = new Vector2((int)direction * NormalEasyMoveSpeed * SpeedEffect * elapsed, 0);
                    else if (level.Player.CurrentLevel > 10
                        && level.Player.CurrentLevel <= 20)
                        currentPosition = new Vector2((int)direction * NormalMediumMoveSpeed * SpeedEffect * elapsed, 0);
                    else
                        currentPosition = new Vector2((int)direction * NormalHardMoveSpeed * SpeedEffect * elapsed, 0);
                    Position += currentPosition;
                }
            }
        }

        /// <summary>
        /// No gravity here: velocity only decays by the drag factor on each call. Anything set
        /// through Velocity fades out, for example 100, then 58, then about 34. The boss position
        /// itself changes mainly in CalcSeekPosition.
        /// </summary>
        public void ApplyBossPhysics(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            Vector2 previousPosition = Position;

            // Base velocity is a combination of horizontal movement control and
            // acceleration downward due to gravity.
            velocity.X *= GroundDragFactor;
            velocity.Y *= GroundDragFactor;

            // Clamp the velocity to the maximum speed.
            velocity.X = MathHelper.Clamp(velocity.X, -MaxMoveSpeed, MaxMoveSpeed);
            velocity.Y = MathHelper.Clamp(velocity.Y, -MaxMoveSpeed, MaxMoveSpeed);

            // Apply velocity.
            Position += velocity * elapsed;
            // Rounding to whole pixels keeps the position-unchanged tests below exact.
            Position = new Vector2((float)Math.Round(Position.X), (float)Math.Round(Position.Y));

            // If the player is now colliding with the level, separate them.
            HandleBossCollisions();

            // If the collision stopped us from moving, reset the velocity to zero.
            if (Position.X == previousPosition.X)
                velocity.X = 0;

            if (Position.Y == previousPosition.Y)
                velocity.Y = 0;
        }

        /// <summary>
        /// Order is gravity, then the jump override, then horizontal drag or the jump push. At 1/60
        /// s, gravity adds about 58 px/s per frame up to the 600 cap.
        /// </summary>
        public void ApplyEnemyPhysics(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            Vector2 previousPosition = Position;

            // Base velocity is a combination of horizontal movement control and
            // acceleration downward due to gravity.
            velocity.Y = MathHelper.Clamp(velocity.Y + GravityAcceleration * elapsed, -MaxFallSpeed, MaxFallSpeed);

            // DoJump may replace the gravity-adjusted value with JumpHeight.
            velocity.Y = DoJump(velocity.Y, gameTime);
            if (isJumping)
                velocity.X = (int)direction * JumpLength;
            else
            {
                if (IsOnGround)
                    velocity.X *= GroundDragFactor;
                else
                    velocity.X *= AirDragFactor;
            }

            // Clamp the velocity to the maximum speed.
            velocity.X = MathHelper.Clamp(velocity.X, -MaxMoveSpeed, MaxMoveSpeed);

            // Apply velocity.
            Position += velocity * elapsed;
            Position = new Vector2((float)Math.Round(Position.X), (float)Math.Round(Position.Y));

            // If the player is now colliding with the level, separate them.
            HandleEnemyCollisions();

            // If the collision stopped us from moving, reset the velocity to zero.
            if (Position.X == previousPosition.X)
                velocity.X = 0;

            if (Position.Y == previousPosition.Y)
                velocity.Y = 0;
        }

        /// <summary>
        /// A jump starts only from the ground, on a call where the previous call was not jumping.
        /// It then holds JumpHeight while jumpTime is above 0 and at most 0.35 s, which is about 21
        /// frames at 1/60 s. After that jumpTime resets to 0, and because wasJumping stays true the
        /// same request cannot restart the jump until isJumping is cleared.
        /// </summary>
        private float DoJump(float velocityY, GameTime gameTime)
        {
            // If the player wants to jump
            if (isJumping)
            {
                // Begin or continue a jump
                if ((!wasJumping && IsOnGround) || jumpTime > 0.0f)
                {
                    jumpTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    if (level.Player.CurrentLevel <= 10)
                        sprite.PlayAnimation(easy_run_A_Animation);
                    else if (level.Player.CurrentLevel > 10
                             && level.Player.CurrentLevel <= 20)
                        sprite.PlayAnimation(medium_run_A_Animation);
                    else
                        sprite.PlayAnimation(hard_run_A_Animation);
                }

                if (0.0f < jumpTime && jumpTime <= MaxJumpTime)
                {
                    // Fully override the vertical velocity
                    velocityY = JumpHeight;
                }
                else
                {
                    // Reached the apex of the jump
                    jumpTime = 0.0f;
                }
            }
            else
            {
                // Continues not jumping or cancels a jump in progress
                jumpTime = 0.0f;
            }
            // Remembered so that a jump request still held after the apex cannot start a new jump.
            wasJumping = isJumping;

            return velocityY;
        }

        /// <summary>
        /// Same tile sweep as HandleEnemyCollisions, run over the boss rectangle. It resets
        /// isOnGround and stores previousBottom on every call.
        /// </summary>
        private void HandleBossCollisions()
        {
            // Get the player's bounding rectangle and find neighboring tiles.
            Rectangle bounds = BoundingBossRectangle;
            // Example with tiles 40 wide: left 70 and right 130 give columns 1 to 3. A right edge
            // of exactly 120 gives column 2, so a column the box only touches is excluded.
            int leftTile = (int)Math.Floor((float)bounds.Left / Tile.Width);
            int rightTile = (int)Math.Ceiling((float)bounds.Right / Tile.Width) - 1;
            int topTile = (int)Math.Floor((float)bounds.Top / Tile.Height);
            int bottomTile = (int)Math.Ceiling((float)bounds.Bottom / Tile.Height) - 1;

            // Reset flag to search for ground collision.
            isOnGround = false;

            // For each potentially colliding tile,
            for (int y = topTile; y <= bottomTile; ++y)
            {
                for (int x = leftTile; x <= rightTile; ++x)
                {
                    // If this tile is collidable,
                    TileCollision collision = Level.GetCollision(x, y);
                    collision = TileCollision.Passable;
                    if (collision != TileCollision.Passable)
                    {
                        // Determine collision depth (with direction) and magnitude.
                        Rectangle tileBounds = Level.GetBounds(x, y);
                        Vector2 depth = bounds.GetIntersectionDepth(tileBounds);
                        if (depth != Vector2.Zero)
                        {
                            float absDepthX = Math.Abs(depth.X);
                            float absDepthY = Math.Abs(depth.Y);

                            // Resolve the collision along the shallow axis.
                            if (absDepthY < absDepthX || collision == TileCollision.Platform)
                            {
                                // If we crossed the top of a tile, we are on the ground.
                                if (previousBottom <= tileBounds.Top)
                                    isOnGround = true;

                                // Ignore platforms, unless we are on the ground.
                                if (collision == TileCollision.Impassable || IsOnGround)
                                {
                                    // Resolve the collision along the Y axis.
                                    Position = new Vector2(Position.X, Position.Y + depth.Y);

                                    // Perform further collisions with the new bounds.
                                    bounds = BoundingBossRectangle;
                                }
                            }
                            else if (collision == TileCollision.Impassable) // Ignore platforms.
                            {
                                // Resolve the collision along the X axis.
                                Position = new Vector2(Position.X + depth.X, Position.Y);

                                // Perform further collisions with the new bounds.
                                bounds = BoundingBossRectangle;
                            }
                        }
                    }
                }
            }

            // Save the new bounds bottom.
            previousBottom = bounds.Bottom;
        }

        /// <summary>
        /// Pushes the monster out of each overlapping tile along the shallower axis, one tile at a
        /// time. The box is recomputed after each push, so later tiles in the loop see the new
        /// position.
        /// </summary>
        private void HandleEnemyCollisions()
        {
            // Get the player's bounding rectangle and find neighboring tiles.
            Rectangle bounds = BoundingEnemyRectangle;
            int leftTile = (int)Math.Floor((float)bounds.Left / Tile.Width);
            int rightTile = (int)Math.Ceiling((float)bounds.Right / Tile.Width) - 1;
            int topTile = (int)Math.Floor((float)bounds.Top / Tile.Height);
            int bottomTile = (int)Math.Ceiling((float)bounds.Bottom / Tile.Height) - 1;

            // Reset flag to search for ground collision.
            isOnGround = false;

            // For each potentially colliding tile,
            for (int y = topTile; y <= bottomTile; ++y)
            {
                for (int x = leftTile; x <= rightTile; ++x)
                {
                    // If this tile is collidable,
                    TileCollision collision = Level.GetCollision(x, y);
                    // Phase-shift tiles block monsters like solid ones.
                    if (collision == TileCollision.Phaseshift)
                        collision = TileCollision.Impassable;
                    if (collision != TileCollision.Passable)
                    {
                        // Determine collision depth (with direction) and magnitude.
                        Rectangle tileBounds = Level.GetBounds(x, y);
                        Vector2 depth = bounds.GetIntersectionDepth(tileBounds);
                        if (depth != Vector2.Zero)
                        {
                            // Depths are compared by size, and each keeps its sign for the push.
                            // Platforms always take the vertical branch and stop the monster only
                            // when previousBottom was at or above the tile top, so they are landed
                            // on from above and passed through otherwise.
                            float absDepthX = Math.Abs(depth.X);
                            float absDepthY = Math.Abs(depth.Y);

                            // Resolve the collision along the shallow axis.
                            if (absDepthY < absDepthX || collision == TileCollision.Platform)
                            {
                                // If we crossed the top of a tile, we are on the ground.
                                if (previousBottom <= tileBounds.Top)
                                    isOnGround = true;

                                // Ignore platforms, unless we are on the ground.
                                if (collision == TileCollision.Impassable || IsOnGround)
                                {
                                    // Resolve the collision along the Y axis.
                                    Position = new Vector2(Position.X, Position.Y + depth.Y);

                                    // Perform further collisions with the new bounds.
                                    bounds = BoundingEnemyRectangle;
                                }
                            }
                            else if (collision == TileCollision.Impassable) // Ignore platforms.
                            {
                                // Resolve the collision along the X axis.
                                Position = new Vector2(Position.X + depth.X, Position.Y);

                                // Perform further collisions with the new bounds.
                                bounds = BoundingEnemyRectangle;
                            }
                        }
                    }
                }
            }

            // Save the new bounds bottom.
            previousBottom = bounds.Bottom;
        }

        /// <summary>
        /// Marks the enemy dead, so Update stops moving it and Draw plays the death animation. The
        /// sound needs a live player, and for angry enemies also a SanityLevel below 5.
        /// </summary>
        public void OnKilled(Player killedBy)
        {
            IsAlive = false;
            if (!IsAngry)
            {
                if (level.Player.IsAlive)
                    killedSound.Play();
            }
            else if (IsAngry)
            {
                if (level.Player.IsAlive && level.SanityLevel < 5)
                    killedSound.Play();
            }
        }

        /// <summary>
        /// Starts the flee reaction that CalcSeekPosition and Draw read. The boss health itself is
        /// kept in Level.
        /// </summary>
        public void OnBossHurt(Player hurtBy)
        {
            isBossHurtReaction = true;
            if (level.Player.IsAlive)
                boss_HurtSound.Play();
        }

        /// <summary>
        /// Both sounds play even if the player is dead. The explosion sequence then runs off the
        /// level's BossDeathTimer.
        /// </summary>
        public void OnBossDeath(Player killedBy)
        {
            IsAlive = false;
            boss_DeathSound.Play();
            bossdeathSound.Play();
        }

        /// <summary>
        /// Chooses the animation and colour from the state Update left. For live bosses it also
        /// advances the fade pulse, so the pulse speed follows how often Draw is called.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (m_enemyType == "EasyBoss" || m_enemyType == "MediumBoss" || m_enemyType == "HardBoss")
            {
                SpriteEffects flip;
                if (!IsAlive)
                {
                    if (exploder != null)
                    {
                        if (m_enemyType == "EasyBoss")
                            exploder.Draw(gameTime, spriteBatch, easybossdeathTexture);
                        else if (m_enemyType == "MediumBoss")
                            exploder.Draw(gameTime, spriteBatch, mediumbossdeathTexture);
                        else if (m_enemyType == "HardBoss")
                            exploder.Draw(gameTime, spriteBatch, hardbossdeathTexture);
                    }
                    // Each half second of the boss death timer shows a different explosion at its
                    // own offset, from above-left while over 3.5 s to just above the boss at 2 s
                    // or less.
                    if (level.BossDeathTimer > TimeSpan.FromSeconds(3.5))
                    {
                        sprite.PlayAnimation(bossexplosion1Animation);
                        sprite.Draw(gameTime, spriteBatch, Position + new Vector2(-100.0f, -200.0f), SpriteEffects.None, Color.White);
                    }
                    else if (level.BossDeathTimer > TimeSpan.FromSeconds(3))
                    {
                        sprite.PlayAnimation(bossexplosion2Animation);
                        sprite.Draw(gameTime, spriteBatch, Position + new Vector2(100.0f, 0.0f), SpriteEffects.None, Color.White);
                    }
                    else if (level.BossDeathTimer > TimeSpan.FromSeconds(2.5))
                    {
                        sprite.PlayAnimation(bossexplosion3Animation);
                        sprite.Draw(gameTime, spriteBatch, Position + new Vector2(100.0f, -200.0f), SpriteEffects.None, Color.White);
                    }
                    else if (level.BossDeathTimer > TimeSpan.FromSeconds(2))
                    {
                        sprite.PlayAnimation(bossexplosion4Animation);
                        sprite.Draw(gameTime, spriteBatch, Position + new Vector2(-100.0f, 0.0f), SpriteEffects.None, Color.White);
                    }
                    else
                    {
                        sprite.PlayAnimation(bossexplosion5Animation);
                        sprite.Draw(gameTime, spriteBatch, Position + new Vector2(0.0f, -100.0f), SpriteEffects.None, Color.White);
                    }
                }
                else
                {

                    // Chomp is shown both in the frozen states (player dead, exit reached, time
                    // up, or pausing) and in the normal state. Only the hurt reaction runs.
                    if (!this.Level.Player.IsAlive 
                        || this.Level.ReachedExit 
                        || this.Level.TimeRemaining == TimeSpan.Zero 
                        || waitTime > 0.0f)
                    {
                        // Stop running when the game is over or enemies are killed/frozen.
                        if (m_enemyType == "EasyBoss")
                            sprite.PlayAnimation(easybosschompAnimation);
                        else if (m_enemyType == "MediumBoss")
                            sprite.PlayAnimation(mediumbosschompAnimation);
                        else if (m_enemyType == "HardBoss")
                            sprite.PlayAnimation(hardbosschompAnimation);

                    }
                    else if (isBossHurtReaction)
                    {
                        if (m_enemyType == "EasyBoss")
                            sprite.PlayAnimation(easybossrunAnimation);
                        else if (m_enemyType == "MediumBoss")
                            sprite.PlayAnimation(mediumbossrunAnimation);
                        else if (m_enemyType == "HardBoss")
                            sprite.PlayAnimation(hardbossrunAnimation);
                    }
                    else
                    {
                        if (m_enemyType == "EasyBoss")
                            sprite.PlayAnimation(easybosschompAnimation);
                        else if (m_enemyType == "MediumBoss")
                            sprite.PlayAnimation(mediumbosschompAnimation);
                        else if (m_enemyType == "HardBoss")
                            sprite.PlayAnimation(hardbosschompAnimation);
                    }

                    //Boss Health Transparency
                    if (IsAlive)
                    {
                        if (m_enemyType == "EasyBoss")
                        {
                            // Health 10 gives alpha 255. The colour scale below clamps it for
                            // health above 10 or below -2.
                            m_bossFade = 55 + (20 * level.EasyBossHealth);
                            m_currentbossHealth = level.EasyBossHealth;
                        }
                        else if (m_enemyType == "MediumBoss")
                        {
                            m_bossFade = 55 + (20 * level.MediumBossHealth);
                            m_currentbossHealth = level.MediumBossHealth;
                        }
                        else if (m_enemyType == "HardBoss")
                        {
                            m_bossFade = 55 + (20 * level.HardBossHealth);
                            m_currentbossHealth = level.HardBossHealth;
                        }

                        // Each copy's step is plus or minus n for copy n, so the copies drift out
                        // of phase with each other.
                        if (isIncreaseFade1) fade1Adjuster = 1; else if (!isIncreaseFade1) fade1Adjuster = -1;
                        if (isIncreaseFade2) fade2Adjuster = 2; else if (!isIncreaseFade2) fade2Adjuster = -2;
                        if (isIncreaseFade3) fade3Adjuster = 3; else if (!isIncreaseFade3) fade3Adjuster = -3;
                        if (isIncreaseFade4) fade4Adjuster = 4; else if (!isIncreaseFade4) fade4Adjuster = -4;
                        if (isIncreaseFade5) fade5Adjuster = 5; else if (!isIncreaseFade5) fade5Adjuster = -5;
                        if (isIncreaseFade6) fade6Adjuster = 6; else if (!isIncreaseFade6) fade6Adjuster = -6;
                        if (isIncreaseFade7) fade7Adjuster = 7; else if (!isIncreaseFade7) fade7Adjuster = -7;
                        if (isIncreaseFade8) fade8Adjuster = 8; else if (!isIncreaseFade8) fade8Adjuster = -8;

                        m_extra1Fade += fade1Adjuster;
                        m_extra2Fade += fade2Adjuster;
                        m_extra3Fade += fade3Adjuster;
                        m_extra4Fade += fade4Adjuster;
                        m_extra5Fade += fade5Adjuster;
                        m_extra6Fade += fade6Adjuster;
                        m_extra7Fade += fade7Adjuster;
                        m_extra8Fade += fade8Adjuster;

                        // Example at health 6, where m_bossFade is 175: copy 8 starts at 255, is
                        // clamped to 175, falls by 8 per draw, reaches 0 on the 22nd draw, then
                        // climbs back.
                        if (m_extra1Fade <= 0)
                        {
                            isIncreaseFade1 = true;
                            m_extra1Fade = 0;
                        }
                        else if (m_extra1Fade >= m_bossFade)
                        {
                            isIncreaseFade1 = false;
                            m_extra1Fade = m_bossFade;
                        }
                        if (m_extra2Fade <= 0)
                        {
                            isIncreaseFade2 = true;
                            m_extra2Fade = 0;
                        }
                        else if (m_extra2Fade >= m_bossFade)
                        {
                            isIncreaseFade2 = false;
                            m_extra2Fade = m_bossFade;
                        }
                        if (m_extra3Fade <= 0)
                        {
                            isIncreaseFade3 = true;
                            m_extra3Fade = 0;
                        }
                        else if (m_extra3Fade >= m_bossFade)
                        {
                            isIncreaseFade3 = false;
                            m_extra3Fade = m_bossFade;
                        }
                        if (m_extra4Fade <= 0)
                        {
                            isIncreaseFade4 = true;
                            m_extra4Fade = 0;
                        }
                        else if (m_extra4Fade >= m_bossFade)
                        {
                            isIncreaseFade4 = false;
                            m_extra4Fade = m_bossFade;
                        }
                        if (m_extra5Fade <= 0)
                        {
                            isIncreaseFade5 = true;
                            m_extra5Fade = 0;
                        }
                        else if (m_extra5Fade >= m_bossFade)
                        {
                            isIncreaseFade5 = false;
                            m_extra5Fade = m_bossFade;
                        }
                        if (m_extra6Fade <= 0)
                        {
                            isIncreaseFade6 = true;
                            m_extra6Fade = 0;
                        }
                        else if (m_extra6Fade >= m_bossFade)
                        {
                            isIncreaseFade6 = false;
                            m_extra6Fade = m_bossFade;
                        }
                        if (m_extra7Fade <= 0)
                        {
                            isIncreaseFade7 = true;
                            m_extra7Fade = 0;
                        }
                        else if (m_extra7Fade >= m_bossFade)
                        {
                            isIncreaseFade7 = false;
                            m_extra7Fade = m_bossFade;
                        }
                        if (m_extra8Fade <= 0)
                        {
                            isIncreaseFade8 = true;
                            m_extra8Fade = 0;
                        }
                        else if (m_extra8Fade >= m_bossFade)
                        {
                            isIncreaseFade8 = false;
                            m_extra8Fade = m_bossFade;
                        }

                        // A positive direction flips the sprite horizontally, and all the copies
                        // share the same flip.
                        flip = direction > 0 ? SpriteEffects.FlipHorizontally : SpriteEffects.None;
                        sprite.Draw(gameTime, spriteBatch, Position, flip, Color.White * (m_bossFade / 255f));
                        // Eight copies form a ring about 200 px around the boss and drop out as
                        // health falls. All eight show at health 10, one fewer for each point
                        // lost, and none at 2 or less.
                        if (m_currentbossHealth >= 10)
                            sprite.Draw(gameTime, spriteBatch, Position + new Vector2(200.0f, 0.0f), flip, Color.White * (m_extra1Fade / 255f));
                        if (m_currentbossHealth >= 9)
                            sprite.Draw(gameTime, spriteBatch, Position + new Vector2(120.0f, 120.0f), flip, Color.White * (m_extra2Fade / 255f));
                        if (m_currentbossHealth >= 8)
                            sprite.Draw(gameTime, spriteBatch, Position + new Vector2(0.0f, 200.0f), flip, Color.White * (m_extra3Fade / 255f));
                        if (m_currentbossHealth >= 7)
                            sprite.Draw(gameTime, spriteBatch, Position + new Vector2(-120.0f, 120.0f), flip, Color.White * (m_extra4Fade / 255f));
                        if (m_currentbossHealth >= 6)
                            sprite.Draw(gameTime, spriteBatch, Position + new Vector2(-200.0f, 0.0f), flip, Color.White * (m_extra5Fade / 255f));
                        if (m_currentbossHealth >= 5)
                            sprite.Draw(gameTime, spriteBatch, Position + new Vector2(-120.0f, -120.0f), flip, Color.White * (m_extra6Fade / 255f));
                        if (m_currentbossHealth >= 4)
                            sprite.Draw(gameTime, spriteBatch, Position + new Vector2(0.0f, -200.0f), flip, Color.White * (m_extra7Fade / 255f));
                        if (m_currentbossHealth >= 3)
                            sprite.Draw(gameTime, spriteBatch, Position + new Vector2(120.0f, -120.0f), flip, Color.White * (m_extra8Fade / 255f));
                    }
                }
            }
            else if (m_enemyType == "BossAttack")
            {
                // The attack animation is tied to the exact level number: 10 gives easy, 20 gives
                // medium, and any other level gives hard.
                if (IsAlive)
                {
                    if (level.Player.CurrentLevel == 10)
                        sprite.PlayAnimation(easybossattackAnimation);
                    else if (level.Player.CurrentLevel == 20)
                        sprite.PlayAnimation(mediumbossattackAnimation);
                    else
                        sprite.PlayAnimation(hardbossattackAnimation);

                    sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None, Color.White);
                }
            }
            else if (m_enemyType == "MonsterA")
            {
                // Priority is dead, then pausing (idle), then asleep, then running.
                if (!IsAlive)
                {
                    if (level.Player.CurrentLevel <= 10)
                        sprite.PlayAnimation(easy_die_A_Animation);
                    else if (level.Player.CurrentLevel > 10
                        && level.Player.CurrentLevel <= 20)
                        sprite.PlayAnimation(medium_die_A_Animation);
                    else
                        sprite.PlayAnimation(hard_die_A_Animation);
                }
                else if (waitTime > 0)
                {
                    if (level.Player.CurrentLevel <= 10)
                        sprite.PlayAnimation(easy_idle_A_Animation);
                    else if (level.Player.CurrentLevel > 10
                        && level.Player.CurrentLevel <= 20)
                        sprite.PlayAnimation(medium_idle_A_Animation);
                    else
                        sprite.PlayAnimation(hard_idle_A_Animation);
                }
                else if (IsAsleep)
                {
                    if (level.Player.CurrentLevel <= 10)
                        sprite.PlayAnimation(easy_asleep_Animation);
                    else if (level.Player.CurrentLevel > 10
                        && level.Player.CurrentLevel <= 20)
                        sprite.PlayAnimation(medium_asleep_Animation);
                    else
                        sprite.PlayAnimation(hard_asleep_Animation);
                }
                else
                {
                    if (level.Player.CurrentLevel <= 10)
                        sprite.PlayAnimation(easy_run_A_Animation);
                    else if (level.Player.CurrentLevel > 10
                        && level.Player.CurrentLevel <= 20)
                        sprite.PlayAnimation(medium_run_A_Animation);
                    else
                        sprite.PlayAnimation(hard_run_A_Animation);
                }

                // The tint follows the same angry, passive, asleep order, and sleepers are drawn
                // in black.
                Color enemyColor;
                if (IsAngry)
                {
                    enemyColor = new Color((byte)255, (byte)150, (byte)150);
                }
                else if (IsPassive)
                {
                    enemyColor = new Color((byte)150, (byte)150, (byte)255);
                }
                else if (IsAsleep)
                {
                    enemyColor = Color.Black;
                }
                else
                {
                    enemyColor = Color.White;
                }

                SpriteEffects flip = direction > 0 ? SpriteEffects.FlipHorizontally : SpriteEffects.None;
                sprite.Draw(gameTime, spriteBatch, Position, flip, enemyColor);
            }
        }

        /// <summary>
        /// Computes the same tile probe that ends CalcSeekPosition, without any seeking or
        /// movement.
        /// </summary>
        private void CalcSentryPosition(ref float posX, ref int tileX, ref int tileY)
        {
            // Calculate tile position based on the side we are walking towards.
            posX = Position.X + localBounds.Width / 2 * (int)direction;
            // Subtracting direction here, and adding it back in Update, makes the probed column
            // the one under the leading edge.
            tileX = (int)Math.Floor(posX / Tile.Width) - (int)direction;
            // Update checks tileY for temporary platforms and tileY - 1 to tileY - 4 for walls.
            tileY = (int)Math.Floor(Position.Y / Tile.Height);
        }

        /// <summary>
        /// This is where bosses and attacks actually move. Each call shifts position by a fixed
        /// pixel step toward a target, not scaled by elapsed time. For monsters it only turns angry
        /// ones toward the player and then fills the tile probe.
        /// </summary>
        private void CalcSeekPosition(Player player, ref float posX, ref int tileX, ref int tileY)
        {

            // The facing check needs exactly equal Y values, so it applies only when enemy and
            // player are on the same pixel row.
            if (player.Position.Y == Position.Y && IsAngry && !player.Invunerable)
            {
                if (player.Position.X - Position.X < 0)
                {
                    direction = FaceDirection.Left;
                }
                 
                else
                {
                    direction = FaceDirection.Right;
                }    
            }

            // The speed changes only on levels 10, 20 and 30. On any other level it keeps its last
            // value, starting at 1.
            if (EnemyType == "BossAttack")
            {
                if (player.CurrentLevel == 10)
                    m_bossAttackSpeed = EASY_BOSS_ATTACK_SPEED;
                else if (player.CurrentLevel == 20)
                    m_bossAttackSpeed = MEDIUM_BOSS_ATTACK_SPEED;
                else if (player.CurrentLevel == 30)
                    m_bossAttackSpeed = HARD_BOSS_ATTACK_SPEED;

                // Homing by fixed steps, with a 1 px creep within 15 px so the attack settles on
                // the target instead of overshooting. Example: at hard speed 4, an attack 100 px
                // right of the player steps to 96, and one 10 px away steps to 9.
                if (position.X > player.Position.X
                    && position.X <= player.Position.X + 15)
                {
                    position.X -= 1;
                }
                else if (position.X > player.Position.X)
                {
                    position.X -= m_bossAttackSpeed;
                }
                else if (position.X < player.Position.X
                    && position.X >= player.Position.X - 15)
                {
                    position.X += 1;
                }
                else if (position.X < player.Position.X)
                {
                    position.X += m_bossAttackSpeed;
                }

                if (position.Y > player.Position.Y
                        && position.Y <= player.Position.Y + 15)
                {
                    position.Y -= 1;
                }
                else if (position.Y > player.Position.Y)
                {
                    position.Y -= m_bossAttackSpeed;
                }
                else if (position.Y < player.Position.Y
                        && position.Y >= player.Position.Y - 15)
                {
                    position.Y += 1;
                }
                else if (position.Y < player.Position.Y)
                {
                    position.Y += m_bossAttackSpeed;
                }

                posX = Position.X + localBounds.Width / 2 * (int)direction;
                tileX = (int)Math.Floor(posX / Tile.Width) - (int)direction;
                tileY = (int)Math.Floor(Position.Y / Tile.Height);
            }

            if (EnemyType == "EasyBoss" ||
                EnemyType == "MediumBoss" ||
                EnemyType == "HardBoss")
            {
                if (m_enemyType == "EasyBoss")
                    m_bossSpeed = EASY_BOSS_SPEED;
                else if (m_enemyType == "MediumBoss")
                    m_bossSpeed = MEDIUM_BOSS_SPEED;
                else if (m_enemyType == "HardBoss")
                    m_bossSpeed = HARD_BOSS_SPEED;

                // Raises the level's attack flag once the level's attack timer has run out and the
                // boss has lost at least one health point, as last copied in Draw.
                if (level.BossAttackTimer <= TimeSpan.Zero && m_currentbossHealth < 10)
                    level.IsBossAttacking = true;

                // Index 0 to 9 maps to the level's waypoints A to J.
                if (m_currentWayPoint == 0)
                {
                    m_wayPointDest.X = level.WayPoint_A.X;
                    m_wayPointDest.Y = level.WayPoint_A.Y;
                }
                else if (m_currentWayPoint == 1)
                {
                    m_wayPointDest.X = level.WayPoint_B.X;
                    m_wayPointDest.Y = level.WayPoint_B.Y;
                }
                else if (m_currentWayPoint == 2)
                {
                    m_wayPointDest.X = level.WayPoint_C.X;
                    m_wayPointDest.Y = level.WayPoint_C.Y;
                }
                else if (m_currentWayPoint == 3)
                {
                    m_wayPointDest.X = level.WayPoint_D.X;
                    m_wayPointDest.Y = level.WayPoint_D.Y;
                }
                else if (m_currentWayPoint == 4)
                {
                    m_wayPointDest.X = level.WayPoint_E.X;
                    m_wayPointDest.Y = level.WayPoint_E.Y;
                }
                else if (m_currentWayPoint == 5)
                {
                    m_wayPointDest.X = level.WayPoint_F.X;
                    m_wayPointDest.Y = level.WayPoint_F.Y;
                }
                else if (m_currentWayPoint == 6)
                {
                    m_wayPointDest.X = level.WayPoint_G.X;
                    m_wayPointDest.Y = level.WayPoint_G.Y;
                }
                else if (m_currentWayPoint == 7)
                {
                    m_wayPointDest.X = level.WayPoint_H.X;
                    m_wayPointDest.Y = level.WayPoint_H.Y;
                }
                else if (m_currentWayPoint == 8)
                {
                    m_wayPointDest.X = level.WayPoint_I.X;
                    m_wayPointDest.Y = level.WayPoint_I.Y;
                }
                else if (m_currentWayPoint == 9)
                {
                    m_wayPointDest.X = level.WayPoint_J.X;
                    m_wayPointDest.Y = level.WayPoint_J.Y;
                }

                // Arrival is a window of plus or minus 20 px on each axis, wider than the 15 px
                // creep zone, so the boss never has to land exactly on the point.
                if ((position.X <= m_wayPointDest.X + 20 && position.X >= m_wayPointDest.X - 20)
                    && (position.Y <= m_wayPointDest.Y + 20 && position.Y >= m_wayPointDest.Y - 20))
                {
                    if (m_currentbossHealth > 5)
                    {
                        if (m_currentWayPoint < 9)
                            m_currentWayPoint += 1;
                        else
                            m_currentWayPoint = 0;
                    }
                    else
                        m_currentWayPoint = m_bossRandomMovement.Next(0, 9);
                }
                else
                {
                    // While hurt, the boss moves 25 px per call horizontally away from the player
                    // until it is 1500 px away. It then resumes at a random waypoint.
                    if (isBossHurtReaction)
                    {
                        if (position.X > level.Player.Position.X)
                        {
                            position.X += 25;
                        }
                        else
                        {
                            position.X -= 25;
                        }
                    
                        if (Vector2.Distance(position, level.Player.Position) >= 1500)
                        {
                            isBossHurtReaction = false;
                            m_currentWayPoint = m_bossRandomMovement.Next(0, 9);
                        }
                    }
                    else
                    {
                        // Same stepping as the homing attack, at the boss speed of 5, 7 or 10 px
                        // per call for easy, medium and hard.
                        if (position.X > m_wayPointDest.X
                            && position.X <= m_wayPointDest.X + 15)
                        {
                            position.X -= 1;
                        }
                        else if (position.X > m_wayPointDest.X)
                        {
                            position.X -= m_bossSpeed;
                        }
                        else if (position.X < m_wayPointDest.X
                            && position.X >= m_wayPointDest.X - 15)
                        {
                            position.X += 1;
                        }
                        else if (position.X < m_wayPointDest.X)
                        {
                            position.X += m_bossSpeed;
                        }

                        if (position.Y > m_wayPointDest.Y
                            && position.Y <= m_wayPointDest.Y + 15)
                        {
                            position.Y -= 1;
                        }
                        else if (position.Y > m_wayPointDest.Y)
                        {
                            position.Y -= m_bossSpeed;
                        }
                        else if (position.Y < m_wayPointDest.Y
                            && position.Y >= m_wayPointDest.Y - 15)
                        {
                            position.Y += 1;
                        }
                        else if (position.Y < m_wayPointDest.Y)
                        {
                            position.Y += m_bossSpeed;
                        }
                    }
                }
            }

            // Every type ends with the tile probe. For bosses and attacks it uses the position
            // they have just moved to.
            posX = Position.X + localBounds.Width / 2 * (int)direction;
            tileX = (int)Math.Floor(posX / Tile.Width) - (int)direction;
            tileY = (int)Math.Floor(Position.Y / Tile.Height);
        }
    }
}
