/*
 * Models the player for the side-view levels and the top-view level map, driven by a Level that
 * supplies content, tiles and many game flags. Each Update reads input into movement and jump
 * fields, lets the tile underfoot rewrite that movement, runs MapPhysics or ApplyPhysics (gravity,
 * fan and jump, then tile and moving-platform collision), ticks the powerup timers and picks an
 * animation. The input fields are cleared at the end of Update, while isOnGround, previousBottom
 * and wasJumping carry into the next frame. Pickup methods called from outside change timers or
 * counters and play a sound, and Draw renders the sprite with a flip and a tint.
 */
using System;
using System.Linq;
using System.Diagnostics;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace SirBobsAdventure
{
    /// <summary>
    /// Reads most of its situation from the Level given to the constructor, such as ladder, fan,
    /// cloud, credits and boss-slowing flags, and changes that level only through Brain
    /// (LowerInsanity) and TeleportPlayer.
    /// </summary>
    class Player
    {        
        // animations        
        Animation idleAnimation;
        Animation burpAnimation;
        Animation fartAnimation;
        Animation runAnimation;
        Animation jumpAnimation;
        Animation setTrapAnimation;
        Animation celebrateAnimation;
        Animation dieAnimation;
        Animation topviewAnimation;
        Animation topviewidleAnimation;
        Animation topviewYAnimation;
        Animation topviewidleYAnimation;
        Animation topviewentergateAnimation;
        Animation clockidleAnimation;
        Animation hourglassidleAnimation;
        Animation magnetidleAnimation;
        Animation shieldLidleAnimation;
        Animation shieldRidleAnimation;
        Animation clockrunAnimation;
        Animation coffeerunAnimation;
        Animation hourglassrunAnimation;
        Animation magnetrunAnimation;
        Animation shieldLrunAnimation;
        Animation shieldRrunAnimation;
        Animation clockjumpAnimation;
        Animation coffeejumpAnimation;
        Animation hourglassjumpAnimation;
        Animation magnetjumpAnimation;
        Animation shieldLjumpAnimation;
        Animation shieldRjumpAnimation;
        Animation hurtAnimation;
        Animation climbAnimation;
        Animation climbidleAnimation;
        Animation surfingAnimation;
        
        // sprite        
        AnimationPlayer sprite;
        /// <summary>
        /// Kept between frames: Draw sets it to FlipHorizontally when moving right (or, in side
        /// view, last facing right) unless the shield is up, to FlipVertically when moving down on
        /// the map, and to None when moving left or up; with no velocity and none of those cases it
        /// keeps its previous value.
        /// </summary>
        SpriteEffects flip = SpriteEffects.None;

        // sounds
        SoundEffect killedSound;
        SoundEffect jumpSound;
        SoundEffect fallSound;
        SoundEffect atomSound;
        SoundEffect clockSound;
        SoundEffect coffeeSound;
        SoundEffect hourglassSound;
        SoundEffect magnetSound;
        SoundEffect springSound;
        SoundEffect heartSound;
        SoundEffect giantheartSound;
        SoundEffect shieldSound;
        SoundEffect ammoSound;
        SoundEffect keySound;
        SoundEffect extralifeSound;
        SoundEffect hurtSound;
        SoundEffect brainSound;

        // random idle timer
        float m_idleTimer = 0f;
        System.Random m_idleRandom = new System.Random(354668);
        bool m_IsReactionAllowed = true;
        int m_idleReaction = 0;

        // invunerable timer
        TimeSpan m_playerInvunTimer = TimeSpan.Zero;

        // last direction
        int m_lastDirection = 0;
        /// <summary>
        /// Facing as -1 (left) or 1 (right), 0 until the first horizontal input; GetInput only ever
        /// sets ±1. Draw, the shield animations, ice sliding and TeleportPlayer's 50-pixel offset
        /// all read it.
        /// </summary>
        public int LastDirection
        {
            get { return m_lastDirection; }
            set { m_lastDirection = value; }
        }
        /// <summary>
        /// Map-only memory of the last moving axis, compared against horizontal (0) and vertical
        /// (1) so a standing map walker keeps the idle sprite for that axis; it starts equal to
        /// horizontal.
        /// </summary>
        int lastDirection = 0;

        // horizontal and vertical used in topview
        int horizontal = 0;
        int vertical = 1;

        // ammo
        int m_brainrechargeammo = 0;
        /// <summary>
        /// Ammo counters have no upper or lower bound here: the AmmoBox methods add to them, the
        /// public properties let other code read and spend them, and ResetAmmo clears all ten.
        /// </summary>
        int m_phaseshiftammo = 0;
        int m_fanammo = 0;
        int m_flashlightammo = 0;
        int m_hoverboardammo = 0;
        int m_cloudammo = 0;
        int m_umbrellaammo = 0;
        int m_stopammo = 0;
        int m_ladderammo = 0;
        int m_bombammo = 0;

        // lives
        int m_extralives = 0;

        // powered up colors
        static readonly Color[] poweredUpColors = new[]
        {
            Color.Red,
            Color.Blue,
            Color.Orange,
            Color.Yellow
        };

        // invunerable flasher
        bool JustHurt = false;

        // run speeds
        float m_runSpeed = 1f;
        /// <summary>
        /// Seconds that running has been held in the direction of travel; ApplyPhysics turns it
        /// into m_runSpeed, which reaches its 15000 cap after one second, and resets both when
        /// direction and velocity stop matching.
        /// </summary>
        float m_runSpeedTimer = 0f;

        // additional control offsets
        int m_collisionAdjustW = 0;
        /// <summary>
        /// Added to localBounds' width and height in BoundingRectangle; Update sets them to -20 and
        /// -50 on the level map and back to 0 in side view, so the map walker has a smaller
        /// collision box.
        /// </summary>
        int m_collisionAdjustH = 0;
        /// <summary>
        /// Set by HandleCollisions whenever a non-passable tile is checked and cleared only by
        /// NewCollisionHandling on a frame where the level reports no platform hit; while set,
        /// moving-platform contact is resolved only when level.OnPlatformLeft or OnPlatformRight is
        /// true.
        /// </summary>
        bool m_isCollisionOverrideOn = false;

        #region opposite direction run
        /// <summary>
        /// Stored slide input for ice tiles, built up and decayed by ApplyEnvironmentEffects and
        /// copied into movement while on ice; bounded to ±2 on ice and trimmed to ±1 on normal
        /// tiles.
        /// </summary>
        float iceMovement = 0f;
        #endregion

        /// <summary>
        /// Base maximum health; the constructor adds level.PlayerImprovedHealth to it when
        /// MaxHealth is still below 1.
        /// </summary>
        readonly int STARTING_LIFE = 3;

        // controlling player index
        PlayerIndex controllingPlayerIndex = InputState.globalPlayerIndex;

        /// <summary>
        /// Level number set from outside; it picks the per-level amounts in the AmmoBox methods
        /// (levels outside 1 to 30 get nothing from those tables) and gates vibration in GetInput.
        /// </summary>
        public int CurrentLevel { get; set; }

        /// <summary>
        /// Switches the class into top-view map mode: free two-axis movement through MapPhysics,
        /// the smaller collision box, map animations and vertical flipping, no crush check in
        /// HandleCollisions and no vibration.
        /// </summary>
        public bool MapActive { get; set; }

        public Level Level
        {
            get { return level; }
        }        
        Level level;

        public bool IsAlive
        {
            get { return isAlive; }
        }        
        bool isAlive;

        #region powerups
        /// <summary>
        /// Each powerup is a countdown in seconds that counts as active while above zero; Update
        /// lowers every running timer by the frame time, clamped at zero, and every pickup method
        /// calls ResetPowerups before setting its own, so through those methods only one timer runs
        /// at a time.
        /// </summary>
        public bool IsAtomUp
        {
            get { return atomTime > 0; }
        }
        /// <summary>
        /// Besides being the atom duration, Draw divides the remaining atom time by this to shift
        /// the phase of the tint cycle.
        /// </summary>
        const float AtomMaxPowerUpTime = 7f;
        float atomTime = 0;

        public bool IsClockUp
        {
            get { return clockTime > 0; }
        }
        const float ClockMaxPowerUpTime = 15f;
        float clockTime = 0;

        public bool IsCoffeeUp
        {
            get { return coffeeTime > 0; }
        }
        const float CoffeeMaxPowerUpTime = 15f;
        float coffeeTime = 0;

        public bool IsHourglassUp
        {
            get { return hourglassTime > 0; }
        }
        const float HourglassMaxPowerUpTime = 15f;
        float hourglassTime = 0;

        public bool IsMagnetUp
        {
            get { return magnetTime > 0; }
        }
        const float MagnetMaxPowerUpTime = 8f;
        float magnetTime = 0;

        public bool IsSpringUp
        {
            get { return springTime > 0; }
        }
        const float SpringMaxPowerUpTime = 15f;
        float springTime = 0;

        public bool IsShieldUp
        {
            get { return shieldTime > 0; }
        }
        const float ShieldMaxPowerUpTime = 8f;
        float shieldTime = 0;
        #endregion

        #region isOnGround delay
        /// <summary>
        /// isOnGround delay timer
        /// </summary>
        TimeSpan isOnGroundDelay;
        #endregion
        
        /// <summary>
        /// Keys gathered this life; Key adds one, Reset and the constructor clear it, and the
        /// public property lets other code read or spend them.
        /// </summary>
        int m_collectedkeys = 0;

        /// <summary>
        /// Velocity units are pixels per second. Each physics step adds movement × acceleration ×
        /// elapsed to velocity and then multiplies by a drag factor, so speed settles where both
        /// balance: at 60 updates per second a full stick adds about 233 px/s, and with
        /// GroundDragFactor v = 0.53 × (v + 233) settles near 263 px/s.
        /// </summary>
        const float MoveAcceleration = 14000.0f;
        const float MaxMoveSpeed = 2000.0f;
        const float GroundDragFactor = 0.53f;
        const float RunGroundDragFactor = 0.63f;
        const float CoffeeGroundDragFactor = 0.8f;
        const float HourglassGroundDragFactor = 0.3f;
        const float BossAttackGroundDragFactor = 0.4f;
        const float AirDragFactor = 0.58f;
        const float RunAirDragFactor = 0.68f;
        const float CoffeeAirDragFactor = 0.8f;
        const float HourglassAirDragFactor = 0.3f;
        /// <summary>
        /// Jump times are how long, in seconds, a held jump keeps overriding vertical velocity in
        /// DoJump before the apex; JumpControlPower is the exponent of that override curve.
        /// </summary>
        const float MaxJumpTime = 0.35f;
        const float BossAttackJumpTime = 0.1f;
        const float HourglassJumpTime = 1.5f;
        const float SpringJumpTime = 1.35f;
        /// <summary>
        /// Negative because screen y grows downward; the hourglass launch is weaker but is
        /// stretched over the longer HourglassJumpTime.
        /// </summary>
        const float JumpLaunchVelocity = -4000.0f;
        const float HourglassLaunchVelocity = -1000f;
        const float GravityAcceleration = 3500.0f;
        /// <summary>
        /// Clamps vertical speed both ways in normal and magnet physics; the hourglass uses the
        /// much smaller HourglassFallSpeed instead.
        /// </summary>
        const float MaxFallSpeed = 600.0f;
        const float HourglassFallSpeed = 100f;
        const float JumpControlPower = 0.14f;
        const float MoveStickScale = 1.0f;
        /// <summary>
        /// The current position of the player in the world.
        /// </summary>
        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }
        Vector2 position;

        /// <summary>
        /// The player's position on the previous frame.
        /// </summary>
        float previousBottom;

        /// <summary>
        /// The player's current velocity.
        /// </summary>
        public Vector2 Velocity
        {
            get { return velocity; }
            set { velocity = value; }
        }
        /// <summary>
        /// Written by both physics paths, DoJump, the collision handlers and InjurePlayer; Update
        /// and Draw read it to pick animations and flips, with 0.02 px/s treated as standing.
        /// </summary>
        Vector2 velocity;

        /// <summary>
        /// The player's health
        /// </summary>
        public int Health
        {
            get { return m_health; }
            set { m_health = value; }
        }
        /// <summary>
        /// Not bounded by the setter; InjurePlayer clamps it at 0 and Heart stops at MaxHealth.
        /// </summary>
        int m_health;

        /// <summary>
        /// The player's maximum health
        /// </summary>
        public int MaxHealth
        {
            get { return m_maxhealth; }
            set { m_maxhealth = value; }
        }
        int m_maxhealth;

        /// <summary>
        /// The player's invunerable property
        /// </summary>
        public bool Invunerable
        {
            get { return m_invunerable; }
            set { m_invunerable = value; }
        }
        /// <summary>
        /// Turned on with a one-second timer by InjurePlayer and turned off by CheckHealth once
        /// that timer has run out.
        /// </summary>
        bool m_invunerable;

        /// <summary>
        /// Fan launch timer
        /// </summary>
        TimeSpan m_fanlaunchTimer = TimeSpan.Zero;

        /// <summary>
        /// Fan position x
        /// </summary>
        float m_fanPositionX = 0;

        // Jumping state
        public bool IsOnGround
        {
            get { return isOnGround; }
        }
        /// <summary>
        /// Rebuilt each physics step by HandleCollisions, which first sets it false, then possibly
        /// set again by NewCollisionHandling or a cloud; forced true at the start of Update while
        /// isOnGroundDelay runs. DoJump and the drag choice read it before HandleCollisions runs,
        /// so they see the previous frame's value.
        /// </summary>
        bool isOnGround;
        /// <summary>
        /// Gamepad bindings; GetInput also accepts Space for jump and either Shift key for run.
        /// </summary>
        const Buttons JumpButton = Buttons.A;
        const Buttons RunButton = Buttons.X;
        const Buttons SetTrapButton = Buttons.RightTrigger;        
        /// <summary>
        /// Horizontal intent, roughly -1..1 from the stick or keys, which knockback and
        /// ApplyEnvironmentEffects may replace or push past that range; physics multiplies it by
        /// the acceleration and Update zeroes it after each frame.
        /// </summary>
        float movement;
        /// <summary>
        /// Vertical intent used only by MapPhysics (map walking and ladders); positive means down
        /// on screen. It is not cleared at the end of Update, but GetInput overwrites it every time
        /// it runs.
        /// </summary>
        float verticalmovement;
        /// <summary>
        /// isJumping is the held state of the jump input for this frame and wasJumping last
        /// frame's, so DoJump can tell a fresh press from a held button.
        /// </summary>
        bool isJumping;
        bool wasJumping;
        private bool m_isRunning = false;
        /// <summary>
        /// Seconds into the current jump's ascent; 0 means no ascent is running, which DoJump,
        /// HandleCollisions (ceiling hit) and NewCollisionHandling (platform from below) use to end
        /// or block a jump.
        /// </summary>
        float jumpTime;

        /// <summary>
        /// Collision box in sprite-frame pixels, computed once in LoadContent from the idle frame
        /// size.
        /// </summary>
        Rectangle localBounds;
        /// <summary>
        /// Gets a rectangle which bounds this player in world space.
        /// </summary>
        public Rectangle BoundingRectangle
        {
            get
            {
                // Frame-space box moved into world space by subtracting the sprite origin from
                // Position and adding localBounds' offset, rounded to whole pixels; the map-mode
                // adjustments change only width and height, so the box stays anchored at its left
                // and top.
                int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;

                return new Rectangle(left, top, localBounds.Width + m_collisionAdjustW, localBounds.Height + m_collisionAdjustH);
            }
        }        
        /// <summary>
        /// Constructors
        /// </summary>
        public Player(Level level, Vector2 position)
        {
            // Order matters: level must be set first because LoadContent loads through
            // Level.Content, and the animations must be loaded before Reset asks the sprite to
            // play one.
            this.level = level;
            LoadContent();
            Reset(position);
            // Reset has just copied MaxHealth into Health while MaxHealth was still 0, so both are
            // fixed here; for example PlayerImprovedHealth 2 gives 3 + 2 = 5 for both.
            if(m_maxhealth < 1) m_maxhealth = STARTING_LIFE + level.PlayerImprovedHealth;
            m_health = m_maxhealth;
            m_invunerable = false;
            m_collectedkeys = 0;
        }

        /// <summary>
        /// Load this file content
        /// </summary>
        public void LoadContent()
        {
            // animations
            idleAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/BobIdle3D"), 0.1f, true);
            runAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/NewBobRun3D"), 0.1f, true);
            // The jump, celebrate and set-trap animations reuse the run sheet with looping off;
            // the powerup jump variants likewise reuse their run sheets.
            jumpAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/NewBobRun3D"), 0.1f, false);
            celebrateAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/NewBobRun3D"), 0.1f, false);
            dieAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/BobDie2"), 0.05f, false);
            setTrapAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/NewBobRun3D"), 0.1f, false);
            hurtAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/BobHurt"), 0.1f, true);
            climbAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/BobClimb"), 0.1f, true);
            climbidleAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/BobClimbIdle"), 0.1f, true);
            surfingAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/BobSurfing"), 0.1f, true);
            topviewAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/TopViewBob2"), 0.1f, true);
            topviewidleAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/TopViewBobIdle2"), 0.1f, true);
            topviewYAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/TopViewBobY2"), 0.1f, true);
            topviewidleYAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/TopViewBobIdleY2"), 0.1f, true);
            topviewentergateAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/TopViewBobEnterGate"), 0.1f, false);
            clockidleAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/ClockBobIdle3D"), 0.1f, true);
            hourglassidleAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/BobIdle3D"), 0.1f, true);
            magnetidleAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/MagnetBobIdle3D"), 0.1f, true);
            shieldLidleAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/ShieldLBobIdle3D"), 0.1f, true);
            shieldRidleAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/ShieldRBobIdle3D"), 0.1f, true);
            clockrunAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/ClockBobRun3D"), 0.1f, true);
            coffeerunAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/CoffeeBobRun3D"), 0.1f, true);
            hourglassrunAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/NewBobRun3D"), 0.1f, true);
            magnetrunAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/MagnetBobRun3D"), 0.1f, true);
            shieldLrunAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/ShieldLBobRun3D"), 0.1f, true);
            shieldRrunAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/ShieldRBobRun3D"), 0.1f, true);
            clockjumpAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/ClockBobRun3D"), 0.1f, false);
            coffeejumpAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/CoffeeBobRun3D"), 0.1f, false);
            hourglassjumpAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/NewBobRun3D"), 0.1f, false);
            magnetjumpAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/MagnetBobRun3D"), 0.1f, false);
            shieldLjumpAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/ShieldLBobRun3D"), 0.1f, false);
            shieldRjumpAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Player/ShieldRBobRun3D"), 0.1f, false);            

            // Collision box: 40% of the idle frame width, centred horizontally, with a height of
            // 80% of the frame width, aligned to the frame's bottom. For a 100 × 120 frame that
            // gives width 40, left 30, height 80 and top 40.
            int width = (int)(idleAnimation.FrameWidth * 0.4);
            int left = (idleAnimation.FrameWidth - width) / 2;
            int height = (int)(idleAnimation.FrameWidth * 0.8);
            int top = idleAnimation.FrameHeight - height;
            localBounds = new Rectangle(left, top, width, height);

            // sounds
            killedSound = Level.Content.Load<SoundEffect>("Sounds/PlayerDeath1");
            jumpSound = Level.Content.Load<SoundEffect>("Sounds/Jump");
            fallSound = Level.Content.Load<SoundEffect>("Sounds/Fall2");
            atomSound = Level.Content.Load<SoundEffect>("Sounds/Invincibility");
            clockSound = Level.Content.Load<SoundEffect>("Sounds/clocktick06");
            coffeeSound = Level.Content.Load<SoundEffect>("Sounds/pour_glass01");
            hourglassSound = Level.Content.Load<SoundEffect>("Sounds/slowmotion");
            magnetSound = Level.Content.Load<SoundEffect>("Sounds/magnet");
            springSound = Level.Content.Load<SoundEffect>("Sounds/spring");
            heartSound = Level.Content.Load<SoundEffect>("Sounds/heart");
            giantheartSound = Level.Content.Load<SoundEffect>("Sounds/giantheart");
            shieldSound = Level.Content.Load<SoundEffect>("Sounds/scifi_general32");
            ammoSound = Level.Content.Load<SoundEffect>("Sounds/gadget_interface_03");
            keySound = Level.Content.Load<SoundEffect>("Sounds/key_pickup_01");
            extralifeSound = Level.Content.Load<SoundEffect>("Sounds/modern_alert_24");
            hurtSound = Level.Content.Load<SoundEffect>("Sounds/Ow");
            brainSound = Level.Content.Load<SoundEffect>("Sounds/goop08");
        }

        /// <summary>
        /// Reset this object
        /// </summary>
        public void Reset(Vector2 position)
        {
            // Returns the player to a fresh life at position: velocity, health, keys, ammo and
            // powerup timers are reset, while MaxHealth, ExtraLives, CurrentLevel and MapActive
            // keep their values.
            Position = position;
            Velocity = Vector2.Zero;
            Health = MaxHealth;
            isAlive = true;
            m_collectedkeys = 0;
            if(MapActive)
                sprite.PlayAnimation(topviewidleAnimation);
            else
                sprite.PlayAnimation(idleAnimation);
            ResetAmmo();
            ResetPowerups();
        }

        /// <summary>
        /// Reset powerups
        /// </summary>
        public void ResetPowerups()
        {
            // Zeroing every timer makes each IsXUp property false at once; each timed pickup calls
            // this before starting its own timer.
            atomTime = 0f;
            clockTime = 0f;
            coffeeTime = 0f;
            hourglassTime = 0f;
            magnetTime = 0f;
            springTime = 0f;
            shieldTime = 0f;
        }

        /// <summary>
        /// Reset ammo
        /// </summary>
        public void ResetAmmo()
        {
            m_brainrechargeammo = 0;
            m_phaseshiftammo = 0;
            m_fanammo = 0;
            m_flashlightammo = 0;
            m_hoverboardammo = 0;
            m_cloudammo = 0;
            m_umbrellaammo = 0;
            m_stopammo = 0;
            m_ladderammo = 0;
            m_bombammo = 0;
        }

        /// <summary>
        /// Update this object
        /// </summary>
        public void Update(GameTime gameTime)
        {   
            // isOnGround delay
            if(isOnGroundDelay > TimeSpan.Zero)
            {
                // NewCollisionHandling opens this 0.05 s window when the player lands on a moving
                // platform; while it runs, isOnGround is forced true before input and physics, so
                // DoJump and the drag choice, which run before HandleCollisions, treat the player
                // as grounded.
                isOnGroundDelay -= gameTime.ElapsedGameTime;
                isOnGround = true;
            }
            else isOnGroundDelay = TimeSpan.Zero;

            // checkhealth
            CheckHealth(gameTime);

            // if we're playing credits, ignore input
            if (!level.PlayingCredits)
                GetInput();

            // apply physics to player
            if (MapActive)
            {
                // The map-mode box adjustments are rewritten every Update, so they always follow
                // the current MapActive value.
                m_collisionAdjustW = -20;
                m_collisionAdjustH = -50;

                MapPhysics(gameTime);
            }
            else
            {
                m_collisionAdjustW = 0;
                m_collisionAdjustH = 0;

                // Runs before either physics path because ice and directional tiles rewrite
                // movement, and spike tiles may injure the player, before that movement is
                // applied.
                ApplyEnvironmentEffects(gameTime);

                // On a ladder the player moves freely on both axes with no gravity or jumping,
                // using the map walker's physics.
                if (level.PlayerAtLadder)
                {
                    MapPhysics(gameTime);
                }
                else
                {
                    ApplyPhysics(gameTime);
                }
            }

            // update powerup timers
            if (IsAtomUp)
                atomTime = Math.Max(0.0f, atomTime - (float)gameTime.ElapsedGameTime.TotalSeconds);

            // Like the atom timer above, each remaining timer counts down by the frame time and is
            // clamped at 0, so the matching IsXUp turns false exactly when it runs out.
            if (IsClockUp)
                clockTime = Math.Max(0.0f, clockTime - (float)gameTime.ElapsedGameTime.TotalSeconds);

            if (IsCoffeeUp)
                coffeeTime = Math.Max(0.0f, coffeeTime - (float)gameTime.ElapsedGameTime.TotalSeconds);

            if (IsHourglassUp)
                hourglassTime = Math.Max(0.0f, hourglassTime - (float)gameTime.ElapsedGameTime.TotalSeconds);

            if (IsMagnetUp)
                magnetTime = Math.Max(0.0f, magnetTime - (float)gameTime.ElapsedGameTime.TotalSeconds);

            if (IsSpringUp)
                springTime = Math.Max(0.0f, springTime - (float)gameTime.ElapsedGameTime.TotalSeconds);

            if (IsShieldUp)
                shieldTime = Math.Max(0.0f, shieldTime - (float)gameTime.ElapsedGameTime.TotalSeconds);
            
            // level map walking handling
            if (MapActive)
            {
                // Velocities within 0.02 of zero count as standing. Horizontal motion wins over
                // vertical, and the last moving axis decides which idle sprite stays on screen.
                if (Math.Abs(Velocity.X) - 0.02f > 0)
                {
                    sprite.PlayAnimation(topviewAnimation);
                    lastDirection = horizontal;
                }
                else if (Math.Abs(Velocity.Y) - 0.02f > 0)
                {
                    sprite.PlayAnimation(topviewYAnimation);
                    lastDirection = vertical;
                }
                else if (lastDirection == horizontal)
                {
                    sprite.PlayAnimation(topviewidleAnimation);
                }
                else if (lastDirection == vertical)
                {
                    sprite.PlayAnimation(topviewidleYAnimation);
                }
            }
            // here we are not on the level map. we check other animations here
            else
            {
                // when on the ground or another surface, use jump and runs animation
                if (IsAlive && (IsOnGround || IsMagnetUp || level.PlayerAtLadder))
                {
                    // Only grounded, magnet or ladder states pick run or idle here; in the air,
                    // whatever animation DoJump, OnKilled or a hurt set is left as it is. Powerups
                    // take priority in order: clock, coffee, hourglass, magnet, shield, then
                    // ladder or plain run.
                    if (Math.Abs(Velocity.X) - 0.02f > 0 || Math.Abs(Velocity.Y) - 0.02f > 0)
                    {
                        if (IsClockUp)
                            sprite.PlayAnimation(clockrunAnimation);
                        else if (IsCoffeeUp)
                            sprite.PlayAnimation(coffeerunAnimation);
                        else if (IsHourglassUp)
                            sprite.PlayAnimation(hourglassrunAnimation);
                        else if (IsMagnetUp)
                            sprite.PlayAnimation(magnetrunAnimation);
                        else if (IsShieldUp)
                        {
                            // The shield has separate left and right sheets instead of flipping
                            // (Draw skips the horizontal flip while it is up), so the direction of
                            // travel picks the sheet; zero or leftward velocity gives the left
                            // one.
                            if(Velocity.X > 0)
                                sprite.PlayAnimation(shieldRrunAnimation);
                            else
                                sprite.PlayAnimation(shieldLrunAnimation);
                        }
                        else
                        {
                            if (level.PlayerAtLadder)
                                sprite.PlayAnimation(climbAnimation);
                            else
                                sprite.PlayAnimation(runAnimation);
                        }
                        m_idleTimer = 0f;
                    }
                    else
                    {
                        if (IsClockUp)
                            sprite.PlayAnimation(clockidleAnimation);
                        else if (IsHourglassUp)
                            sprite.PlayAnimation(hourglassidleAnimation);
                        else if (IsMagnetUp)
                            sprite.PlayAnimation(magnetidleAnimation);
                        else if (IsShieldUp)
                        {
                            // Standing still with a shield keeps the last facing through
                            // m_lastDirection, so the right sheet stays after running right. The
                            // idle chain has no coffee case, so coffee falls through to the ladder
                            // or plain idle sprite.
                            if (Velocity.X > 0 || m_lastDirection > 0)
                                sprite.PlayAnimation(shieldRidleAnimation);
                            else
                                sprite.PlayAnimation(shieldLidleAnimation);
                        }
                        else if (level.PlayerAtLadder)
                            sprite.PlayAnimation(climbidleAnimation);
                        else
                        {
                            sprite.PlayAnimation(idleAnimation);
                        }
                    }
                }
            }
            
            // clear input
            movement = 0.0f;
            // Movement and the jump request are used once and cleared, so a frame where GetInput
            // does not run (credits) has no horizontal or jump input; wasJumping is kept for
            // DoJump's fresh-press test.
            isJumping = false;
        }

        /// <summary>
        /// Get player input
        /// </summary>
        private void GetInput()
        {
            // get all of our input states
            GamePadState gamePadState = GamePad.GetState(controllingPlayerIndex);
            // The keyboard and the gamepad of controllingPlayerIndex are read every frame; keys
            // override the stick for the axis they set.
            KeyboardState keyboardState = Keyboard.GetState();

            // Get analog horizontal movement.
            movement = gamePadState.ThumbSticks.Left.X * MoveStickScale;
            // Stick values are in -1..1 with MoveStickScale 1; vertical is negated below because
            // stick-up is positive while screen y grows downward.
            verticalmovement = gamePadState.ThumbSticks.Left.Y * MoveStickScale;

            // Facing comes from the raw stick before the dead zone, so even a slight tilt turns
            // the player.
            if (movement > 0.0f)
            {
                m_lastDirection = 1;
            }
            else if (movement < 0.0f)
            {
                m_lastDirection = -1;
            }

            // Ignore small movements to prevent running in place.
            verticalmovement *= -1;
            // Dead zone for the horizontal stick only: |x| below 0.3 becomes 0, while small
            // vertical values still move the map walker.
            if (Math.Abs(movement) < 0.3f)
                movement = 0f;

            // Move the player with the keyboard
            if (keyboardState.IsKeyDown(Keys.Left) ||
                keyboardState.IsKeyDown(Keys.A))
            {
                // Keys set full-strength input. The else-if chain takes only one key direction per
                // frame, left before right and horizontal before vertical, so the keyboard alone
                // cannot move diagonally on the map.
                movement = -1.0f;
                m_lastDirection = -1;
            }
            else if (keyboardState.IsKeyDown(Keys.Right) ||
                     keyboardState.IsKeyDown(Keys.D))
            {
                movement = 1.0f;
                m_lastDirection = 1;
            }
            else if (keyboardState.IsKeyDown(Keys.Up) ||
                     keyboardState.IsKeyDown(Keys.W))
            {
                verticalmovement = -1.0f;
            }
            else if (keyboardState.IsKeyDown(Keys.Down) ||
                     keyboardState.IsKeyDown(Keys.S))
            {
                verticalmovement = 1.0f;
            }

            // One-frame knockback after InjurePlayer: the held direction is reversed and
            // multiplied by 20. Holding right (1) gives -20, which at 60 updates per second adds
            // about -4667 px/s before drag; after air drag 0.58 that is about -2707, clamped to
            // -2000. With no horizontal input there is no knockback.
            if(JustHurt)
            {
                movement *= -20.0f;
                JustHurt = false;
            }
            // Check if the player wants to jump.
            isJumping =
                gamePadState.IsButtonDown(JumpButton) ||
                keyboardState.IsKeyDown(Keys.Space);

            // Check if the player wants to run.
            m_isRunning =
                gamePadState.IsButtonDown(RunButton) ||
                keyboardState.IsKeyDown(Keys.LeftShift) ||
                keyboardState.IsKeyDown(Keys.RightShift);

            // Rumble runs only in side view while alive, with time left and CurrentLevel below 90;
            // the first matching case wins, from insanity at full strength through the sanity
            // timer, invulnerability, fans, magnet, bomb blasts and the boss-death window between
            // 2 and 4 seconds. Every other case sets the motors to 0, so rumble stops as soon as
            // its cause ends.
            if (IsAlive && !MapActive && CurrentLevel < 90 && level.TimeRemaining > TimeSpan.Zero)
            {
                if (level.InsanityOn)
                {
                    GamePad.SetVibration(controllingPlayerIndex, 1f, 1f);
                }
                else if (level.SanityTimer >= TimeSpan.FromSeconds(59.5) && !level.BlackoutOn && level.LevelIndicatorTimer <= TimeSpan.Zero && CurrentLevel != 10 && CurrentLevel != 20 && CurrentLevel != 30)
                {
                    // Light rumble once level.SanityTimer reaches 59.5 seconds, except during a
                    // blackout, while the level indicator timer runs, and on levels 10, 20 and 30.
                    GamePad.SetVibration(controllingPlayerIndex, 0.3f, 0.3f);
                }
                else if(m_invunerable)
                {
                    GamePad.SetVibration(controllingPlayerIndex, 0.8f, 0.8f);
                }
                else if (level.PlayerAtFan || (m_fanlaunchTimer > TimeSpan.Zero && (position.X > m_fanPositionX-50 && position.X < m_fanPositionX +50)))
                {
                    // The fan case matches the lift test in DoFanJump: standing on a fan, or
                    // within 50 pixels horizontally of the last fan while its launch timer runs.
                    GamePad.SetVibration(controllingPlayerIndex, 0.2f, 0.2f);
                }
                else if (IsMagnetUp)
                {
                    GamePad.SetVibration(controllingPlayerIndex, 0.1f, 0.1f);
                }
                else if (level.IsBombExploding)
                {
                    GamePad.SetVibration(controllingPlayerIndex, 0.5f, 0.5f);
                }
                else if (level.BossDeathTimer < TimeSpan.FromSeconds(4.0) && level.BossDeathTimer > TimeSpan.FromSeconds(2.0))
                {
                    GamePad.SetVibration(controllingPlayerIndex, 0.6f, 0.6f);
                }
                else
                {
                    GamePad.SetVibration(controllingPlayerIndex, 0, 0);
                }
            }
            else
            {
                GamePad.SetVibration(controllingPlayerIndex, 0, 0);
            }
        }

        /// <summary>
        /// Apply physics to player, along side HandleCollisions
        /// </summary>
        public void ApplyPhysics(GameTime gameTime)
        {
            // Side-view step in a fixed order: horizontal acceleration with run boost, gravity,
            // fan lift, the jump override, drag, clamping and integration, then tile and
            // moving-platform collision. DoJump runs after gravity so an ascent in progress
            // replaces the gravity result.
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            
            Vector2 previousPosition = Position;

            // add to run speed timer if player is running and moving in the same direction
            if (m_isRunning)
            {
                // Run boost ramps only while run is held and input and velocity share a sign:
                // m_runSpeed = 15000 × seconds held, capped at 15000, so after 0.5 s the
                // acceleration is 14000 + 7500 = 21500. When run is not held the timer and boost
                // keep their values and the plain acceleration is used.
                if ((movement > 0 && velocity.X > 0) || (movement < 0 && velocity.X < 0))
                {
                    m_runSpeedTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    m_runSpeed = 15000f * m_runSpeedTimer;

                    if (m_runSpeed > 15000f)
                        m_runSpeed = 15000f;
                }
                else
                {
                    // Reversing, stopping, or starting from rest (velocity 0 fails both sign
                    // tests) drops the boost back to 1.
                    m_runSpeed = 1f;
                    m_runSpeedTimer = 0;
                }
            }
            
            // if running, add run speed to velocity to accelerate
            if (m_isRunning)
                velocity.X += movement * (MoveAcceleration + m_runSpeed) * elapsed;
            else
                velocity.X += movement * MoveAcceleration * elapsed;
            
            // reverse gravity if magnet is up, remove gravity if hourglass is up
            if (IsMagnetUp)
            {
                // Magnet reverses gravity: velocity moves toward -MaxFallSpeed (upward) and any
                // downward value is mirrored upward, so the gravity step never leaves a downward
                // velocity. Hourglass keeps normal gravity but caps vertical speed at ±100 px/s.
                velocity.Y = MathHelper.Clamp(velocity.Y + (-GravityAcceleration * elapsed), -MaxFallSpeed, MaxFallSpeed);
                if (velocity.Y > 0) // to prevent player from sticking to the ceiling
                    velocity.Y = -velocity.Y;
            }
            else if (IsHourglassUp)
                velocity.Y = MathHelper.Clamp(velocity.Y + (GravityAcceleration * elapsed), -HourglassFallSpeed, HourglassFallSpeed);
            else
                velocity.Y = MathHelper.Clamp(velocity.Y + (GravityAcceleration * elapsed), -MaxFallSpeed, MaxFallSpeed);

            // process fan jump
            velocity.Y = DoFanJump(velocity.Y, gameTime);
            
            // Counted down after DoFanJump has used it; standing on a fan refills it to 5 s every
            // frame, so the lift lasts up to 5 s after leaving the fan while the player stays
            // within 50 pixels of it.
            if (m_fanlaunchTimer > TimeSpan.Zero)
                m_fanlaunchTimer -= gameTime.ElapsedGameTime;
            else
                m_fanlaunchTimer = TimeSpan.Zero;

            // process regular jump
            velocity.Y = DoJump(velocity.Y, gameTime);

            // apply velocity to player
            if (IsHourglassUp)
            {
                // Drag is chosen by priority: hourglass, coffee, boss slowing
                // (level.SlowingPlayer), then normal, each with a ground and an air factor. A
                // factor nearer 1 keeps more speed; boss slowing uses its own ground factor but
                // the normal air factor.
                if (IsOnGround)
                {
                    velocity.X *= HourglassGroundDragFactor;
                }
                else
                {
                    velocity.X *= HourglassAirDragFactor;
                }
            }
            else if(IsCoffeeUp)
            {
                if (IsOnGround)
                {
                    // Coffee's 0.8 drag lets speed build much higher: at 60 updates per second v =
                    // 0.8 × (v + 233) settles near 933 px/s, against about 263 with the normal
                    // ground factor.
                    velocity.X *= CoffeeGroundDragFactor;
                }
                else
                {
                    velocity.X *= CoffeeAirDragFactor;
                }
            }
            else if (level.SlowingPlayer)
            {
                if (IsOnGround)
                {
                    velocity.X *= BossAttackGroundDragFactor;
                }
                else
                {
                    velocity.X *= AirDragFactor;
                }
            }
            else
            {
                if (IsOnGround)
                {
                    velocity.X *= GroundDragFactor;
                }
                else
                {
                    velocity.X *= AirDragFactor;
                }
            }

            // The ±2000 clamp comes after drag, so a large one-frame push such as knockback is cut
            // here.
            velocity.X = MathHelper.Clamp(velocity.X, -MaxMoveSpeed, MaxMoveSpeed);
            Position += velocity * elapsed;
            // Position is rounded to whole pixels after each step. A step below half a pixel
            // rounds back to the old position, and the checks below then zero that velocity: 20
            // px/s at 60 updates per second moves 0.33 px and is stopped. The same checks stop the
            // player when collision leaves the position unchanged at a wall or ceiling.
            Position = new Vector2((float)Math.Round(Position.X), (float)Math.Round(Position.Y));

            // handle collisions
            HandleCollisions();

            // handle collisions for moving "collisionable" platforms
            NewCollisionHandling();
            
            // stop jumping when we're against a wall or have hit a ceiling
            if (Position.X == previousPosition.X)
                velocity.X = 0;
            if (Position.Y == previousPosition.Y)
                velocity.Y = 0;
        }

        /// <summary>
        /// Process regular jump method. Apply physics vertically.
        /// </summary>
        private float DoJump(float velocityY, GameTime gameTime)
        {
            // Finally, apply jumping to the player
            if (isJumping)
            {
                // A jump starts on a fresh press while grounded or with the magnet up, and
                // continues on every later frame of the ascent (jumpTime > 0) while the button
                // stays held. && binds tighter than ||, so the jumpTime test alone is enough to
                // continue.
                if (!wasJumping && (IsOnGround || IsMagnetUp) || jumpTime > 0.0f)
                {
                    // The jump sound plays only on the first frame of a jump, and not for the
                    // knockback hop started by InjurePlayer.
                    if (jumpTime == 0f && !JustHurt)
                        jumpSound.Play();

                    // jumpTime becomes positive here, so the range checks below apply the launch
                    // curve from this same frame.
                    jumpTime += (float)gameTime.ElapsedGameTime.TotalSeconds;

                    // play animation when jumping
                    if (IsClockUp)
                        sprite.PlayAnimation(clockjumpAnimation);
                    else if (IsCoffeeUp)
                    {
                        if (Math.Abs(Velocity.X) - 0.02f > 0)
                            sprite.PlayAnimation(coffeejumpAnimation);
                        else
                            sprite.PlayAnimation(jumpAnimation);
                    }
                    else if (IsHourglassUp)
                        sprite.PlayAnimation(hourglassjumpAnimation);
                    else if (IsMagnetUp)
                        sprite.PlayAnimation(magnetjumpAnimation);
                    else if (IsShieldUp)
                    {
                        if (Velocity.X > 0 || m_lastDirection > 0)
                            sprite.PlayAnimation(shieldRjumpAnimation);
                        else
                            sprite.PlayAnimation(shieldLjumpAnimation);
                    }
                    else if (JustHurt)
                        sprite.PlayAnimation(hurtAnimation);
                    else
                        sprite.PlayAnimation(jumpAnimation);
                }

                // If we are in the ascent of the jump
                if (IsSpringUp)
                {
                    // Spring uses the full launch speed over 1.35 s instead of 0.35 s, so the
                    // ascent lasts much longer. Once jumpTime passes the limit it drops to 0, and
                    // because wasJumping is then true the held button cannot restart the jump; the
                    // player has to release and press again.
                    if (0.0f < jumpTime && jumpTime <= SpringJumpTime)
                    {
                        // Fully override the vertical velocity with a power curve that gives players more control over the top of the jump
                        velocityY = JumpLaunchVelocity * (1.0f - (float)Math.Pow(jumpTime / SpringJumpTime, JumpControlPower));
                    }
                    else
                    {
                        //Reached the apex of the jump
                        jumpTime = 0.0f;
                    }
                }
                else if (IsHourglassUp)
                {
                    // Hourglass: a weaker -1000 px/s launch stretched over 1.5 s.
                    if (0.0f < jumpTime && jumpTime <= HourglassJumpTime)
                    {
                        // Fully override the vertical velocity with a power curve that gives players more control over the top of the jump
                        velocityY = HourglassLaunchVelocity * (1.0f - (float)Math.Pow(jumpTime / HourglassJumpTime, JumpControlPower));
                    }
                    else
                    {
                        //Reached the apex of the jump
                        jumpTime = 0.0f;
                    }
                }
                else if (level.SlowingPlayer)
                {
                    // Boss slowing cuts the ascent to 0.1 s with the normal launch speed.
                    if (0.0f < jumpTime && jumpTime <= BossAttackJumpTime)
                        velocityY = JumpLaunchVelocity * (1.0f - (float)Math.Pow(jumpTime / BossAttackJumpTime, JumpControlPower));
                    else
                        jumpTime = 0.0f;
                }
                else
                {
                    // Velocity = launch × (1 − (t/T)^0.14), strong at first and fading to 0 at T.
                    // With T = 0.35: at t ≈ 0.0167 s, 0.048^0.14 ≈ 0.65, giving about -1390 px/s;
                    // at t = 0.175 s, 0.5^0.14 ≈ 0.91, giving about -370. With the magnet the sign
                    // flips to +4000, pushing away from the reversed gravity.
                    if (0.0f < jumpTime && jumpTime <= MaxJumpTime)
                    {
                        //Fully override the vertical velocity with a power curve that gives players more control over the top of the jump
                        if (IsMagnetUp)
                            velocityY = 4000.0f * (1.0f - (float)Math.Pow(jumpTime / MaxJumpTime, JumpControlPower));
                        else
                            velocityY = JumpLaunchVelocity * (1.0f - (float)Math.Pow(jumpTime / MaxJumpTime, JumpControlPower));
                    }
                    else
                    {
                        // Reached the apex of the jump
                        jumpTime = 0.0f;
                    }
                }
            }
            else
            {
                // Releasing the button ends the ascent at once, which makes jump height depend on
                // how long it is held; from here gravity alone shapes vertical velocity.
                jumpTime = 0.0f;
            }

            // Stored for the next frame's fresh-press test; InjurePlayer also calls DoJump, which
            // updates it too.
            wasJumping = isJumping;

            return velocityY;
        }

        /// <summary>
        /// Handle fan jump if on platform
        /// </summary>
        private float DoFanJump(float velocityY, GameTime gameTime)
        {
            // Touching a fan starts or refills a 5 s lift and records its x position; the lift
            // then works anywhere within 50 pixels either side of that x, even off the fan.
            if (level.PlayerAtFan)
            {
                m_fanlaunchTimer = TimeSpan.FromSeconds(5);
                m_fanPositionX = position.X;
            }

            // Subtracts 100 px/s per frame, more than gravity's roughly 58 px/s per frame at 60
            // updates per second, so the player climbs. It runs after the fall-speed clamp, so a
            // steady climb settles at -700 px/s, 100 past -MaxFallSpeed.
            if (m_fanlaunchTimer > TimeSpan.Zero && (position.X > m_fanPositionX - 50 && position.X < m_fanPositionX + 50))
                velocityY -= 100;

            return velocityY;
        }
        
        /// <summary>
        /// Apply physics to the map walker player
        /// </summary>
        public void MapPhysics(GameTime gameTime)
        {
            // Top-down step for the level map and ladders: both axes accelerate from input and
            // share the ground drag and ±2000 clamp, with no gravity, jump, fan or moving-platform
            // handling. Rounding and the unchanged-position checks work as in ApplyPhysics.
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            
            Vector2 previousPosition = Position;

            velocity.X += movement * MoveAcceleration * elapsed;
            velocity.Y += verticalmovement * MoveAcceleration * elapsed;

            velocity.X *= GroundDragFactor;
            velocity.Y *= GroundDragFactor;
            velocity.X = MathHelper.Clamp(velocity.X, -MaxMoveSpeed, MaxMoveSpeed);
            velocity.Y = MathHelper.Clamp(velocity.Y, -MaxMoveSpeed, MaxMoveSpeed);

            Position += velocity * elapsed;
            Position = new Vector2((float)Math.Round(Position.X), (float)Math.Round(Position.Y));

            // handle collisions
            HandleCollisions();

            // stop jumping when we're against a wall or have hit a ceiling
            if (Position.X == previousPosition.X)
                velocity.X = 0;
            if (Position.Y == previousPosition.Y)
                velocity.Y = 0;
        }

        /// <summary>
        /// Process collisions.  Sometimes there may be more than two objects that a player has collided with, so, we loop
        /// through all possible blocks where the player may be and handle these.
        /// </summary>
        private void HandleCollisions()
        {
            // Get the player's bounding rectangle and find neighboring tiles
            Rectangle bounds = BoundingRectangle;
            // Tiles the box overlaps: left and top by floor, right and bottom by ceiling minus
            // one, because Rectangle.Right and Bottom lie one past the last pixel. With 40-pixel
            // tiles, a box from x 70 to 110 covers tiles 1 and 2, and one ending exactly at 120
            // still stops at tile 2.
            int leftTile = (int)Math.Floor((float)bounds.Left / Tile.Width);
            int rightTile = (int)Math.Ceiling(((float)bounds.Right / Tile.Width)) - 1;
            int topTile = (int)Math.Floor((float)bounds.Top / Tile.Height);
            int bottomTile = (int)Math.Ceiling(((float)bounds.Bottom / Tile.Height)) - 1;

            // initialize player not on ground
            isOnGround = false;

            // For each potentially colliding tile,
            for (int y = topTile; y <= bottomTile; ++y)
            {
                for (int x = leftTile; x <= rightTile; ++x)
                {
                    // If this tile is collidable,
                    TileCollision collision = Level.GetCollision(x, y);

                    // invisible tiles
                    if (level.InvisibleOn && level.EffectEvenTiles)
                    {
                        // Invisible-tile mode makes a checkerboard of tiles passable: even-tile
                        // mode picks tiles whose x and y share parity, odd-tile mode the others.
                        // It applies only above the bottom six rows and while level.AlphaValue is
                        // at most 100.
                        if(((x % 2 == 0) && (y % 2 == 0)) ||
                           ((x % 2 != 0) && (y % 2 != 0)))
                        {
                            if (y < level.Height - 6 && level.AlphaValue <= 100)
                                collision = TileCollision.Passable;
                        }
                    }
                    else if (level.InvisibleOn && level.EffectOddTiles)
                    {
                        if (((x % 2 == 0) && (y % 2 != 0)) ||
                            ((x % 2 != 0) && (y % 2 == 0)))
                        {
                            if (y < level.Height - 6 && level.AlphaValue <= 100)
                                collision = TileCollision.Passable;
                        }
                    }

                    // destructible eventblocks
                    if (collision == TileCollision.Destructible)
                    {
                        // The block placed on this tile decides. With none, the tile stays
                        // Destructible. Below, it is then pushed out only vertically, and only
                        // once landed on it.
                        for (int i = 0; i < level.m_eventBlocks.Count; i++)
                        {
                            // Blocks match by exact position against the tile's bottom-centre
                            // point; if several match, the last one in the list decides.
                            EventBlock eventBlock = level.m_eventBlocks[i];
                            if (eventBlock.Position != level.GetBounds(x, y).GetBottomCenter())
                                continue;
                            if (eventBlock.IsAlive)
                                collision = TileCollision.Impassable;
                            else
                                collision = TileCollision.Passable;
                        }
                    }

                    // phaseshift walls
                    if (collision == TileCollision.Phaseshift && level.PlayerHasPhaseshift)
                        collision = TileCollision.Platform;
                    else if (collision == TileCollision.Phaseshift && !level.PlayerHasPhaseshift)
                        collision = TileCollision.Impassable;

                    // Crush check: if the fixed 2 × 2 tile block at the box's top-left is all
                    // Impassable or Phaseshift and the player has no phaseshift, the player is
                    // killed. It reads raw tile collisions, so the invisible-tile and event-block
                    // overrides above do not apply, and it is evaluated again for every tile in
                    // the loop.
                    if (!MapActive)
                    {
                        TileCollision topLeftCollision = Level.GetCollision(leftTile, topTile);
                        TileCollision topRightCollision = Level.GetCollision(leftTile + 1, topTile);
                        TileCollision bottomLeftCollision = Level.GetCollision(leftTile, topTile + 1);
                        TileCollision bottomRightCollision = Level.GetCollision(leftTile + 1, topTile + 1);
                        if (((topLeftCollision == TileCollision.Phaseshift || topLeftCollision == TileCollision.Impassable) &&
                            (topRightCollision == TileCollision.Phaseshift || topRightCollision == TileCollision.Impassable) &&
                            (bottomLeftCollision == TileCollision.Phaseshift || bottomLeftCollision == TileCollision.Impassable) &&
                            (bottomRightCollision == TileCollision.Phaseshift || bottomRightCollision == TileCollision.Impassable)) &&
                            !level.PlayerHasPhaseshift)
                        {
                            // Health is set to 0 first so OnKilled picks the killed sound rather
                            // than the fall sound; the isAlive test keeps later loop passes from
                            // calling OnKilled again.
                            m_health = 0;
                            if (isAlive)
                                OnKilled(null);
                        }

                        // A dead player treats every tile as a one-way platform, so the body rests
                        // on whatever is below and is never pushed sideways.
                        if (!isAlive)
                            collision = TileCollision.Platform;
                    }

                    if (collision != TileCollision.Passable)
                    {
                        // Noted for NewCollisionHandling, which then resolves moving-platform
                        // contact only at a platform's left or right edge.
                        m_isCollisionOverrideOn = true;

                        // determine bounding rectangle of current tile
                        Rectangle tileBounds = Level.GetBounds(x, y);

                        // resolve collision depth
                        Vector2 depth = bounds.GetIntersectionDepth(tileBounds);

                        // if we have a collision,
                        if (depth != Vector2.Zero)
                        {
                            // calculate absolute x y depth
                            float absDepthX = Math.Abs(depth.X);
                            // Platforms always resolve vertically whatever the depth, and the
                            // vertical branch moves the player only for Impassable tiles or once
                            // isOnGround is set this frame, so platforms, phaseshift tiles with
                            // the power, and Destructible tiles can be passed from below and the
                            // side. Landing means last frame's bottom (previousBottom, saved at
                            // the end of this method) was at or above the tile's top.
                            float absDepthY = Math.Abs(depth.Y);

                            // Resolve the collision along the shallow axis
                            if (absDepthY < absDepthX || collision == TileCollision.Platform)
                            {
                                // check to see if player is on top of block
                                if (previousBottom <= tileBounds.Top)
                                    isOnGround = true;

                                // ignore platforms if not on top
                                if (collision == TileCollision.Impassable || IsOnGround)
                                {
                                    // if on top of block set position vertically to block
                                    Position = new Vector2(Position.X, Position.Y + depth.Y);

                                    // reset jump time if moving up
                                    if (velocity.Y < 0 && !IsMagnetUp)
                                        jumpTime = 0f;

                                    // update bounds after positioning to handle being on multiple blocks
                                    bounds = BoundingRectangle;
                                }
                            }
                            else if (collision == TileCollision.Impassable) // Ignore platforms if horizontal collision
                            {
                                // horizontal detection
                                Position = new Vector2(Position.X + depth.X, Position.Y);

                                // Refreshing bounds after each push lets the remaining tiles in
                                // the loop test against the corrected box, so a neighbouring tile
                                // does not push the player again for the same overlap.
                                bounds = BoundingRectangle;
                            }
                        }
                    }
                }
            }

            // Save the new bounding bottom.
            previousBottom = bounds.Bottom;
        }

        /// <summary>
        /// Handle collision with collisionable platforms, updated to platform physics.
        /// </summary>
        private void NewCollisionHandling()
        {
            // The level supplies the values compared here; the player is tested by whether its top
            // or bottom value lies strictly between level.TopCollision and level.BottomCollision.
            if (level.PersonHit)
            {
                if (!m_isCollisionOverrideOn || level.OnPlatformLeft || level.OnPlatformRight)
                {
                    // sides
                    if (level.TopCollision < level.PlayerTopCollision &&
                        level.BottomCollision > level.PlayerTopCollision)
                    {
                        // Top value inside the range: upward motion stops, the ascent ends (except
                        // with the magnet) and the player is shifted by PixelY minus its top
                        // value.
                        if (velocity.Y < 0)
                        {
                            velocity.Y = 0;
                            if (!IsMagnetUp)
                                jumpTime = 0.0f;
                        }
                        Position = new Vector2(Position.X, Position.Y + (level.PixelY - level.PlayerTopCollision));
                    }

                    // on top
                    if (level.TopCollision < level.PlayerBottomCollision &&
                        level.BottomCollision > level.PlayerBottomCollision &&
                        level.PixelY >= level.PlayerY + 73)
                    {
                        // Bottom value inside the range, with PixelY at least 73 more than
                        // PlayerY: the player counts as standing and the 0.05 s grounded window
                        // starts so next frame's jump can use it, falling stops, and the player is
                        // shifted by PixelY minus its bottom value. At a platform's left or right
                        // edge it is also moved one pixel toward that side.
                        isOnGround = true;
                        isOnGroundDelay = TimeSpan.FromSeconds(0.05);

                        if (velocity.Y > 0)
                            velocity.Y = 0;

                        // push to top
                        Position = new Vector2(Position.X, Position.Y + (level.PixelY - level.PlayerBottomCollision));

                        // move platform if up against the platform - make sure to adjust if more than 1 platform
                        if (level.OnPlatformLeft)
                            Position = new Vector2(Position.X - 1, Position.Y);
                        else if (level.OnPlatformRight)
                            Position = new Vector2(Position.X + 1, Position.Y);
                    }
                }
            }
            else
            {
                // Only a frame without a platform hit clears the tile-collision flag.
                m_isCollisionOverrideOn = false;
            }

            // A cloud holds the player up: falling stops, the player counts as grounded and rises
            // one pixel each frame. This runs after HandleCollisions, so the grounded flag
            // survives into the next frame's jump and drag checks.
            if (level.PlayerAtCloud)
            {
                if (velocity.Y > 0)
                    velocity.Y = 0;

                isOnGround = true;

                Position = new Vector2(Position.X, Position.Y - 1);
            }
        }

        /// <summary>
        /// Kill player
        /// </summary>
        public void OnKilled(Enemy killedBy)
        {
            // Marks the player dead and starts the die animation; health 0 plays the killed sound,
            // any other health the fall sound.
            isAlive = false;

            if (m_health == 0)
                killedSound.Play();
            else
                fallSound.Play();

            sprite.PlayAnimation(dieAnimation);
        }

        /// <summary>
        /// Set player to exit animation
        /// </summary>
        public void OnReachedExit()
        {
        }

        /// <summary>
        /// set player to go in level animation
        /// </summary>
        public void OnReachedGate()
        {
            // Starts the non-looping gate-entry sprite.
            sprite.PlayAnimation(topviewentergateAnimation);
        }

        /// <summary>
        /// Draw player
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // flip sprite if moving right
            if ((Velocity.X > 0 || (!MapActive && m_lastDirection > 0)) && !IsShieldUp)
                flip = SpriteEffects.FlipHorizontally;
            else if (Velocity.Y > 0 && MapActive)
                flip = SpriteEffects.FlipVertically;
            else if (Velocity.X < 0 || Velocity.Y < 0)
                flip = SpriteEffects.None;

            // update powerup color
            Color colorTint;

            if (IsAtomUp)
            {
                // The atom tint steps through the four colours 20 times a second, phase-shifted by
                // the remaining time. At 10 s total with 3.5 s left: (10 + 0.5) × 20 = 210, and
                // 210 mod 4 = 2 selects orange.
                float t = ((float)gameTime.TotalGameTime.TotalSeconds + atomTime / AtomMaxPowerUpTime) * 20.0f;
                int index = (int)t % poweredUpColors.Length;
                colorTint = poweredUpColors[index];
            }
            else if (IsSpringUp)
            {
                colorTint = Color.Yellow;
            }
            else
            {
                colorTint = Color.White;
            }

            // redraw player
            if (level.PlayerHasHoverboard)
            {
                // The hoverboard replaces the sprite with the surfing animation (the shield keeps
                // its own) and draws it 15 pixels higher; this is the only animation chosen inside
                // Draw.
                if (!IsShieldUp)
                    sprite.PlayAnimation(surfingAnimation);
                sprite.Draw(gameTime, spriteBatch, Position + new Vector2(0, -15), flip, colorTint);
            }
            else if (level.PlayerHasPhaseshift)
            {
                // Phaseshift draws semi-transparent (alpha 100/255, about 39%) and without the
                // powerup tint.
                sprite.Draw(gameTime, spriteBatch, Position, flip, Color.White * (100 / 255f));
            }
            else if (IsMagnetUp)
            {
                // The magnet sprite is drawn 15 pixels lower.
                sprite.Draw(gameTime, spriteBatch, new Vector2(Position.X, Position.Y + 15), flip, colorTint);
            }
            else
                sprite.Draw(gameTime, spriteBatch, Position, flip, colorTint);
        }

        /// <summary>
        /// Atom power up
        /// </summary>
        public void Atom()
        {
            // Every timed pickup follows this pattern: clear all timers, start its own at full
            // length and play its sound; picking up the same one again restarts it rather than
            // adding time.
            ResetPowerups();
            atomTime = AtomMaxPowerUpTime;
            atomSound.Play();
        }

        /// <summary>
        /// Clock power up
        /// </summary>
        public void Clock()
        {
            ResetPowerups();
            clockTime = ClockMaxPowerUpTime;
            clockSound.Play();
        }

        /// <summary>
        /// Coffee power up
        /// </summary>
        public void Coffee()
        {
            ResetPowerups();
            coffeeTime = CoffeeMaxPowerUpTime;
            coffeeSound.Play();
        }

        /// <summary>
        /// Hourglass power up
        /// </summary>
        public void Hourglass()
        {
            ResetPowerups();
            hourglassTime = HourglassMaxPowerUpTime;
            hourglassSound.Play();
        }

        /// <summary>
        /// Magnet power up
        /// </summary>
        public void Magnet()
        {
            ResetPowerups();
            magnetTime = MagnetMaxPowerUpTime;
            magnetSound.Play();
        }

        /// <summary>
        /// Spring power up
        /// </summary>
        public void Spring()
        {
            ResetPowerups();
            springTime = SpringMaxPowerUpTime;
            springSound.Play();
        }

        /// <summary>
        /// Regular heal
        /// </summary>
        public void Heart()
        {
            // Adds one health unless already at MaxHealth; the sound plays either way.
            if (Health != MaxHealth)
                Health += 1;

            heartSound.Play();
        }

        /// <summary>
        /// Max health increase
        /// </summary>
        public void GiantHeart()
        {
            // Raises the maximum by one and heals fully; for example 3 of 5 becomes 6 of 6.
            m_maxhealth++;
            Health = m_maxhealth;

            giantheartSound.Play();
        }

        /// <summary>
        /// Shield power up
        /// </summary>
        public void Shield()
        {
            ResetPowerups();
            shieldTime = ShieldMaxPowerUpTime;
            shieldSound.Play();
        }

        #region ammo

        public void BrainrechargeAmmoBox()
        {
            // Always one charge per box, whatever the level.
            m_brainrechargeammo++;

            ammoSound.Play();
        }
        /// <summary>
        /// The public setters let other code spend or restore ammo directly; no bound is enforced
        /// here.
        /// </summary>
        public int BrainrechargeAmmo
        {
            get { return m_brainrechargeammo; }
            set { m_brainrechargeammo = value; }
        }

        public void PhaseshiftAmmoBox()
        {
            // Per-level amounts: 3 on most levels, 1 on levels 19, 27 and 28, and 2 on level 29.
            // Levels outside 1 to 30 add nothing.
            if (CurrentLevel == 1)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 2)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 3)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 4)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 5)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 6)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 7)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 8)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 9)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 10)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 11)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 12)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 13)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 14)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 15)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 16)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 17)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 18)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 19)
                m_phaseshiftammo += 1;
            else if (CurrentLevel == 20)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 21)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 22)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 23)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 24)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 25)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 26)
                m_phaseshiftammo += 3;
            else if (CurrentLevel == 27)
                m_phaseshiftammo += 1;
            else if (CurrentLevel == 28)
                m_phaseshiftammo += 1;
            else if (CurrentLevel == 29)
                m_phaseshiftammo += 2;
            else if (CurrentLevel == 30)
                m_phaseshiftammo += 3;
            // The pickup sound plays even when the level is not in the table.
            ammoSound.Play();
        }
        public int PhaseshiftAmmo
        {
            get { return m_phaseshiftammo; }
            set { m_phaseshiftammo = value; }
        }

        public void FanAmmoBox()
        {
            // 3 on most levels; 2 on 15 and 23; 1 on 16 to 18, 27, 29 and 30.
            if (CurrentLevel == 1)
                m_fanammo += 3;
            else if (CurrentLevel == 2)
                m_fanammo += 3;
            else if (CurrentLevel == 3)
                m_fanammo += 3;
            else if (CurrentLevel == 4)
                m_fanammo += 3;
            else if (CurrentLevel == 5)
                m_fanammo += 3;
            else if (CurrentLevel == 6)
                m_fanammo += 3;
            else if (CurrentLevel == 7)
                m_fanammo += 3;
            else if (CurrentLevel == 8)
                m_fanammo += 3;
            else if (CurrentLevel == 9)
                m_fanammo += 3;
            else if (CurrentLevel == 10)
                m_fanammo += 3;
            else if (CurrentLevel == 11)
                m_fanammo += 3;
            else if (CurrentLevel == 12)
                m_fanammo += 3;
            else if (CurrentLevel == 13)
                m_fanammo += 3;
            else if (CurrentLevel == 14)
                m_fanammo += 3;
            else if (CurrentLevel == 15)
                m_fanammo += 2;
            else if (CurrentLevel == 16)
                m_fanammo += 1;
            else if (CurrentLevel == 17)
                m_fanammo += 1;
            else if (CurrentLevel == 18)
                m_fanammo += 1;
            else if (CurrentLevel == 19)
                m_fanammo += 3;
            else if (CurrentLevel == 20)
                m_fanammo += 3;
            else if (CurrentLevel == 21)
                m_fanammo += 3;
            else if (CurrentLevel == 22)
                m_fanammo += 3;
            else if (CurrentLevel == 23)
                m_fanammo += 2;
            else if (CurrentLevel == 24)
                m_fanammo += 3;
            else if (CurrentLevel == 25)
                m_fanammo += 3;
            else if (CurrentLevel == 26)
                m_fanammo += 3;
            else if (CurrentLevel == 27)
                m_fanammo += 1;
            else if (CurrentLevel == 28)
                m_fanammo += 3;
            else if (CurrentLevel == 29)
                m_fanammo += 1;
            else if (CurrentLevel == 30)
                m_fanammo += 1;
            ammoSound.Play();
        }
        public int FanAmmo
        {
            get { return m_fanammo; }
            set { m_fanammo = value; }
        }

        public void FlashlightAmmoBox()
        {
            // Ten per box on every level.
            m_flashlightammo += 10;

            ammoSound.Play();
        }
        public int FlashlightAmmo
        {
            get { return m_flashlightammo; }
            set { m_flashlightammo = value; }
        }

        public void HoverboardAmmoBox()
        {
            // 3 on most levels; 20 on level 1, 4 on 13, and 10 on 16 and 17.
            if (CurrentLevel == 1)
                m_hoverboardammo += 20;
            else if (CurrentLevel == 2)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 3)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 4)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 5)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 6)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 7)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 8)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 9)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 10)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 11)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 12)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 13)
                m_hoverboardammo += 4;
            else if (CurrentLevel == 14)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 15)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 16)
                m_hoverboardammo += 10;
            else if (CurrentLevel == 17)
                m_hoverboardammo += 10;
            else if (CurrentLevel == 18)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 19)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 20)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 21)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 22)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 23)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 24)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 25)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 26)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 27)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 28)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 29)
                m_hoverboardammo += 3;
            else if (CurrentLevel == 30)
                m_hoverboardammo += 3;
            ammoSound.Play();
        }
        public int HoverboardAmmo
        {
            get { return m_hoverboardammo; }
            set { m_hoverboardammo = value; }
        }

        public void CloudAmmoBox()
        {
            // 3 on most levels; 1 on 5, 13, 17, 19, 29 and 30; 2 on 23.
            if (CurrentLevel == 1)
                m_cloudammo += 3;
            else if (CurrentLevel == 2)
                m_cloudammo += 3;
            else if (CurrentLevel == 3)
                m_cloudammo += 3;
            else if (CurrentLevel == 4)
                m_cloudammo += 3;
            else if (CurrentLevel == 5)
                m_cloudammo += 1;
            else if (CurrentLevel == 6)
                m_cloudammo += 3;
            else if (CurrentLevel == 7)
                m_cloudammo += 3;
            else if (CurrentLevel == 8)
                m_cloudammo += 3;
            else if (CurrentLevel == 9)
                m_cloudammo += 3;
            else if (CurrentLevel == 10)
                m_cloudammo += 3;
            else if (CurrentLevel == 11)
                m_cloudammo += 3;
            else if (CurrentLevel == 12)
                m_cloudammo += 3;
            else if (CurrentLevel == 13)
                m_cloudammo += 1;
            else if (CurrentLevel == 14)
                m_cloudammo += 3;
            else if (CurrentLevel == 15)
                m_cloudammo += 3;
            else if (CurrentLevel == 16)
                m_cloudammo += 3;
            else if (CurrentLevel == 17)
                m_cloudammo += 1;
            else if (CurrentLevel == 18)
                m_cloudammo += 3;
            else if (CurrentLevel == 19)
                m_cloudammo += 1;
            else if (CurrentLevel == 20)
                m_cloudammo += 3;
            else if (CurrentLevel == 21)
                m_cloudammo += 3;
            else if (CurrentLevel == 22)
                m_cloudammo += 3;
            else if (CurrentLevel == 23)
                m_cloudammo += 2;
            else if (CurrentLevel == 24)
                m_cloudammo += 3;
            else if (CurrentLevel == 25)
                m_cloudammo += 3;
            else if (CurrentLevel == 26)
                m_cloudammo += 3;
            else if (CurrentLevel == 27)
                m_cloudammo += 3;
            else if (CurrentLevel == 28)
                m_cloudammo += 3;
            else if (CurrentLevel == 29)
                m_cloudammo += 1;
            else if (CurrentLevel == 30)
                m_cloudammo += 1;
            ammoSound.Play();
        }
        public int CloudAmmo
        {
            get { return m_cloudammo; }
            set { m_cloudammo = value; }
        }

        public void UmbrellaAmmoBox()
        {
            // 3 on most levels; 2 on 13, 10 on 17 and 5 on 27.
            if (CurrentLevel == 1)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 2)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 3)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 4)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 5)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 6)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 7)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 8)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 9)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 10)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 11)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 12)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 13)
                m_umbrellaammo += 2;
            else if (CurrentLevel == 14)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 15)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 16)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 17)
                m_umbrellaammo += 10;
            else if (CurrentLevel == 18)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 19)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 20)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 21)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 22)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 23)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 24)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 25)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 26)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 27)
                m_umbrellaammo += 5;
            else if (CurrentLevel == 28)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 29)
                m_umbrellaammo += 3;
            else if (CurrentLevel == 30)
                m_umbrellaammo += 3;
            ammoSound.Play();
        }
        public int UmbrellaAmmo
        {
            get { return m_umbrellaammo; }
            set { m_umbrellaammo = value; }
        }

        public void StopAmmoBox()
        {
            // 3 on most levels; 1 on 12 and 2 on 16.
            if (CurrentLevel == 1)
                m_stopammo += 3;
            else if (CurrentLevel == 2)
                m_stopammo += 3;
            else if (CurrentLevel == 3)
                m_stopammo += 3;
            else if (CurrentLevel == 4)
                m_stopammo += 3;
            else if (CurrentLevel == 5)
                m_stopammo += 3;
            else if (CurrentLevel == 6)
                m_stopammo += 3;
            else if (CurrentLevel == 7)
                m_stopammo += 3;
            else if (CurrentLevel == 8)
                m_stopammo += 3;
            else if (CurrentLevel == 9)
                m_stopammo += 3;
            else if (CurrentLevel == 10)
                m_stopammo += 3;
            else if (CurrentLevel == 11)
                m_stopammo += 3;
            else if (CurrentLevel == 12)
                m_stopammo += 1;
            else if (CurrentLevel == 13)
                m_stopammo += 3;
            else if (CurrentLevel == 14)
                m_stopammo += 3;
            else if (CurrentLevel == 15)
                m_stopammo += 3;
            else if (CurrentLevel == 16)
                m_stopammo += 2;
            else if (CurrentLevel == 17)
                m_stopammo += 3;
            else if (CurrentLevel == 18)
                m_stopammo += 3;
            else if (CurrentLevel == 19)
                m_stopammo += 3;
            else if (CurrentLevel == 20)
                m_stopammo += 3;
            else if (CurrentLevel == 21)
                m_stopammo += 3;
            else if (CurrentLevel == 22)
                m_stopammo += 3;
            else if (CurrentLevel == 23)
                m_stopammo += 3;
            else if (CurrentLevel == 24)
                m_stopammo += 3;
            else if (CurrentLevel == 25)
                m_stopammo += 3;
            else if (CurrentLevel == 26)
                m_stopammo += 3;
            else if (CurrentLevel == 27)
                m_stopammo += 3;
            else if (CurrentLevel == 28)
                m_stopammo += 3;
            else if (CurrentLevel == 29)
                m_stopammo += 3;
            else if (CurrentLevel == 30)
                m_stopammo += 3;
            ammoSound.Play();
        }
        public int StopAmmo
        {
            get { return m_stopammo; }
            set { m_stopammo = value; }
        }

        public void LadderAmmoBox()
        {
            // 3 on most levels; 1 on 12, 16, 17, 29 and 30.
            if (CurrentLevel == 1)
                m_ladderammo += 3;
            else if (CurrentLevel == 2)
                m_ladderammo += 3;
            else if (CurrentLevel == 3)
                m_ladderammo += 3;
            else if (CurrentLevel == 4)
                m_ladderammo += 3;
            else if (CurrentLevel == 5)
                m_ladderammo += 3;
            else if (CurrentLevel == 6)
                m_ladderammo += 3;
            else if (CurrentLevel == 7)
                m_ladderammo += 3;
            else if (CurrentLevel == 8)
                m_ladderammo += 3;
            else if (CurrentLevel == 9)
                m_ladderammo += 3;
            else if (CurrentLevel == 10)
                m_ladderammo += 3;
            else if (CurrentLevel == 11)
                m_ladderammo += 3;
            else if (CurrentLevel == 12)
                m_ladderammo += 1;
            else if (CurrentLevel == 13)
                m_ladderammo += 3;
            else if (CurrentLevel == 14)
                m_ladderammo += 3;
            else if (CurrentLevel == 15)
                m_ladderammo += 3;
            else if (CurrentLevel == 16)
                m_ladderammo += 1;
            else if (CurrentLevel == 17)
                m_ladderammo += 1;
            else if (CurrentLevel == 18)
                m_ladderammo += 3;
            else if (CurrentLevel == 19)
                m_ladderammo += 3;
            else if (CurrentLevel == 20)
                m_ladderammo += 3;
            else if (CurrentLevel == 21)
                m_ladderammo += 3;
            else if (CurrentLevel == 22)
                m_ladderammo += 3;
            else if (CurrentLevel == 23)
                m_ladderammo += 3;
            else if (CurrentLevel == 24)
                m_ladderammo += 3;
            else if (CurrentLevel == 25)
                m_ladderammo += 3;
            else if (CurrentLevel == 26)
                m_ladderammo += 3;
            else if (CurrentLevel == 27)
                m_ladderammo += 3;
            else if (CurrentLevel == 28)
                m_ladderammo += 3;
            else if (CurrentLevel == 29)
                m_ladderammo += 1;
            else if (CurrentLevel == 30)
                m_ladderammo += 1;
            ammoSound.Play();
        }
        public int LadderAmmo
        {
            get { return m_ladderammo; }
            set { m_ladderammo = value; }
        }

        public void BombAmmoBox()
        {
            // 99 on every level from 1 to 30.
            if (CurrentLevel == 1)
                m_bombammo += 99;
            else if (CurrentLevel == 2)
                m_bombammo += 99;
            else if (CurrentLevel == 3)
                m_bombammo += 99;
            else if (CurrentLevel == 4)
                m_bombammo += 99;
            else if (CurrentLevel == 5)
                m_bombammo += 99;
            else if (CurrentLevel == 6)
                m_bombammo += 99;
            else if (CurrentLevel == 7)
                m_bombammo += 99;
            else if (CurrentLevel == 8)
                m_bombammo += 99;
            else if (CurrentLevel == 9)
                m_bombammo += 99;
            else if (CurrentLevel == 10)
                m_bombammo += 99;
            else if (CurrentLevel == 11)
                m_bombammo += 99;
            else if (CurrentLevel == 12)
                m_bombammo += 99;
            else if (CurrentLevel == 13)
                m_bombammo += 99;
            else if (CurrentLevel == 14)
                m_bombammo += 99;
            else if (CurrentLevel == 15)
                m_bombammo += 99;
            else if (CurrentLevel == 16)
                m_bombammo += 99;
            else if (CurrentLevel == 17)
                m_bombammo += 99;
            else if (CurrentLevel == 18)
                m_bombammo += 99;
            else if (CurrentLevel == 19)
                m_bombammo += 99;
            else if (CurrentLevel == 20)
                m_bombammo += 99;
            else if (CurrentLevel == 21)
                m_bombammo += 99;
            else if (CurrentLevel == 22)
                m_bombammo += 99;
            else if (CurrentLevel == 23)
                m_bombammo += 99;
            else if (CurrentLevel == 24)
                m_bombammo += 99;
            else if (CurrentLevel == 25)
                m_bombammo += 99;
            else if (CurrentLevel == 26)
                m_bombammo += 99;
            else if (CurrentLevel == 27)
                m_bombammo += 99;
            else if (CurrentLevel == 28)
                m_bombammo += 99;
            else if (CurrentLevel == 29)
                m_bombammo += 99;
            else if (CurrentLevel == 30)
                m_bombammo += 99;
            ammoSound.Play();
        }
        public int BombAmmo
        {
            get { return m_bombammo; }
            set { m_bombammo = value; }
        }
        #endregion

        public void Key()
        {
            m_collectedkeys++;
            keySound.Play();
        }
        public int CollectedKeys
        {
            get { return m_collectedkeys; }
            set { m_collectedkeys = value; }
        }

        public void ExtraLife()
        {
            // Extra lives only count up here; Reset leaves them alone, and spending them goes
            // through the public property.
            m_extralives++;

            extralifeSound.Play();
        }

        public int ExtraLives
        {
            get { return m_extralives; }
            set { m_extralives = value; }
        }

        public void Brain()
        {
            // The brain pickup changes level state rather than the player: it asks the level to
            // lower insanity.
            level.LowerInsanity();

            brainSound.Play();
        }

        public void InjurePlayer(int amountToInjure, bool makeInvunerable, bool ignoreInvunerablity, Enemy killedBy, GameTime gameTime)
        {   
            // Damage lands unless the player is invulnerable and ignoreInvunerablity is false.
            if (!m_invunerable || ignoreInvunerablity)
            {
                // Outcomes by resulting health: above 0, a hurt reaction; exactly 0, nothing here,
                // but CheckHealth kills the player at the start of the next Update; below 0,
                // clamped to 0 and killed at once. With 1 health, a 1-point hit dies next frame
                // and a 2-point hit dies now.
                m_health -= amountToInjure;

                if (m_health > 0)
                {
                    hurtSound.Play();

                    // JustHurt drives the knockback in the next GetInput and, for this call, makes
                    // DoJump skip the jump sound and show the hurt sprite; calling DoJump here
                    // starts a hop only if a fresh jump is possible (grounded or magnet) or an
                    // ascent is already running.
                    JustHurt = true;
                    isJumping = true;
                    velocity.Y = DoJump(velocity.Y, gameTime);
                }

                if (m_health < 0)
                {
                    m_health = 0;
                    OnKilled(killedBy);
                }

                if (makeInvunerable)
                {
                    // One second of invulnerability, counted down and cleared by CheckHealth;
                    // spike tiles use this, so they hurt at most once a second.
                    m_invunerable = true;
                    m_playerInvunTimer = TimeSpan.FromSeconds(1);
                }
            }
        }

        /// <summary>
        /// Apply overriden environment tile effects to player
        /// </summary>
        private void ApplyEnvironmentEffects(GameTime gameTime)
        {
            try
            {
                // Samples the tile under the player's middle: x is Position.X plus half the box
                // width (integer division), y is Position.Y, both floored to tile indices.
                // Positions outside the tile array count as Normal.
                float playerMiddlePoint = Position.X + (localBounds.Width / 2);
                int playerMiddleTileX = (int)Math.Floor(playerMiddlePoint / Tile.Width);
                int playerMiddleTileY = (int)Math.Floor(Position.Y / Tile.Height);

                Tile playerMiddleTile;
                TileEffect tileEffect;

                if (playerMiddleTileX >= level.Tiles.GetLowerBound(0) && playerMiddleTileX <= level.Tiles.GetUpperBound(0) &&
                    playerMiddleTileY >= level.Tiles.GetLowerBound(1) && playerMiddleTileY <= level.Tiles.GetUpperBound(1))
                {
                    playerMiddleTile = level.Tiles[playerMiddleTileX, playerMiddleTileY];
                    tileEffect = playerMiddleTile.Effect;
                }
                else
                {
                    tileEffect = TileEffect.Normal;
                }

                switch (tileEffect)
                {
                    case TileEffect.Normal:
                        // On normal tiles the stored slide is only trimmed to ±1 and cleared once
                        // grounded and not moving up; movement is left as input set it, so the
                        // slide has effect only when the player is back on ice.
                        iceMovement = MathHelper.Clamp(iceMovement, -1, 1);
                        if (velocity.Y <= 0 && IsOnGround) iceMovement = 0;
                        break;
                    case TileEffect.Ice:
                        // only slow if not changing direction, otherwise accelerate
                        if (movement != 0)
                        {
                            // With input, the slide grows by 0.05 per frame toward the facing
                            // direction (m_lastDirection, not the input's sign), up to ±2; from
                            // rest it reaches 1 after 20 frames and 2 after 40. Without input it
                            // decays by 0.01 per frame, so stopping from 2 takes about 200 frames.
                            iceMovement += (m_lastDirection * .05f);
                            iceMovement = MathHelper.Clamp(iceMovement, -2, 2);
                        }
                        else
                        {
                            if (iceMovement > 0) iceMovement -= .01f;
                            else if (iceMovement < 0) iceMovement += .01f;
                        }
                        // Input is replaced by the slide value, so a slide of 2 doubles the
                        // acceleration of a full stick.
                        movement = iceMovement;
                        break;
                    case TileEffect.Spikes:
                        // Spikes hurt one point with invulnerability, except with the atom or
                        // hoverboard; standing on them repeats the hit each time the one-second
                        // invulnerability ends.
                        if (!IsAtomUp && !level.PlayerHasHoverboard)
                        {
                            InjurePlayer(1, true, false, null, gameTime);
                            sprite.PlayAnimation(hurtAnimation);
                        }
                        break;
                    case TileEffect.DirectionalLeft:
                        // Leftward conveyor: running is off for this frame, pushing right is cut
                        // to 0.3 and anything else gets an extra -1, so no input moves left at
                        // full strength and holding left gives -2.
                        m_isRunning = false;

                        if (movement > 0)
                            movement = .3f;
                        else
                            movement -= 1;
                        break;
                    case TileEffect.DirectionalRight:
                        // Mirror of the left conveyor: pushing left is cut to -0.3, otherwise +1
                        // is added.
                        m_isRunning = false;

                        if (movement < 0)
                            movement = -.3f;
                        else
                            movement += 1;

                        break;
                    default:
                        // Unknown effects go to the NotSupportedException handler below, which
                        // logs and ignores them; other exceptions are logged and rethrown.
                        throw new NotSupportedException("Environment effects not supported for this tile type.");
                }
                
            }
            catch (NotSupportedException nse)
            {
                Debug.Write(nse.Message + "\n");
                // not supported environment type, ignore effects and move on.
            }
            catch (Exception ex)
            {
                Debug.Write(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Check to see if health is 0
        /// </summary>
        private void CheckHealth(GameTime gameTime)
        {
            // Runs first in every Update. Health below 1 kills the player; the invulnerability
            // timer then counts down and, once it reaches zero, clears Invunerable. Setting
            // Invunerable through the property without starting the timer therefore lasts only
            // until the next Update.
            if (m_health < 1)
            {
                OnKilled(null);
            }

            if (m_playerInvunTimer > TimeSpan.Zero)
                m_playerInvunTimer -= gameTime.ElapsedGameTime;
            else
            {
                m_invunerable = false;
                m_playerInvunTimer = TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Teleport the player to a new location
        /// </summary>
        public void TeleportPlayer(float destinationX, float destinationY, int areaEffects)
        {
            // Lands 50 pixels past the destination in the facing direction (no offset if the
            // player has never faced a side); velocity is kept.
            position.X = destinationX + (m_lastDirection*50);
            position.Y = destinationY;
            // All three area effects are switched off first, then areaEffects 1, 2 or 3 turns on
            // distortion, blackout or invisible tiles; any other value leaves all three off.
            level.DistortionOn = false;
            level.BlackoutOn = false;
            level.InvisibleOn = false;

            if (areaEffects == 1)
                level.DistortionOn = true;
            if (areaEffects == 2)
                level.BlackoutOn = true;
            if (areaEffects == 3)
                level.InvisibleOn = true;
        }
    }
}
