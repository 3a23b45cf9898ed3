/*
 * Constructs a Level screen. The constructor copies the caller's gate, credits, health and
 * checkpoint progress into fields and starts the level's timers. Only when the game has started
 * does it go on to read the tile map from an XML file, build three background layers, and load
 * sounds, textures and their pixel arrays through a ContentManager rooted at "Content". LoadTiles
 * reads the XML in one forward pass: a Level element sizes the tile grid, and each Tile element
 * fills one cell through LoadTile. The fields at the top hold the per-level lists and flags that
 * the rest of the partial class reads and changes.
 */
using SirBobsAdventure.Main.Traps;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using System;
using System.Collections.Generic;
using System.Xml;


namespace SirBobsAdventure
{
    partial class Level : GameScreen
    {

        #region preliminaries

        /// <summary>
        /// Each new Level starts with every object list below empty; the constructor itself adds
        /// nothing to them.
        /// </summary>
        private List<Gem> m_gems = new List<Gem>();
        private List<Enemy> m_enemies = new List<Enemy>();
        /// <summary>
        /// Public, unlike the other object lists here, so code outside Level can reach the event
        /// blocks directly.
        /// </summary>
        public List<EventBlock> m_eventBlocks = new List<EventBlock>();
        private List<Foreground> m_foregrounds = new List<Foreground>();
        private List<Middleground> m_middlegrounds = new List<Middleground>();
        private List<Door> m_doors = new List<Door>();
        private List<Trap> m_traps = new List<Trap>();
        private List<Background> m_backgrounds = new List<Background>();

        /// <summary>
        /// Holds m_invalidPosition until some code assigns an exit point.
        /// </summary>
        private Point m_exit = m_invalidPosition;

        /// <summary>
        /// These three initial false values never survive construction: the constructor always
        /// overwrites them from the Level10_CPCompleted, Level20_CPCompleted and
        /// Level30_CPCompleted arguments.
        /// </summary>
        private bool m_level10_Checkpoint = false;
        private bool m_level20_Checkpoint = false;
        private bool m_level30_Checkpoint = false;

        private bool m_personHit = false;

        private bool m_onPlatformLeft = false;
        private bool m_onPlatformRight = false;
        private bool m_onPlatformDown = false;

        //FallingPlatfrom locations
        private List<Vector2> m_fallingplatformPositions = new List<Vector2>();
        /// <summary>
        /// Each platform and spike kind has two position lists, the named Positions list and a
        /// shorter Pos list, both empty at the start of every Level.
        /// </summary>
        private List<Vector2> m_platformDownPos = new List<Vector2>();

        //RisingPlatfrom locations
        private List<Vector2> m_risingplatformPositions = new List<Vector2>();
        private List<Vector2> m_platformUpPos = new List<Vector2>();

        //LeftPlatfrom locations
        private List<Vector2> m_leftplatformPositions = new List<Vector2>();
        private List<Vector2> m_platformLeftPos = new List<Vector2>();

        //RightPlatfrom locations
        private List<Vector2> m_rightplatformPositions = new List<Vector2>();
        private List<Vector2> m_platformRightPos = new List<Vector2>();

        //FallingSpike locations
        private List<Vector2> m_fallingspikePositions = new List<Vector2>();
        private List<Vector2> m_spikeceilingPos = new List<Vector2>();

        // Rain Particle Effect locations
        private List<Vector2> m_rainPositions = new List<Vector2>();

        // Whitefog Particle Effect locations
        private List<Vector2> m_whitefogPositions = new List<Vector2>();

        // Blackfog Particle Effect locations
        private List<Vector2> m_blackfogPositions = new List<Vector2>();

        // Redfog Particle Effect locations
        private List<Vector2> m_redfogPositions = new List<Vector2>();

        // Sanity Boss Effect States
        private bool m_distortionOn = false;
        private bool m_blackoutOn = false;
        private bool m_invisibleOn = false;
        private bool m_insanityOn = false;
        private bool m_isBossAttacking = false;

        private bool m_slowingPlayer = false;

        // Sanity Alpha Effect variables
        private int m_alphaValue = 1;
        private int m_fadeIncrement = 10;
        private double m_fadeDelay = 0.025;
        private int m_sanityLevel = 1;
        private bool m_sanityMeterReset = false;

        // Screenshake effect variable
        private int m_screenShakeAmount = 0;

        // Enemy Horde variables
        private int m_enemyHordeCount = 0;

        // Foreground fog particle effect variables
        private int m_fogAlphaValue = 255;
        private int m_fogFadeIncrement = 5;
        private double m_fogFadeDelay = 0.025;
        private int m_randomCloud = 0;
        /// <summary>
        /// With a fixed seed, every Level yields the same sequence of random numbers, so behaviour
        /// driven by it repeats from run to run as long as the calls come in the same order.
        /// </summary>
        private Random m_random = new Random(354668);

        //Tile variables
        private bool m_effectEvenTiles = false;
        private bool m_effectOddTiles = false;
        private bool m_tileDestroyed = false;
        private int m_destroyedTileAlpha = 0;

        //Chest Variables
        private bool m_chest01Unlocked = false;
        private bool m_chest02Unlocked = false;
        private bool m_chest03Unlocked = false;

        List<string> m_lines = new List<string>();

        //Easy/Medium/Hard Boss
        private int m_enemiesdead = 0;
        /// <summary>
        /// Each boss health counter restarts at 10 whenever a new Level is built; nothing is
        /// carried over from an earlier Level object.
        /// </summary>
        private int m_easybossHealth = 10;
        private int m_mediumbossHealth = 10;
        private int m_hardbossHealth = 10;
        private bool m_isBossDead = false;

        private bool m_chestFailed = false;

        //Player Brain Recharge
        private bool m_playerUsedBrainrecharge = false;

        //Player Phaseshift
        private bool m_playerHasPhaseshift = false;
        //Player Fan
        private bool m_playerAtFan = false;
        //Player Flashlight
        private bool m_playerHasFlashlight = false;
        //Player Hoverboard
        private bool m_playerHasHoverboard = false;
        //Player Cloud
        private bool m_playerAtCloud = false;
        //Player Umbrella
        private bool m_playerHasUmbrella = false;
        //Player Ladder
        private bool m_playerAtLadder = false;

        //Player BombExplode
        private bool m_isBombExploding = false;
        //Player BombHitEnemy
        private bool m_isBombHittingEnemy = false;

        //Player Bomb Ability
        private bool m_isBombInUse = false;
        //Player Phaseshift Ability
        private bool m_isPhaseshiftInUse = false;
        //Player Fan Ability
        private bool m_isFanInUse = false;
        //Player Flashlight Ability
        private bool m_isFlashlightInUse = false;
        //Player Hoverboard Ability
        private bool m_isHoverboardInUse = false;
        //Player Cloud Ability
        private bool m_isCloudInUse = false;
        //Player Umbrella Ability
        private bool m_isUmbrellaInUse = false;
        //Player Stop Ability
        private bool m_isStopInUse = false;
        //Player Ladder Ability
        private bool m_isLadderInUse = false;
        
        #endregion

        #region Constructor
        
        /// <summary>
        /// Every argument is stored before anything else happens, and the progress flags are stored
        /// even when nothing is loaded. If PlatformerGame.m_isGameStarted is false, the Level ends
        /// up with timers and flags but no tiles, layers, sounds or textures, so later code that
        /// touches those fields on such a Level meets unassigned values.
        /// </summary>
        public Level(IServiceProvider serviceProvider, string path, int levelIndex, bool IsMapActive, int livesIndex, bool StoreGate01Completed, bool StoreGate02Completed, bool StoreGate03Completed, bool LevelGate01Completed, bool LevelGate02Completed, bool LevelGate03Completed, bool LevelGate04Completed, bool LevelGate05Completed, bool LevelGate06Completed, bool LevelGate07Completed, bool LevelGate08Completed, bool LevelGate09Completed, bool LevelGate10Completed, bool LevelGate11Completed, bool LevelGate12Completed, bool LevelGate13Completed, bool LevelGate14Completed, bool LevelGate15Completed, bool LevelGate16Completed, bool LevelGate17Completed, bool LevelGate18Completed, bool LevelGate19Completed, bool LevelGate20Completed, bool LevelGate21Completed, bool LevelGate22Completed, bool LevelGate23Completed, bool LevelGate24Completed, bool LevelGate25Completed, bool LevelGate26Completed, bool LevelGate27Completed, bool LevelGate28Completed, bool LevelGate29Completed, bool LevelGate30Completed, bool PlayingCredits, int PreviousLevel, int PlayerHealthIncrease, bool Level10_CPCompleted, bool Level20_CPCompleted, bool Level30_CPCompleted)
        {
            // All Content.Load calls below go through this manager, so asset paths are resolved
            // under the "Content" directory.
            m_content = new ContentManager(serviceProvider, "Content");

            // The countdowns start here: 15 minutes of level time, a 2-second level indicator, a
            // 45-second sanity timer and a 4-second boss death timer. The boss invulnerability
            // timer and the attacker sound timer start at zero.
            m_timeRemaining = TimeSpan.FromMinutes(15);
            m_levelIndicatorTimer = TimeSpan.FromSeconds(2.0f);
            m_sanityTimer = TimeSpan.FromSeconds(45.0f);
            m_bossInvunTimer = TimeSpan.Zero;
            m_bossDeathTimer = TimeSpan.FromSeconds(4);
            attackerSoundTimer = TimeSpan.Zero;

            m_levelIndex = levelIndex;

            m_IsMapActive = IsMapActive;

            m_StoreGate01Completed = StoreGate01Completed;
            m_StoreGate02Completed = StoreGate02Completed;
            m_StoreGate03Completed = StoreGate03Completed;

            m_LevelGate01Completed = LevelGate01Completed;
            m_LevelGate02Completed = LevelGate02Completed;
            m_LevelGate03Completed = LevelGate03Completed;
            m_LevelGate04Completed = LevelGate04Completed;
            m_LevelGate05Completed = LevelGate05Completed;
            m_LevelGate06Completed = LevelGate06Completed;
            m_LevelGate07Completed = LevelGate07Completed;
            m_LevelGate08Completed = LevelGate08Completed;
            m_LevelGate09Completed = LevelGate09Completed;
            m_LevelGate10Completed = LevelGate10Completed;
            m_LevelGate11Completed = LevelGate11Completed;
            m_LevelGate12Completed = LevelGate12Completed;
            m_LevelGate13Completed = LevelGate13Completed;
            m_LevelGate14Completed = LevelGate14Completed;
            m_LevelGate15Completed = LevelGate15Completed;
            m_LevelGate16Completed = LevelGate16Completed;
            m_LevelGate17Completed = LevelGate17Completed;
            m_LevelGate18Completed = LevelGate18Completed;
            m_LevelGate19Completed = LevelGate19Completed;
            m_LevelGate20Completed = LevelGate20Completed;
            m_LevelGate21Completed = LevelGate21Completed;
            m_LevelGate22Completed = LevelGate22Completed;
            m_LevelGate23Completed = LevelGate23Completed;
            m_LevelGate24Completed = LevelGate24Completed;
            m_LevelGate25Completed = LevelGate25Completed;
            m_LevelGate26Completed = LevelGate26Completed;
            m_LevelGate27Completed = LevelGate27Completed;
            m_LevelGate28Completed = LevelGate28Completed;
            m_LevelGate29Completed = LevelGate29Completed;
            m_LevelGate30Completed = LevelGate30Completed;
            m_PlayingCredits = PlayingCredits;

            m_previousLevel = PreviousLevel;
            m_playerHealthIncrease = PlayerHealthIncrease;

            m_level10_Checkpoint = Level10_CPCompleted;
            m_level20_Checkpoint = Level20_CPCompleted;
            m_level30_Checkpoint = Level30_CPCompleted;


            // This check is the only guard on loading. Tile parsing, layers, sounds and textures
            // are all skipped together when it fails.
            if (PlatformerGame.m_isGameStarted == true)
            {
                // The tiles are loaded first, and the map file at path must be readable XML. Any
                // parse, enum or index failure inside LoadTiles comes out of this constructor as
                // an exception, and no layer or asset loading takes place.
                LoadTiles(path);

                // Every layer loads the same texture. The third argument is the only difference
                // between them: 0.1 and 0.2 for the upper two, 0.05 for the first.
                m_layers = new Layer[3];
                m_layers[0] = new Layer(Content, "Backgrounds/DefaultLayer", 0.05f);
                m_layers[1] = new Layer(Content, "Backgrounds/DefaultLayer", 0.1f);
                m_layers[2] = new Layer(Content, "Backgrounds/DefaultLayer", 0.2f);


                // Eight sound effects are loaded once per Level. A missing asset name makes
                // Content.Load throw and stops construction here.
                m_exitReachedSound = Content.Load<SoundEffect>("Sounds/LevelComplete");
                m_enterGateSound = Content.Load<SoundEffect>("Sounds/EnterGate2");
                m_portalReachedSound = Content.Load<SoundEffect>("Sounds/Portal");
                m_chestopenSound = Content.Load<SoundEffect>("Sounds/Open");
                m_chestlockedSound = Content.Load<SoundEffect>("Sounds/ChestLocked");
                m_insanitySound = Content.Load<SoundEffect>("Sounds/sanity_decrease");
                m_bossAttackSound = Content.Load<SoundEffect>("Sounds/bossAttack");
                m_bossAttackersSound = Content.Load<SoundEffect>("Sounds/bossAttackers");

                // Textures that get a pixel array below are loaded here together with the three
                // fog textures, which get no pixel array.
                m_playernormalTexture = Content.Load<Texture2D>("Sprites/Player/BobIdle3D");
                m_playerflippedTexture = Content.Load<Texture2D>("Sprites/Player/BobFlipped3D");
                m_enemyTexture = Content.Load<Texture2D>("Sprites/MonsterA/EnemyCollision");
                m_easybossTexture = Content.Load<Texture2D>("Sprites/EasyBoss/EasyBossIdle3D");
                m_risingplatformTexture = Content.Load<Texture2D>("Tiles/SpecialPlatformUp");
                m_fallingplatformTexture = Content.Load<Texture2D>("Tiles/SpecialPlatformDown");
                m_leftplatformTexture = Content.Load<Texture2D>("Tiles/SpecialPlatformLeft");
                m_rightplatformTexture = Content.Load<Texture2D>("Tiles/SpecialPlatformRight");
                m_fallingspikeTexture = Content.Load<Texture2D>("Effects/FallingSpike");
                m_whitefogTexture = Content.Load<Texture2D>("Atmosphere/WhiteFog1");
                m_blackfogTexture = Content.Load<Texture2D>("Atmosphere/BlackFog1");
                m_redfogTexture = Content.Load<Texture2D>("Atmosphere/RedFog1");

                // Each array gets exactly one Color per texel, which is the element count GetData
                // fills. For example, a 32 by 48 texture gives 32 * 48 = 1536 entries, stored row
                // by row, so texel (x, y) sits at index y * Width + x. Copying the pixels once
                // here keeps their colours on the CPU side for later reads without fetching
                // texture data again.
                m_risingplatformTextureData = new Color[m_risingplatformTexture.Width * m_risingplatformTexture.Height];
                m_risingplatformTexture.GetData(m_risingplatformTextureData);
                m_fallingplatformTextureData = new Color[m_fallingplatformTexture.Width * m_fallingplatformTexture.Height];
                m_fallingplatformTexture.GetData(m_fallingplatformTextureData);
                m_leftplatformTextureData = new Color[m_leftplatformTexture.Width * m_leftplatformTexture.Height];
                m_leftplatformTexture.GetData(m_leftplatformTextureData);
                m_rightplatformTextureData = new Color[m_rightplatformTexture.Width * m_rightplatformTexture.Height];
                m_rightplatformTexture.GetData(m_rightplatformTextureData);
                m_fallingspikeTextureData = new Color[m_fallingspikeTexture.Width * m_fallingspikeTexture.Height];
                m_fallingspikeTexture.GetData(m_fallingspikeTextureData);
                m_playernormalTextureData = new Color[m_playernormalTexture.Width * m_playernormalTexture.Height];
                m_playernormalTexture.GetData(m_playernormalTextureData);
                m_playerflippedTextureData = new Color[m_playerflippedTexture.Width * m_playerflippedTexture.Height];
                m_playerflippedTexture.GetData(m_playerflippedTextureData);
                m_enemyTextureData = new Color[m_enemyTexture.Width * m_enemyTexture.Height];
                m_enemyTexture.GetData(m_enemyTextureData);
                m_easybossTextureData = new Color[m_easybossTexture.Width * m_easybossTexture.Height];
                m_easybossTexture.GetData(m_easybossTextureData);
            }
        }
        #endregion

        #region Loading
        
        /// <summary>
        /// The file has to list the Level element before any Tile element, because only that
        /// element allocates m_tiles; a Tile read earlier would index an unallocated grid. A second
        /// Level element would replace the grid and drop tiles already placed. width and
        /// levelHeight are only used to size the grid.
        /// </summary>
        private void LoadTiles(string path)
        {
            int width;
            int levelHeight;

            using XmlTextReader reader = new XmlTextReader(path);
            // With no resolver set, the reader does not fetch external DTDs or entities referenced
            // by the map file.
            reader.XmlResolver = null;
            while (reader.Read())
            {
                // End tags carry the same Name as their start tags, so skipping them keeps each
                // Level or Tile element from being handled twice. Nodes with any other name fall
                // through the switch and are ignored.
                if (reader.NodeType != XmlNodeType.EndElement)
                {
                    int x;
                    int y;

                    switch (reader.Name)
                    {
                        // int.Parse throws when the height or width attribute is missing or not an
                        // integer. Note that the grid is indexed [width, height], so the first
                        // index is the column.
                        case "Level":
                            levelHeight = int.Parse(reader.GetAttribute("height"));
                            width = int.Parse(reader.GetAttribute("width"));
                            // Cells that no Tile element names keep the default value of the Tile
                            // type.
                            m_tiles = new Tile[width, levelHeight];
                            break;
                        // Each Tile element fills exactly one cell. A later Tile with the same
                        // posX and posY overwrites the earlier one.
                        case "Tile":
                            x = int.Parse(reader.GetAttribute("posX"));
                            y = int.Parse(reader.GetAttribute("posY"));
                            // The file counts positions from 1 while the array counts from 0. For
                            // example, posX="1" posY="1" lands in Tiles[0, 0], and posX="3"
                            // posY="2" lands in Tiles[2, 1]. A 0 in the file, or a value above the
                            // Level width or height, gives an index outside the grid and makes the
                            // assignment below throw.
                            x--;
                            y--;
                            TileType type;
                            // Enum.IsDefined with a string matches only exact, case-sensitive enum
                            // member names, so a Type value with different casing or a numeric
                            // value falls through to the exception.
                            if (Enum.IsDefined(typeof(TileType), reader.GetAttribute("Type")))
                            {
                                // This parse runs only for names that already passed the
                                // exact-name check above, so the ignore-case flag never lets in
                                // anything that check rejected.
                                type = (TileType)Enum.Parse(
                                    typeof(TileType),
                                    reader.GetAttribute("Type"),
                                    true);
                            }
                            else
                            {
                                // An unknown Type stops the whole load, and with it the Level
                                // constructor. Tiles placed before this point remain in the grid.
                                throw new NotSupportedException("Tile Type " + reader.GetAttribute("Type")
                                    + " not supported.");
                            }
                            // LoadTile receives the zero-based coordinates, the same ones used to
                            // index the grid, and its result is stored at that cell.
                            Tiles[x, y] = LoadTile(type, x, y);
                            break;
                    }
                }
            }
        }
        #endregion
    }
}
