/*
 * Holds the state of one game screen, a tile grid with layers, a player, a trap, enemies and event
 * blocks, along with the world-map bookkeeping for level gates, portals, waypoints and store gates
 * and the player's progress through them. Fields that have no property, such as the textures,
 * pixel arrays, gate points and sounds, are private and so only Level's own code reads or writes
 * them. Most other state is exposed through properties. The get/set ones let outside code change
 * collision, effect and score values directly, while the get-only ones leave changes to the level
 * itself.
 */
namespace SirBobsAdventure
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Audio;

    using SirBobsAdventure.Main.Traps;

    /// <summary>
    /// A uniform grid of tiles with collections of enemies and gems
    /// </summary>
    internal partial class Level : GameScreen
    {
        /// <summary>
        /// Two-dimensional tile grid; the Tiles property hands out and replaces this same array
        /// reference, so callers who change an element change the level's grid.
        /// </summary>
        private Tile[,] m_tiles;
        /// <summary>
        /// Drawing layers for the level, kept apart from the tile grid; no property exposes them,
        /// so only Level code uses the array.
        /// </summary>
        private Layer[] m_layers;
        /// <summary>
        /// Fixed index 2 into a layer array; any code that uses it to index m_layers needs that
        /// array to hold at least three entries or indexing throws IndexOutOfRangeException.
        /// </summary>
        private const int ENTITY_LAYER = 2;

        /// <summary>
        /// The level's player, readable through the get-only Player property, so outside code can
        /// use the object but cannot swap it for another.
        /// </summary>
        private Player m_player;
        /// <summary>
        /// Single trap instance for the level, exposed read-only through the Trap property in the
        /// same way as the player.
        /// </summary>
        private Trap m_trap;

        /// <summary>
        /// Two separate start positions kept as Vector2 values; as structs they are copied on every
        /// read, so changing a copy never moves the stored start.
        /// </summary>
        private Vector2 m_start;
        private Vector2 m_mapStart;

        /// <summary>
        /// Integer record of a prior level with no accessor, so it is set and read only inside
        /// Level.
        /// </summary>
        private int m_previousLevel;

        // Gameplay specific ----------------------------------
        private const int FALLING_PLATFORM_SPEED = 1;
        /// <summary>
        /// All four moving-platform speeds share the value 1, the same as the falling-platform
        /// speed above; as integer constants they can only express whole-unit steps.
        /// </summary>
        private const int RISING_PLATFORM_SPEED = 1;
        private const int LEFT_PLATFORM_SPEED = 1;
        private const int RIGHT_PLATFORM_SPEED = 1;
        /// <summary>
        /// Falling spikes move at 8, eight times the platform speed of 1.
        /// </summary>
        private const int FALLING_SPIKE_SPEED = 8;
        private const int SNOW_FALL_SPEED = 2;
        /// <summary>
        /// Rain falls at 10 against snow at 2, so rain moves five times as far per step; the three
        /// fog colours share one rise speed of 3.
        /// </summary>
        private const int RAIN_FALL_SPEED = 10;
        private const int WHITE_FOG_RISE_SPEED = 3;
        private const int BLACK_FOG_RISE_SPEED = 3;
        private const int RED_FOG_RISE_SPEED = 3;

        // O = 0%	| 1 = 100%  | 0.0001f  = 0.01% , 0.005f = 0.5% , 0.01f = 1%, 0.02f = 2%
        private const float FALLING_PLATFORM_SPAWN_PROB = 0.002f;
        /// <summary>
        /// Chances are fractions of 1, as the note above shows: 0.002f is 0.2%, so each of the four
        /// platform kinds shares the same 1-in-500 chance.
        /// </summary>
        private const float RISING_PLATFORM_SPAWN_PROB = 0.002f;
        private const float LEFT_PLATFORM_SPAWN_PROB = 0.002f;
        private const float RIGHT_PLATFORM_SPAWN_PROB = 0.002f;
        /// <summary>
        /// 0.01f is 1%, five times the 0.2% platform chance.
        /// </summary>
        private const float FALLING_SPIKE_SPAWN_PROB = 0.01f;
        /// <summary>
        /// A value of 1f is 100%, so snow is the one effect whose chance means certain; rain at
        /// 0.05f is 5% and each fog at 0.2f is 20%.
        /// </summary>
        private const float SNOW_SPAWN_PROB = 1f;
        private const float RAIN_SPAWN_PROB = 0.05f;
        private const float WHITE_FOG_SPAWN_PROB = 0.2f;
        private const float BLACK_FOG_SPAWN_PROB = 0.2f;
        private const float RED_FOG_SPAWN_PROB = 0.2f;

        /// <summary>
        /// Enemy chance of 0.005f works out to 0.5%, or 1 in 200.
        /// </summary>
        private const float ENEMY_SPAWN_PROB = 0.005f;

        /// <summary>
        /// Scoring and drift constants; POINTS_PER_SECOND is an int, so any score it feeds moves in
        /// whole points.
        /// </summary>
        private const int POINTS_PER_SECOND = 1;
        /// <summary>
        /// Float drift amount; m_drift below is a float too, so fractional drift values can be
        /// kept.
        /// </summary>
        private const float DRIFT_AMOUNT = 1f;
        // -----------------------------------------------------

        private Matrix m_cameraTransform;

        // Graphics
        private Texture2D m_playernormalTexture;
        /// <summary>
        /// Separate normal and flipped player textures sit beside the enemy, boss, platform, spike
        /// and three fog textures; none of these has a property, so all loading and drawing with
        /// them is Level's own work.
        /// </summary>
        private Texture2D m_playerflippedTexture;
        private Texture2D m_enemyTexture;
        private Texture2D m_easybossTexture;
        private Texture2D m_risingplatformTexture;
        private Texture2D m_fallingplatformTexture;
        private Texture2D m_leftplatformTexture;
        private Texture2D m_rightplatformTexture;
        private Texture2D m_fallingspikeTexture;
        private Texture2D m_whitefogTexture;
        private Texture2D m_blackfogTexture;
        private Texture2D m_redfogTexture;

        // pixel data
        private Color[] m_playerTextureData;
        /// <summary>
        /// Color arrays paired by name with the textures above; the player has a general array
        /// besides the normal and flipped ones, while the fog textures have no array at all.
        /// </summary>
        private Color[] m_playernormalTextureData;
        private Color[] m_playerflippedTextureData;
        private Color[] m_enemyTextureData;
        private Color[] m_easybossTextureData;
        private Color[] m_risingplatformTextureData;
        private Color[] m_fallingplatformTextureData;
        private Color[] m_leftplatformTextureData;
        private Color[] m_rightplatformTextureData;
        private Color[] m_fallingspikeTextureData;

        // Collision tangent
        private int m_topCollision;
        /// <summary>
        /// Collision values for the surroundings and for the player, each a plain int exposed with
        /// both get and set, so outside code can overwrite them at any time.
        /// </summary>
        private int m_bottomCollision;
        private int m_leftCollision;
        private int m_rightCollision;
        private int m_playerTopCollision;
        private int m_playerBottomCollision;
        private int m_playerLeftCollision;
        private int m_playerRightCollision;
        /// <summary>
        /// Player position as tile indices, paired with PlayerX and PlayerY; the pixel values below
        /// are kept in separate fields, so nothing here keeps the two pairs in step automatically.
        /// </summary>
        private int m_playerX;
        private int m_playerY;
        /// <summary>
        /// Player position in pixels, exposed through PixelX and PixelY.
        /// </summary>
        private int m_pixelX;
        private int m_pixelY;
        /// <summary>
        /// Movement vectors for enemies and platforms; because Vector2 is a struct, code cannot
        /// assign EnemyMovement.X through the property and must assign a whole new vector.
        /// </summary>
        private Vector2 m_enemyMovement;
        private Vector2 m_platformMovement;

        /// <summary>
        /// Floats for drift and for screen shake, with no accessors, so only Level code changes
        /// them.
        /// </summary>
        private float m_drift;
        /// <summary>
        /// Speed of the screen shake as a float.
        /// </summary>
        private float m_screenShakeSpeed;
        /// <summary>
        /// Shake timer as a float rather than a TimeSpan, unlike the timers further down.
        /// </summary>
        private float m_shakeTimer;

        // -------------------------------------------------- Map Levels and Store

        //----------------------------------------- Level Gates ------------- START
        private Point m_levelgate01;
        /// <summary>
        /// Thirty separate gate points numbered 01 to 30; they are single fields rather than an
        /// array, so changing the gate count means editing each group in turn: these points, the
        /// m_enterlevel rectangles, the LevelGateNNCompleted flags and their properties.
        /// </summary>
        private Point m_levelgate02;
        private Point m_levelgate03;
        private Point m_levelgate04;
        private Point m_levelgate05;
        private Point m_levelgate06;
        private Point m_levelgate07;
        private Point m_levelgate08;
        private Point m_levelgate09;
        private Point m_levelgate10;
        private Point m_levelgate11;
        private Point m_levelgate12;
        private Point m_levelgate13;
        private Point m_levelgate14;
        private Point m_levelgate15;
        private Point m_levelgate16;
        private Point m_levelgate17;
        private Point m_levelgate18;
        private Point m_levelgate19;
        private Point m_levelgate20;
        private Point m_levelgate21;
        private Point m_levelgate22;
        private Point m_levelgate23;
        private Point m_levelgate24;
        private Point m_levelgate25;
        private Point m_levelgate26;
        private Point m_levelgate27;
        private Point m_levelgate28;
        private Point m_levelgate29;
        private Point m_levelgate30;

        /// <summary>
        /// Thirty rectangles numbered like the gate points above; Rectangle is a struct, so each
        /// field holds its own bounds and reading one gives a copy.
        /// </summary>
        private Rectangle m_enterlevel01;
        private Rectangle m_enterlevel02;
        private Rectangle m_enterlevel03;
        private Rectangle m_enterlevel04;
        private Rectangle m_enterlevel05;
        private Rectangle m_enterlevel06;
        private Rectangle m_enterlevel07;
        private Rectangle m_enterlevel08;
        private Rectangle m_enterlevel09;
        private Rectangle m_enterlevel10;
        private Rectangle m_enterlevel11;
        private Rectangle m_enterlevel12;
        private Rectangle m_enterlevel13;
        private Rectangle m_enterlevel14;
        private Rectangle m_enterlevel15;
        private Rectangle m_enterlevel16;
        private Rectangle m_enterlevel17;
        private Rectangle m_enterlevel18;
        private Rectangle m_enterlevel19;
        private Rectangle m_enterlevel20;
        private Rectangle m_enterlevel21;
        private Rectangle m_enterlevel22;
        private Rectangle m_enterlevel23;
        private Rectangle m_enterlevel24;
        private Rectangle m_enterlevel25;
        private Rectangle m_enterlevel26;
        private Rectangle m_enterlevel27;
        private Rectangle m_enterlevel28;
        private Rectangle m_enterlevel29;
        private Rectangle m_enterlevel30;
        //------------------------------------------------------------ END

        //--------------------------------------------- Portals ------------- START
        private Point m_portal_A;
        /// <summary>
        /// Twenty-six portal points, A to Z, with no properties, so only Level code uses them.
        /// </summary>
        private Point m_portal_B;
        private Point m_portal_C;
        private Point m_portal_D;
        private Point m_portal_E;
        private Point m_portal_F;
        private Point m_portal_G;
        private Point m_portal_H;
        private Point m_portal_I;
        private Point m_portal_J;
        private Point m_portal_K;
        private Point m_portal_L;
        private Point m_portal_M;
        private Point m_portal_N;
        private Point m_portal_O;
        private Point m_portal_P;
        private Point m_portal_Q;
        private Point m_portal_R;
        private Point m_portal_S;
        private Point m_portal_T;
        private Point m_portal_U;
        private Point m_portal_V;
        private Point m_portal_W;
        private Point m_portal_X;
        private Point m_portal_Y;
        private Point m_portal_Z;

        /// <summary>
        /// Ten waypoints, A to J, which unlike the portals each have a get/set property, so outside
        /// code can both read and move them.
        /// </summary>
        private Point m_wayPoint_A;
        private Point m_wayPoint_B;
        private Point m_wayPoint_C;
        private Point m_wayPoint_D;
        private Point m_wayPoint_E;
        private Point m_wayPoint_F;
        private Point m_wayPoint_G;
        private Point m_wayPoint_H;
        private Point m_wayPoint_I;
        private Point m_wayPoint_J;
        //------------------------------------------------------------ END

        //----------------------------------------- Store Gates ------------- START
        private Point m_storegate_01;
        /// <summary>
        /// Three store gate points with matching m_enterstore rectangles and m_StoreGateNNCompleted
        /// flags, numbered 01 to 03 in each group.
        /// </summary>
        private Point m_storegate_02;
        private Point m_storegate_03;

        /// <summary>
        /// Store entry rectangles, one per store gate point above.
        /// </summary>
        private Rectangle m_enterstore_01;
        private Rectangle m_enterstore_02;
        private Rectangle m_enterstore_03;
        //------------------------------------------------------------ END

        //------------------------------------- Map Screen Variables
        private float m_cameraPosition;
        /// <summary>
        /// Camera coordinates on the map, the horizontal one readable as CameraPosX and the
        /// vertical one as CameraPosY; neither property has a setter.
        /// </summary>
        private float m_cameraPositionYAxis;
        /// <summary>
        /// Index of a level kept as an int with no accessor.
        /// </summary>
        private int m_levelIndex;
        /// <summary>
        /// Map-active flag; like every bool field it starts false until Level assigns it.
        /// </summary>
        private bool m_IsMapActive;

        //--------------------------------- Store Gates
        private bool m_StoreGate01Completed;
        /// <summary>
        /// Completion flags start false by default and have get-only properties, so only Level can
        /// mark a store gate done.
        /// </summary>
        private bool m_StoreGate02Completed;
        private bool m_StoreGate03Completed;

        //--------------------------------- Level Gates
        private bool m_LevelGate01Completed;
        /// <summary>
        /// Thirty level completion flags, each read through a matching get-only
        /// LevelGateNNCompleted property and set only by Level's own code.
        /// </summary>
        private bool m_LevelGate02Completed;
        private bool m_LevelGate03Completed;
        private bool m_LevelGate04Completed;
        private bool m_LevelGate05Completed;
        private bool m_LevelGate06Completed;
        private bool m_LevelGate07Completed;
        private bool m_LevelGate08Completed;
        private bool m_LevelGate09Completed;
        private bool m_LevelGate10Completed;
        private bool m_LevelGate11Completed;
        private bool m_LevelGate12Completed;
        private bool m_LevelGate13Completed;
        private bool m_LevelGate14Completed;
        private bool m_LevelGate15Completed;
        private bool m_LevelGate16Completed;
        private bool m_LevelGate17Completed;
        private bool m_LevelGate18Completed;
        private bool m_LevelGate19Completed;
        private bool m_LevelGate20Completed;
        private bool m_LevelGate21Completed;
        private bool m_LevelGate22Completed;
        private bool m_LevelGate23Completed;
        private bool m_LevelGate24Completed;
        private bool m_LevelGate25Completed;
        private bool m_LevelGate26Completed;
        private bool m_LevelGate27Completed;
        private bool m_LevelGate28Completed;
        private bool m_LevelGate29Completed;
        private bool m_LevelGate30Completed;

        /// <summary>
        /// Game-completed flag, read through the get-only PlayingCredits property.
        /// </summary>
        private bool m_PlayingCredits;
        /// <summary>
        /// Score can be read and written from outside through the Score property.
        /// </summary>
        private int m_score;
        /// <summary>
        /// Money count with a get/set Money property, whose summary calls it the gems collected.
        /// </summary>
        private int m_money;
        /// <summary>
        /// Health increase stored under this name but exposed as PlayerImprovedHealth, so the field
        /// and property names differ.
        /// </summary>
        private int m_playerHealthIncrease;
        /// <summary>
        /// Exit flag with a get-only property, so outside code can only watch for it.
        /// </summary>
        private bool m_reachedExit;
        /// <summary>
        /// Gate reached is an int, not a bool, so it can say which gate was reached as well as
        /// whether one was; it is read-only from outside.
        /// </summary>
        private int m_reachedLevelGate;
        /// <summary>
        /// Time remaining as a TimeSpan, which defaults to TimeSpan.Zero until assigned; outside
        /// code can both read and set it.
        /// </summary>
        private TimeSpan m_timeRemaining;

        /// <summary>
        /// Display and chest message timers; the level indicator and both chest timers are get-only
        /// from outside, while SanityTimer has a setter.
        /// </summary>
        private TimeSpan m_levelIndicatorTimer;
        private TimeSpan m_chestFailedTimer;
        private TimeSpan m_chestSuccessTimer;
        private TimeSpan m_sanityTimer;

        /// <summary>
        /// Boss timers; only BossAttackTimer has a setter, and attackerSoundTimer has no property
        /// at all.
        /// </summary>
        private TimeSpan m_bossAttackTimer;
        private TimeSpan attackerSoundTimer;
        private TimeSpan m_bossInvunTimer;
        private TimeSpan m_bossDeathTimer;


        /// <summary>
        /// Content manager used by this level, returned as-is by the Content property.
        /// </summary>
        private ContentManager m_content;

        // -------------------------------------------------------------- SFX
        private SoundEffect m_exitReachedSound;
        /// <summary>
        /// Sound effects held as fields with no accessors, so playing them is done inside Level.
        /// </summary>
        private SoundEffect m_enterGateSound;
        private SoundEffect m_portalReachedSound;
        private SoundEffect m_chestopenSound;
        private SoundEffect m_chestlockedSound;
        private SoundEffect m_insanitySound;
        private SoundEffect m_bossAttackSound;
        private SoundEffect m_bossAttackersSound;

        // ---------------------------------------------------------Other

        /// <summary>
        /// Returns the tile map for this level
        /// </summary>
        public Tile[,] Tiles
        {
            // Returns the live array, not a copy, so writes to Tiles[x, y] land in the level's own
            // grid.
            get { return m_tiles; }
            // Replaces the whole grid with the caller's array; both then share that array rather
            // than a copy.
            set { m_tiles = value; }
        }

        /// <summary>
        /// Returns the camera transform for this level
        /// </summary>
        public Matrix CameraTransform
        {
            // Matrix is a struct, so callers get a copy and cannot move the camera through the
            // value returned.
            get { return m_cameraTransform; }
        }

        /// <summary>
        /// Returns the camera positionX for this level used for drawing camerpos(player on map
        /// </summary>
        public float CameraPosX
        {
            // Get-only, so the horizontal camera position can be read but only Level sets it.
            get { return m_cameraPosition; }
        }

        /// <summary>
        /// Returns the camera Y-position for this level
        /// </summary>
        public float CameraPosY
        {
            get { return m_cameraPositionYAxis; }
        }

        /// <summary>
        /// Checkpoint flags for levels 10, 20 and 30, each a plain get/set pass-through.
        /// </summary>
        public bool Level10_Checkpoint
        {
            get { return m_level10_Checkpoint; }
            set { m_level10_Checkpoint = value; }
        }

        public bool Level20_Checkpoint
        {
            get { return m_level20_Checkpoint; }
            set { m_level20_Checkpoint = value; }
        }

        public bool Level30_Checkpoint
        {
            get { return m_level30_Checkpoint; }
            set { m_level30_Checkpoint = value; }
        }

        /// <summary>
        /// Plain pass-through; setting a waypoint stores the Point value given, and because Point
        /// is a struct later changes to the caller's copy have no effect.
        /// </summary>
        public Point WayPoint_A
        {
            get { return m_wayPoint_A; }
            set { m_wayPoint_A = value; }
        }

        public Point WayPoint_B
        {
            get { return m_wayPoint_B; }
            set { m_wayPoint_B = value; }
        }

        public Point WayPoint_C
        {
            get { return m_wayPoint_C; }
            set { m_wayPoint_C = value; }
        }

        public Point WayPoint_D
        {
            get { return m_wayPoint_D; }
            set { m_wayPoint_D = value; }
        }

        public Point WayPoint_E
        {
            get { return m_wayPoint_E; }
            set { m_wayPoint_E = value; }
        }

        public Point WayPoint_F
        {
            get { return m_wayPoint_F; }
            set { m_wayPoint_F = value; }
        }

        public Point WayPoint_G
        {
            get { return m_wayPoint_G; }
            set { m_wayPoint_G = value; }
        }

        public Point WayPoint_H
        {
            get { return m_wayPoint_H; }
            set { m_wayPoint_H = value; }
        }

        public Point WayPoint_I
        {
            get { return m_wayPoint_I; }
            set { m_wayPoint_I = value; }
        }

        public Point WayPoint_J
        {
            get { return m_wayPoint_J; }
            set { m_wayPoint_J = value; }
        }

        /// <summary>
        /// Returns the player belonging to this level
        /// </summary>
        public Player Player
        {
            // Returns the same player object each time, so its state can be changed through it,
            // but the reference itself cannot be replaced.
            get { return m_player; }
        }

        /// <summary>
        /// Returns the trap belonging to this level
        /// </summary>
        public Trap Trap
        {
            get { return m_trap; }
        }

        /// <summary>
        /// Returns a list of enemies for this level
        /// </summary>
        public List<Enemy> Enemies
        {
            // Returns the live list, so adding or removing enemies through it changes the level's
            // collection, and doing so while a foreach runs over that list throws
            // InvalidOperationException.
            get { return m_enemies; }
        }

        /// <summary>
        /// Returns a lis of event blocks for this level
        /// </summary>
        public List<EventBlock> EventBlocks
        {
            // Live list of event blocks, shared with the level in the same way as Enemies.
            get { return m_eventBlocks; }
        }

        /// <summary>
        /// Is player dead?
        /// </summary>
        public bool PersonHit
        {
            // Get/set flag whose summary describes it as whether the player is dead; any caller
            // can set or clear it.
            get { return m_personHit; }
            set { m_personHit = value; }
        }

        /// <summary>
        /// Top collision detection
        /// </summary>
        public int TopCollision
        {
            // Each collision property is a raw get/set over its int field with no range check, so
            // any value written is kept as-is.
            get { return m_topCollision; }
            set { m_topCollision = value; }
        }

        /// <summary>
        /// Bottom collision detection
        /// </summary>
        public int BottomCollision
        {
            get { return m_bottomCollision; }
            set { m_bottomCollision = value; }
        }

        /// <summary>
        /// Left collision detection
        /// </summary>
        public int LeftCollision
        {
            get { return m_leftCollision; }
            set { m_leftCollision = value; }
        }

        /// <summary>
        /// Right collision detection
        /// </summary>
        public int RightCollision
        {
            get { return m_rightCollision; }
            set { m_rightCollision = value; }
        }

        /// <summary>
        /// Top player collision detection
        /// </summary>
        public int PlayerTopCollision
        {
            get { return m_playerTopCollision; }
            set { m_playerTopCollision = value; }
        }

        /// <summary>
        /// Bottom player collision detection
        /// </summary>
        public int PlayerBottomCollision
        {
            get { return m_playerBottomCollision; }
            set { m_playerBottomCollision = value; }
        }

        /// <summary>
        /// Left player collision detection
        /// </summary>
        public int PlayerLeftCollision
        {
            get { return m_playerLeftCollision; }
            set { m_playerLeftCollision = value; }
        }

        /// <summary>
        /// Right player collision detection
        /// </summary>
        public int PlayerRightCollision
        {
            get { return m_playerRightCollision; }
            set { m_playerRightCollision = value; }
        }

        /// <summary>
        /// Current player X index (based on tile position)
        /// </summary>
        public int PlayerX
        {
            // Tile-index position, kept apart from the pixel position in PixelX and PixelY.
            get { return m_playerX; }
            set { m_playerX = value; }
        }

        /// <summary>
        /// Current player Y index (based ontile position)
        /// </summary>
        public int PlayerY
        {
            get { return m_playerY; }
            set { m_playerY = value; }
        }

        /// <summary>
        /// Current player X (based on pixel position)
        /// </summary>
        public int PixelX
        {
            // Pixel position; nothing here updates PlayerX or PlayerY when this changes.
            get { return m_pixelX; }
            set { m_pixelX = value; }
        }

        /// <summary>
        /// Current player Y (based on pixel position)
        /// </summary>
        public int PixelY
        {
            get { return m_pixelY; }
            set { m_pixelY = value; }
        }

        /// <summary>
        /// Enemy movement
        /// </summary>
        public Vector2 EnemyMovement
        {
            // Whole-vector get/set; because Vector2 is a struct, assigning EnemyMovement.X
            // directly does not compile.
            get { return m_enemyMovement; }
            set { m_enemyMovement = value; }
        }

        /// <summary>
        /// Platform movement
        /// </summary>
        public Vector2 PlatformMovement
        {
            // Platform movement works like EnemyMovement, a struct read and written as a whole.
            get { return m_platformMovement; }
            set { m_platformMovement = value; }
        }

        /// <summary>
        /// On platform = yes
        /// </summary>
        public bool OnPlatformLeft
        {
            // Three separate on-platform flags for left, down and right, each a plain get/set.
            get { return m_onPlatformLeft; }
            set { m_onPlatformLeft = value; }
        }

        /// <summary>
        /// On platform = yes
        /// </summary>
        public bool OnPlatformDown
        {
            get { return m_onPlatformDown; }
            set { m_onPlatformDown = value; }
        }

        /// <summary>
        /// On platform = yes
        /// </summary>
        public bool OnPlatformRight
        {
            get { return m_onPlatformRight; }
            set { m_onPlatformRight = value; }
        }

        /// <summary>
        /// Distortion effect
        /// </summary>
        public bool DistortionOn
        {
            // Effect flags for distortion, blackout and invisibility, each freely settable from
            // outside.
            get { return m_distortionOn; }
            set { m_distortionOn = value; }
        }

        /// <summary>
        /// Blackout effect
        /// </summary>
        public bool BlackoutOn
        {
            get { return m_blackoutOn; }
            set { m_blackoutOn = value; }
        }

        /// <summary>
        /// Invisible effect
        /// </summary>
        public bool InvisibleOn
        {
            get { return m_invisibleOn; }
            set { m_invisibleOn = value; }
        }

        /// <summary>
        /// Boss attack flag and timer are both settable from outside, unlike the invulnerability
        /// and death timers.
        /// </summary>
        public bool IsBossAttacking
        {
            get { return m_isBossAttacking; }
            set { m_isBossAttacking = value; }
        }

        public TimeSpan BossAttackTimer
        {
            get { return m_bossAttackTimer; }
            set { m_bossAttackTimer = value; }
        }

        /// <summary>
        /// Slow down player
        /// </summary>
        public bool SlowingPlayer
        {
            get { return m_slowingPlayer; }
            set { m_slowingPlayer = value; }
        }

        /// <summary>
        /// Insanity effect
        /// </summary>
        public bool InsanityOn
        {
            get { return m_insanityOn; }
            set { m_insanityOn = value; }
        }

        /// <summary>
        /// Sanity level is an int with no bounds applied by the setter.
        /// </summary>
        public int SanityLevel
        {
            get { return m_sanityLevel; }
            set { m_sanityLevel = value; }
        }

        public bool SanityMeterReset
        {
            get { return m_sanityMeterReset; }
            set { m_sanityMeterReset = value; }
        }

        /// <summary>
        /// Alpha value for destroyed tile gradient
        /// </summary>
        public int AlphaValue
        {
            // Alpha stored as an int; the setter applies no range, so any int written is kept.
            get { return m_alphaValue; }
            set { m_alphaValue = value; }
        }

        /// <summary>
        /// Even Tile Effect
        /// </summary>
        public bool EffectEvenTiles
        {
            get { return m_effectEvenTiles; }
            set { m_effectEvenTiles = value; }
        }

        /// <summary>
        /// Odd Tile Effect
        /// </summary>
        public bool EffectOddTiles
        {
            get { return m_effectOddTiles; }
            set { m_effectOddTiles = value; }
        }

        /// <summary>
        /// Destroys a tile
        /// </summary>
        public bool TileDestroyed
        {
            // Tile-destroyed flag, with its own alpha in DestroyedTileAlpha below and the separate
            // even and odd tile flags above.
            get { return m_tileDestroyed; }
            set { m_tileDestroyed = value; }
        }

        /// <summary>
        /// Alpha value for tile gradient
        /// </summary>
        public int DestroyedTileAlpha
        {
            get { return m_destroyedTileAlpha; }
            set { m_destroyedTileAlpha = value; }
        }

        /// <summary>
        /// Is the bomb exploding? yes or no (used for destroying tiles)
        /// </summary>
        public bool IsBombExploding
        {
            // Bomb flags for exploding and for hitting an enemy, both settable from outside.
            get { return m_isBombExploding; }
            set { m_isBombExploding = value; }
        }

        /// <summary>
        /// Is the bomb touching an enemy? yes or no
        /// </summary>
        public bool IsBombHittingEnemy
        {
            get { return m_isBombHittingEnemy; }
            set { m_isBombHittingEnemy = value; }
        }

        /// <summary>
        /// Store Gate##1 out of 3 completed
        /// </summary>
        public bool StoreGate01Completed
        {
            // Get-only, so store progress can be read here but only Level marks it.
            get { return m_StoreGate01Completed; }
        }

        /// <summary>
        /// Store Gate##2 out of 3 completed
        /// </summary>
        public bool StoreGate02Completed
        {
            get { return m_StoreGate02Completed; }
        }

        /// <summary>
        /// Store Gate##3 out of 3 completed
        /// </summary>
        public bool StoreGate03Completed
        {
            get { return m_StoreGate03Completed; }
        }

        //------------------------------------------ LVL1-COMPLETED
        // Level##1 out of 30 completed
        public bool LevelGate01Completed
        {
            // Each of the thirty gate properties only reads its field; none has a setter.
            get { return m_LevelGate01Completed; }
        }

        // Level##2 out of 30 completed
        public bool LevelGate02Completed
        {
            get { return m_LevelGate02Completed; }
        }

        // Level##3 out of 30 completed
        public bool LevelGate03Completed
        {
            get { return m_LevelGate03Completed; }
        }

        // Level##4 out of 30 completed
        public bool LevelGate04Completed
        {
            get { return m_LevelGate04Completed; }
        }

        // Level##5 out of 30 completed
        public bool LevelGate05Completed
        {
            get { return m_LevelGate05Completed; }
        }

        // Level##6 out of 30 completed
        public bool LevelGate06Completed
        {
            get { return m_LevelGate06Completed; }
        }

        // Level##7 out of 30 completed
        public bool LevelGate07Completed
        {
            get { return m_LevelGate07Completed; }
        }

        // Level##8 out of 30 completed
        public bool LevelGate08Completed
        {
            get { return m_LevelGate08Completed; }
        }

        // Level##9 out of 30 completed
        public bool LevelGate09Completed
        {
            get { return m_LevelGate09Completed; }
        }

        // Level##10 out of 30 completed
        public bool LevelGate10Completed
        {
            get { return m_LevelGate10Completed; }
        }

        // Level##11 out of 30 completed
        public bool LevelGate11Completed
        {
            get { return m_LevelGate11Completed; }
        }

        // Level##12 out of 30 completed
        public bool LevelGate12Completed
        {
            get { return m_LevelGate12Completed; }
        }

        // Level##13 out of 30 completed
        public bool LevelGate13Completed
        {
            get { return m_LevelGate13Completed; }
        }

        // Level##14 out of 30 completed
        public bool LevelGate14Completed
        {
            get { return m_LevelGate14Completed; }
        }

        // Level##15 out of 30 completed
        public bool LevelGate15Completed
        {
            get { return m_LevelGate15Completed; }
        }

        // Level##16 out of 30 completed
        public bool LevelGate16Completed
        {
            get { return m_LevelGate16Completed; }
        }

        // Level##17 out of 30 completed
        public bool LevelGate17Completed
        {
            get { return m_LevelGate17Completed; }
        }

        // Level##18 out of 30 completed
        public bool LevelGate18Completed
        {
            get { return m_LevelGate18Completed; }
        }

        // Level##19 out of 30 completed
        public bool LevelGate19Completed
        {
            get { return m_LevelGate19Completed; }
        }

        // Level##20 out of 30 completed
        public bool LevelGate20Completed
        {
            get { return m_LevelGate20Completed; }
        }

        // Level##21 out of 30 completed
        public bool LevelGate21Completed
        {
            get { return m_LevelGate21Completed; }
        }

        // Level##22 out of 30 completed
        public bool LevelGate22Completed
        {
            get { return m_LevelGate22Completed; }
        }

        // Level##23 out of 30 completed
        public bool LevelGate23Completed
        {
            get { return m_LevelGate23Completed; }
        }

        // Level##24 out of 30 completed
        public bool LevelGate24Completed
        {
            get { return m_LevelGate24Completed; }
        }

        // Level##25 out of 30 completed
        public bool LevelGate25Completed
        {
            get { return m_LevelGate25Completed; }
        }

        // Level##26 out of 30 completed
        public bool LevelGate26Completed
        {
            get { return m_LevelGate26Completed; }
        }

        // Level##27 out of 30 completed
        public bool LevelGate27Completed
        {
            get { return m_LevelGate27Completed; }
        }

        // Level##28 out of 30 completed
        public bool LevelGate28Completed
        {
            get { return m_LevelGate28Completed; }
        }

        // Level##29 out of 30 completed
        public bool LevelGate29Completed
        {
            get { return m_LevelGate29Completed; }
        }

        // Level##30 out of 30 completed
        public bool LevelGate30Completed
        {
            get { return m_LevelGate30Completed; }
        }

        // Game completed boolean
        public bool PlayingCredits
        {
            // True once the game is completed, going by the comment above; outside code cannot set
            // it.
            get { return m_PlayingCredits; }
        }

        /// <summary>
        /// Chest unlock flags for three chests, each get-only.
        /// </summary>
        public bool Chest01Unlocked
        {
            get { return m_chest01Unlocked; }
        }

        public bool Chest02Unlocked
        {
            get { return m_chest02Unlocked; }
        }

        public bool Chest03Unlocked
        {
            get { return m_chest03Unlocked; }
        }

        // Enemies dead
        public int EnemiesDead
        {
            // Count of dead enemies, with a setter, so outside code can change the tally directly.
            get { return m_enemiesdead; }
            set { m_enemiesdead = value; }
        }

        public bool IsBossDead
        {
            get { return m_isBossDead; }
        }

        /// <summary>
        /// Health for three boss difficulties as separate ints, each settable; IsBossDead is a
        /// separate get-only flag.
        /// </summary>
        public int EasyBossHealth
        {
            get { return m_easybossHealth; }
            set { m_easybossHealth = value; }
        }

        public int MediumBossHealth
        {
            get { return m_mediumbossHealth; }
            set { m_mediumbossHealth = value; }
        }

        public int HardBossHealth
        {
            get { return m_hardbossHealth; }
            set { m_hardbossHealth = value; }
        }

        /// <summary>
        /// The score
        /// </summary>
        public int Score
        {
            // Score pass-through with no clamp, so it can be set to any int, negatives included.
            get { return m_score; }
            set { m_score = value; }
        }

        /// <summary>
        /// The gems collected
        /// </summary>
        public int Money
        {
            get { return m_money; }
            set { m_money = value; }
        }

        /// <summary>
        /// Reads and writes m_playerHealthIncrease under a different public name.
        /// </summary>
        public int PlayerImprovedHealth
        {
            get { return m_playerHealthIncrease; }
            set { m_playerHealthIncrease = value; }
        }

        /// <summary>
        /// Exit reached
        /// </summary>
        public bool ReachedExit
        {
            // Exit state is read-only here; only Level sets m_reachedExit.
            get { return m_reachedExit; }
        }

        /// <summary>
        /// Gate reached
        /// </summary>
        public int ReachedLevelGate
        {
            // Returns which gate was reached as an int; read-only from outside.
            get { return m_reachedLevelGate; }
        }

        /// <summary>
        /// The amount of time remaining until time runs out
        /// </summary>
        public TimeSpan TimeRemaining
        {
            // Settable from outside, so other code can add time or reset the countdown.
            get { return m_timeRemaining; }
            set { m_timeRemaining = value; }
        }

        /// <summary>
        /// Render Level Description timer
        /// </summary>
        public TimeSpan LevelIndicatorTimer
        {
            // Timer values are TimeSpan structs, so callers get copies and cannot change the timer
            // through them.
            get { return m_levelIndicatorTimer; }
        }

        /// <summary>
        /// key text timer
        /// </summary>
        public TimeSpan ChestFailedTimer
        {
            get { return m_chestFailedTimer; }
        }

        /// <summary>
        /// key text timer
        /// </summary>
        public TimeSpan ChestSuccessTimer
        {
            get { return m_chestSuccessTimer; }
        }

        /// <summary>
        /// Sanity timer
        /// </summary>
        public TimeSpan SanityTimer
        {
            get { return m_sanityTimer; }
            set { m_sanityTimer = value; }
        }

        /// <summary>
        /// Boss invulnerability timer
        /// </summary>
        public TimeSpan BossInvunTimer
        {
            get { return m_bossInvunTimer; }
        }

        /// <summary>
        /// Boss death timer
        /// </summary>
        public TimeSpan BossDeathTimer
        {
            get { return m_bossDeathTimer; }
        }

        /// <summary>
        /// Item and location flags for the player, all get-only, so only Level grants items or
        /// marks the player's location.
        /// </summary>
        public bool PlayerHasPhaseshift
        {
            get { return m_playerHasPhaseshift; }
        }

        public bool PlayerAtFan
        {
            get { return m_playerAtFan; }
        }

        public bool PlayerHasFlashlight
        {
            get { return m_playerHasFlashlight; }
        }

        public bool PlayerHasHoverboard
        {
            get { return m_playerHasHoverboard; }
        }

        public bool PlayerAtCloud
        {
            get { return m_playerAtCloud; }
        }

        public bool PlayerHasUmbrella
        {
            get { return m_playerHasUmbrella; }
        }

        public bool PlayerAtLadder
        {
            get { return m_playerAtLadder; }
        }

        /// <summary>
        /// In-use flags for each item, also get-only, so outside code can read which item is active
        /// but not switch it.
        /// </summary>
        public bool IsBombInUse
        {
            get { return m_isBombInUse; }
        }

        public bool IsPhaseshiftInUse
        {
            get { return m_isPhaseshiftInUse; }
        }

        public bool IsFanInUse
        {
            get { return m_isFanInUse; }
        }

        public bool IsFlashlightInUse
        {
            get { return m_isFlashlightInUse; }
        }

        public bool IsHoverboardInUse
        {
            get { return m_isHoverboardInUse; }
        }

        public bool IsCloudInUse
        {
            get { return m_isCloudInUse; }
        }

        public bool IsUmbrellaInUse
        {
            get { return m_isUmbrellaInUse; }
        }

        public bool IsStopInUse
        {
            get { return m_isStopInUse; }
        }

        public bool IsLadderInUse
        {
            get { return m_isLadderInUse; }
        }

        /// <summary>
        /// Hands out the level's own ContentManager, so content loaded through it is shared with
        /// the level.
        /// </summary>
        public ContentManager Content
        {
            get { return m_content; }
        }
    }
}
