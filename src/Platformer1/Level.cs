/*
 * Runs one level of a tile-based platformer: it builds the level from a text file with one
 * character per tile, keeps every moving or interactive object in its own list, and on each Update
 * steps them all and resolves their contacts with the player. The constructor calls LoadTiles,
 * which calls LoadTile for each character; that creates plain tiles, and the object loaders add
 * entries to the lists and return empty passable tiles in their place. Update only advances the
 * world while no intro overlay is shown, the level is not stopped, the player is alive, the timer
 * has not run out and the exit has not been reached. Draw moves the camera toward the player,
 * culls objects outside the view, and draws in three sprite batches: background, world, then
 * screen-space overlays. Switches, doors, bridges, the single red army and the single missile are
 * linked through type characters and the shared lists.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using System;
using System.Collections.Generic;
using System.IO;

namespace Platformer1
{
    /// <summary>
    /// Owns the ContentManager that loads this level's assets, so Dispose unloads everything the
    /// level loaded in one call.
    /// </summary>
    class Level : IDisposable
    {
        /// <summary>
        /// Sentinel for "no exit yet"; LoadExitTile uses it to reject a second exit, and LoadTiles
        /// uses it to reject a level that has none.
        /// </summary>
        private static readonly Point InvalidPosition = new Point(-1, -1);
        /// <summary>
        /// Index of the last background layer drawn behind the world; layers above it are drawn in
        /// the overlay pass after the world.
        /// </summary>
        private const int EntityLayer = 2;
        private const int PointsPerSecond = 5;

        /// <summary>
        /// Indexed [column, row]; Width and Height are read from its dimensions, so it must be
        /// allocated before either property is used.
        /// </summary>
        public Tile[,] tiles;
        private Layer[] layers;

        /// <summary>
        /// Trial state is read once, when the level object is created.
        /// </summary>
        public bool Istrial = Guide.IsTrialMode;

        private Player player;
        private Exit thisExit;
        private Final theFinal;

        Texture2D wind1;
        Texture2D wind2;

        Vector2 wind1Pos;
        Vector2 wind2Pos;

        Texture2D snow1;
        Texture2D snow2;

        Vector2 snow1Pos;
        Vector2 snow2Pos;

        Texture2D introtxtpic;

        /// <summary>
        /// Gems are removed from this list when collected, so its count is the number still in the
        /// level.
        /// </summary>
        public List<Gem> gems = new List<Gem>();
        private List<Enemy> enemies = new List<Enemy>();
        private List<Sputnik> sputnik = new List<Sputnik>();
        private List<FallingBrick> fallingbricks = new List<FallingBrick>();
        private List<PushBlock> pushblock = new List<PushBlock>();
        private List<Switch> switches = new List<Switch>();
        private List<CrumbleTile> crumbletiles = new List<CrumbleTile>();
        private List<LavaTile> lavatiles = new List<LavaTile>();
        public List<MovingPlatform> movingplatforms = new List<MovingPlatform>();
        private List<Door> doors = new List<Door>();
        private List<Bridge> bridges = new List<Bridge>();
        private List<CrushingBrick> crushes = new List<CrushingBrick>();
        private List<Mine> mines = new List<Mine>();
        private List<Wind> winds = new List<Wind>();
        private List<RedArmy> redarmies = new List<RedArmy>();
        private List<Missile> missile = new List<Missile>();
        private List<PlatformerGame> game = new List<PlatformerGame>();

        /// <summary>
        /// Maximum health given to the player when the start tile is loaded.
        /// </summary>
        private int LevelHealth;

        /// <summary>
        /// Pixel centre of the exit tile; the exit test in Update checks whether the player's
        /// widened rectangle contains this point.
        /// </summary>
        private Point exit = InvalidPosition;

        private int score;

        private bool reachedExit;

        /// <summary>
        /// While true, Update skips the gameplay branch and Draw shows the full-screen overlay, so
        /// the level is effectively paused.
        /// </summary>
        public bool IntroTxt;
        /// <summary>
        /// When set, it also keeps Update out of the gameplay branch without showing any overlay.
        /// </summary>
        public bool stopped;

        private Vector2 start;

        private TimeSpan timeRemaining;

        private PlayerIndex controllingplayer;

        private ContentManager content;

        /// <summary>
        /// The fixed seed makes tile variety and falling-brick delays repeat the same way each time
        /// a level is played, as long as calls happen in the same order.
        /// </summary>
        Random random = new Random(35468);

        /// <summary>
        /// Horizontal and vertical camera offsets in world pixels, set by ScrollCamera and used as
        /// the translation and culling origin in Draw.
        /// </summary>
        private float cameraPosition;
        private float cameraPositionY;

        /// <summary>
        /// Set by UpdateWind when the player stands in a wind zone; Draw shows the wind overlay
        /// only while it is true.
        /// </summary>
        public bool isInWind;

        public bool GameisOver;

        int CurentWorld;

        public bool thelastlevel;

        /// <summary>
        /// Starts true, so a laser that is already on during the first frame does not trigger the
        /// sound; only an off-to-on change does.
        /// </summary>
        bool prevlaser = true;

        public bool EndOfTrial;

        /// <summary>
        /// Grace time in seconds after the player last pushed a block. It is one field shared by
        /// every push block, and StopPushingBlock is called only after it has counted down to zero.
        /// </summary>
        private float waitime;

        /// <summary>
        /// The raw level text is kept after loading because the neighbour-aware loaders (borders,
        /// crumble tiles, moving platforms) read the characters around the tile they build.
        /// </summary>
        public List<string> lines = new List<string>();

        public Player Player
        {
            get { return player; }
        }

        public int Score
        {
            get { return score; }
        }

        public bool ReachedExit
        {
            get { return reachedExit; }
        }

        public TimeSpan TimeRemaining
        {
            get { return timeRemaining; }
        }

        public PlayerIndex controllingPlayer
        {
            get { return controllingplayer; }
        }

        public ContentManager Content
        {
            get { return content; }
        }

        SoundEffect lasersound;
        SoundEffect exitReachedSound;
        SoundEffect explode;


        /// <summary>
        /// Constructs a new level.
        /// </summary>
        /// <param name="serviceProvider">
        /// The service provider that will be used to construct a ContentManager.
        /// </param>
        /// <param name="path">
        /// The absolute path to the level file to be loaded.
        /// </param>
        public Level(IServiceProvider serviceProvider, String path, bool IsIntroTxt, int PlayerMaxHealth, int CurWorld, PlayerIndex controlPlayer)
        {

            game.Add(new PlatformerGame());
            controllingplayer = controlPlayer;

            IntroTxt = IsIntroTxt;

            LevelHealth = PlayerMaxHealth;

            CurentWorld = CurWorld;

            // Create a new content manager to load content used just by this level.
            content = new ContentManager(serviceProvider, "Content");

            //Level Timer 
            timeRemaining = TimeSpan.FromMinutes(10.0);

            // Load the level.
            LoadTiles(path);

            // Load background layers
            layers = new Layer[3];
            // Each world has its own set of three background textures, picked by world number in
            // the content path.
            layers[0] = new Layer(Content, "Tiles/World_" + CurentWorld + "/Backgrounds/Layer0", 0.2f);
            layers[1] = new Layer(Content, "Tiles/World_" + CurentWorld + "/Backgrounds/Layer1", 0.5f);
            layers[2] = new Layer(Content, "Tiles/World_" + CurentWorld + "/Backgrounds/Layer2", 0.8f);

            // Load sounds.
            exitReachedSound = Content.Load<SoundEffect>("Sounds/ExitReached");
            lasersound = Content.Load<SoundEffect>("Sounds/electricstorm");
            // thelastlevel is already known here because LoadTiles ran above and LoadFinalTile
            // sets it, so the explosion sound is loaded only for a level with a '!' tile.
            // OnExitReached plays it only when GameisOver is set, and only the last level sets
            // that.
            if (thelastlevel)
            {
                explode = Content.Load<SoundEffect>("Sounds/Explsion");
            }
            // In trial mode the first world's intro overlay is replaced by the purchase overlay,
            // and EndOfTrial is raised; otherwise each world shows its own numbered intro picture.
            if(IntroTxt && CurentWorld == 1 && Guide.IsTrialMode )
            {
                introtxtpic = Content.Load<Texture2D>("Overlays/buyit");
                EndOfTrial = true;
            }
            else if (IntroTxt)
            {
                introtxtpic = Content.Load<Texture2D>("Overlays/introtxt_" + CurentWorld);
            }

            wind1 = Content.Load<Texture2D>("Overlays/Wind1");
            wind2 = Content.Load<Texture2D>("Overlays/Wind2");

            wind1Pos = new Vector2(0, 0);
            // The second wind strip starts where the first one ends, so the two textures form one
            // continuous band that UpdateWind scrolls left and wraps.
            wind2Pos = new Vector2(wind1.Width, 0);

            snow1 = Content.Load<Texture2D>("Overlays/Snow1");
            snow2 = Content.Load<Texture2D>("Overlays/Snow2");

            snow1Pos = new Vector2(0, 0);
            // The second snow strip is placed directly below the first so the pair can scroll down
            // and wrap without a gap.
            snow2Pos = new Vector2(0, snow1.Height);
        }

        // Iterates over every tile in the structure file and loads its
        // appearance and behavior. This method also validates that the
        // file is well-formed with a player start point, exit, etc.
        private void LoadTiles(string path)
        {
            // Load the level and ensure all of the lines are the same length.
            int width;
            // Every line must have the first line's length; the exception reports the offending
            // line as a 1-based number, because lines.Count already includes it.
            using (StreamReader reader = new StreamReader(path))
            {
                string line = reader.ReadLine();
                // The first line fixes the grid width, which becomes the first dimension of tiles.
                width = line.Length;
                while (line != null)
                {
                    lines.Add(line);
                    if (line.Length != width)
                        throw new Exception(String.Format("The length of line {0} is different from all preceeding lines.", lines.Count));
                    line = reader.ReadLine();
                }
            }

            // Allocate the tile grid.
            tiles = new Tile[width, lines.Count];

            // Loop over every tile position,
            for (int y = 0; y < Height; ++y)
            {
                for (int x = 0; x < Width; ++x)
                {
                    // to load each tile.
                    char tileType = lines[y][x];
                    // Objects created here are added to their lists in row-major order (top row
                    // first, left to right), and that order decides both update and draw order
                    // within each list.
                    tiles[x, y] = LoadTile(tileType, x, y);
                }
            }

            // Verify that the level has a beginning and an end.
            if (Player == null)
                throw new NotSupportedException("A level must have a starting point.");
            // These checks run only after the whole grid is built, so duplicate starts and exits
            // are caught earlier by their loaders, while missing ones are caught here.
            if (exit == InvalidPosition)
                throw new NotSupportedException("A level must have an exit.");
        }

        private Tile LoadTile(char tileType, int x, int y)
        {
            // Maps one level-file character to a tile. Characters that spawn objects return an
            // empty passable tile; the object itself lives in a list and is updated and drawn
            // separately.
            switch (tileType)
            {
                // Blank space
                case '.':
                    return new Tile(null, TileCollision.Passable);

                // '+' behaves like blank space, but LoadMovingPlat counts the '+' cells next to an
                // 'M' to set that platform's speed.
                case '+':
                    return new Tile(null, TileCollision.Passable);

                // Solid tile
                case '$':
                    // A solid tile with no texture: DrawTiles skips it, but collision treats it as
                    // a wall.
                    return new Tile(null, TileCollision.Impassable);

                // Exit
                case 'X':
                    // 'X' is the regular exit, and '!' is the final target of the last level,
                    // where the missile ending is triggered.
                    return LoadExitTile(x, y);
                //End of Level
                case '!':
                    return LoadFinalTile(x, y);

                // Gem
                case 'G':
                    return LoadGemTile(x, y);

                // Platform block
                case '-':
                    // The world number picks the texture folder; with a variation count of 1 the
                    // suffix is always 0.
                    return LoadVarietyTile("World_" + CurentWorld + "/airtilesmerged_", 1, TileCollision.Platform);

                // Player 1 start point
                case '1':
                    return LoadStartTile(x, y);
                // Enemy
                case 'A':
                    return LoadEnemyTile(x, y, "MonsterA");
                case 'K':
                    return LoadSputnikTile(x, y);


                //Falling Brick
                case 'F':
                    return LoadFallingBrick(x, y);

                //Block which can be pushed
                case 'P':
                    return LoadPushBlock(x, y);

                //Border set
                case ('#'):
                    return LoadBoarderTile(x, y, TileCollision.Impassable, '#');

                case ('~'):
                    return LoadBoarderTile(x, y, TileCollision.Passable, '~');

                //Switches affecting Doors
                case ('T'):
                    // Switch type characters are upper case, and the matching doors ('t','u','v')
                    // and bridges ('b') are given the same upper-case type, so UpdateSwitches can
                    // compare the characters directly. 'R' and 'I' start the red army and the
                    // missile.
                    return LoadSwitchBlock(x, y, 'T');
                case ('U'):
                    return LoadSwitchBlock(x, y, 'U');
                case ('V'):
                    return LoadSwitchBlock(x, y, 'V');
                //Switches affecting bridges
                case ('B'):
                    return LoadSwitchBlock(x, y, 'B');
                //Switches affecting red-army
                case ('R'):
                    return LoadSwitchBlock(x, y, 'R');
                //Switches affecting missile
                case ('I'):
                    return LoadSwitchBlock(x, y, 'I');

                case ('S'):
                    return LoadSwitchBlock(x, y, 'S');
                    
                //Door
                case ('t'):
                    // The lower-case map character is passed on in upper case so that it equals
                    // the type of the switch that opens it.
                    return LoadDoor(x, y, 'T');
                case ('u'):
                    return LoadDoor(x, y, 'U');
                case ('v'):
                    return LoadDoor(x, y, 'V');

                //Crumble Tiles
                case ('c'):
                    return LoadCrumbleTile(x, y);

                //Lava
                case ('L'):
                    return LoadLavaTile(x, y);

                //Moving Platform
                case ('M'):
                    return LoadMovingPlat(x, y);

                //Mine
                case ('m'):
                    return LoadMine(x, y);

                //Crushing Brick
                case ('r'):
                    return LoadCrushingBrick(x, y);

                //Wind
                case ('<'):
                    return LoadWind(x, y);

                //Bridge
                case ('b'):
                    // Every bridge gets type 'B', so every 'B' switch affects all bridges in the
                    // level.
                    return LoadBridge(x, y, 'B');

                //Variety Tiles
                case ':':
                    // ':' is decorative and passable; LoadVarietyTile picks BlockB0 or BlockB1 at
                    // random.
                    return LoadVarietyTile("BlockB", 2, TileCollision.Passable);

                // Any unmapped character aborts loading and reports the character and its column
                // and row.
                default:
                    throw new NotSupportedException(String.Format("Unsupported tile type character '{0}' at position {1}, {2}.", tileType, x, y));
            }
        }

        private Tile LoadTile(string name, TileCollision collision)
        {
            // Texture names are relative to the Tiles folder of this level's content manager.
            return new Tile(Content.Load<Texture2D>("Tiles/" + name), collision);
        }

        private Tile LoadVarietyTile(string baseName, int variationCount, TileCollision collision)
        {
            // Next(variationCount) returns 0 to variationCount-1, so the count must match the
            // number of numbered textures.
            int randomnumber = random.Next(variationCount);
            return LoadTile(baseName + randomnumber, collision);
        }

        private Tile LoadBoarderTile(int x, int y, TileCollision collision, char type)
        {
            string tempusname;

            // Neighbour indices are clamped into 1..Height-1 and 1..Width-1 so the lookups stay
            // inside lines; for example, at y = 0 the row above clamps to row 1.
            int below = (int)MathHelper.Clamp((y + 1), 1, Height - 1);
            int above = (int)MathHelper.Clamp((y - 1), 1, Height - 1);
            int left = (int)MathHelper.Clamp((x - 1), 1, Width - 1);
            int right = (int)MathHelper.Clamp((x + 1), 1, Width - 1);

            char belowchar = lines[below][x];
            char abovechar = lines[above][x];
            char leftchar = lines[y][left];
            char rightchar = lines[y][right];
            
            // The texture depends only on the tile above: "open" when it is another border ('#' or
            // '~'), a platform or lava, and "t" otherwise. Collision comes from the caller, so '#'
            // blocks and '~' does not.
            if (abovechar == '#' || abovechar == '~') tempusname = "open";
            else if (abovechar == '-' || abovechar == 'L') tempusname = "open";
            else tempusname = "t"; 

            // Each world has its own border texture folder.
            return LoadTile("World_" + CurentWorld + "/BoarderTiles/" + tempusname, collision);
        }

        private Tile LoadStartTile(int x, int y)
        {
            // Player doubles as the "start already found" flag, so a second '1' throws.
            if (Player != null)
                throw new NotSupportedException("A level may only have one starting point.");

            // Player positions are bottom-centre points, so the player starts standing on the
            // bottom edge of the start cell.
            start = RectangleExtensions.GetBottomCenter(GetBounds(x, y));
            player = new Player(this, start);
            player.MaxHealth = LevelHealth;
            player.RestHealth();
            // Every level gets exactly one red army and one missile, parked off screen to the
            // left. Because LoadTiles requires a start tile, the code that uses redarmies[0] and
            // missile[0] always finds an entry.
            redarmies.Add(new RedArmy (this, new Vector2(-200, 0)));
            missile.Add(new Missile(this, new Vector2(-200, 0)));
            return new Tile(null, TileCollision.Passable);
        }

        private Tile LoadExitTile(int x, int y)
        {
            // Only one 'X' is accepted; the check uses the sentinel set in the field initializer.
            if (exit != InvalidPosition)
                throw new NotSupportedException("A level may only have one exit.");

            // The exit is stored as a point so that Update can test it with Rectangle.Contains.
            exit = GetBounds(x, y).Center;

            Point center = GetBounds(x, y).Center;
            thisExit = new Exit(this, new Vector2(center.X, center.Y));

            return new Tile(Content.Load<Texture2D>("Tiles/Exit"), TileCollision.Passable);
        }

        private Tile LoadFinalTile(int x, int y)
        {
            // Marks the level as the last one, which switches on theFinal's update and draw and
            // the missile's game-over check. More than one '!' is not rejected; a later one
            // replaces theFinal.
            thelastlevel = true;
            Point center = GetBounds(x, y).Center;
            theFinal = new Final(this, new Vector2(center.X, center.Y));
            return new Tile(Content.Load<Texture2D>("Tiles/Exit"), TileCollision.Passable);
        }

        private Tile LoadEnemyTile(int x, int y, string spriteSet)
        {
            // Like the other object loaders, it places the object at the bottom centre of its cell
            // and leaves an empty passable tile in the grid.
            Vector2 position = RectangleExtensions.GetBottomCenter(GetBounds(x, y));
            enemies.Add(new Enemy(this, position, spriteSet));

            return new Tile(null, TileCollision.Passable);
        }

        private Tile LoadSputnikTile(int x, int y)
        {
            Vector2 position = RectangleExtensions.GetBottomCenter(GetBounds(x, y));
            sputnik.Add(new Sputnik(this, position));

            return new Tile(null, TileCollision.Passable);
        }

        private Tile LoadFallingBrick(int x, int y)
        {
            Vector2 position = RectangleExtensions.GetBottomCenter(GetBounds(x, y));
            fallingbricks.Add(new FallingBrick(this, position));

            return new Tile(null, TileCollision.Passable);
        }

        private Tile LoadCrushingBrick(int x, int y)
        {
            Vector2 position = RectangleExtensions.GetBottomCenter(GetBounds(x, y));
            crushes.Add(new CrushingBrick(this, position));

            return new Tile(null, TileCollision.Passable);
        }

        private Tile LoadMine(int x, int y)
        {
            Vector2 position = RectangleExtensions.GetBottomCenter(GetBounds(x, y));
            mines.Add(new Mine(this, position));

            return new Tile(null, TileCollision.Passable);
        }

        private Tile LoadPushBlock(int x, int y)
        {
            Vector2 position = RectangleExtensions.GetBottomCenter(GetBounds(x, y));
            pushblock.Add(new PushBlock(this, position));

            return new Tile(null, TileCollision.Passable);
        }

        private Tile LoadDoor(int x, int y, char type)
        {
            Vector2 position = RectangleExtensions.GetBottomCenter(GetBounds(x, y));
            doors.Add(new Door(this, position, type));

            return new Tile(null, TileCollision.Passable);
        }

        private Tile LoadBridge(int x, int y, char type)
        {
            Vector2 position = RectangleExtensions.GetBottomCenter(GetBounds(x, y));
            bridges.Add(new Bridge(this, position, CurentWorld, type));

            return new Tile(null, TileCollision.Passable);
        }

        private Tile LoadSwitchBlock(int x, int y, char type)
        {
            Vector2 position = RectangleExtensions.GetBottomCenter(GetBounds(x, y));
            switches.Add(new Switch(this, position, type));

            return new Tile(null, TileCollision.Passable);
        }

        private Tile LoadCrumbleTile(int x, int y)
        {
            // Look for adjacent CrumbleTiles on either side
            int left = (int)MathHelper.Clamp((x - 1), 1, Width - 1);
            // Neighbours are clamped the same way as in LoadBoarderTile, so the lookups stay
            // inside the row.
            int right = (int)MathHelper.Clamp((x + 1), 1, Width - 1);

            char leftchar = lines[y][left];
            char rightchar = lines[y][right];

            int spriteset;

            // The sprite set depends on which neighbours are also crumble tiles: 0 for both, 1 for
            // only right, 2 for only left, 3 for none. For example, in "ccc" the middle tile gets
            // 0, the left one 1 and the right one 2.
            if (rightchar == 'c' && leftchar == 'c')
                spriteset = 0;

            else if (rightchar == 'c' && leftchar != 'c')
                spriteset = 1;
            else if (rightchar != 'c' && leftchar == 'c')
                spriteset = 2;

            else spriteset = 3;

            Vector2 position = RectangleExtensions.GetBottomCenter(GetBounds(x, y));
            crumbletiles.Add(new CrumbleTile(this, position, spriteset, CurentWorld));

            return new Tile(null, TileCollision.Passable);
        }


        private Tile LoadMovingPlat(int x, int y)
        {
            float xvelo = 0;
            float yvelo = 0;

            int gab;
            char temp;
            // Each '+' to the right adds 0.540 to the horizontal speed. The scan passes over other
            // 'M' cells and stops at anything else. For example, in "..M++." with M at column 2,
            // columns 3 and 4 are '+', so xvelo becomes 1.08.
            for (gab = x + 1; gab < Width; ++gab)
            {
                temp = lines[y][gab];
                if (temp == '+')
                    xvelo += 0.540f;
                else if (temp != 'M')
                    break;
            }

            // A '+' on the left makes the speed negative, taking the absolute value of the running
            // total plus 0.540; a lone '+' to the left of an M with nothing to its right gives
            // -0.54. The loop stops above index 0, so column 0 is never examined.
            for (gab = x - 1; gab > 0; --gab)
            {
                temp = lines[y][gab];
                if (temp == '+')
                    xvelo = -Math.Abs(xvelo + 0.540f);
                else if (temp != 'M')
                    break;
            }

            // Vertical '+' cells add 0.5 whether they lie below or above, so yvelo never goes
            // negative. Rows 0 and the last row bound the scans the same way as the horizontal
            // ones.
            for (gab = y + 1; gab < Height; ++gab)
            {
                temp = lines[gab][x];
                if (temp == '+')
                    yvelo += 0.5f;
                else if (temp != 'M')
                    break;
            }

            for (gab = y - 1; gab > 0; --gab)
            {
                temp = lines[gab][x];
                if (temp == '+')
                    yvelo += 0.5f;
                else if (temp != 'M')
                    break;
            }

            Vector2 position = RectangleExtensions.GetBottomCenter(GetBounds(x, y));
            // The derived speeds go to MovingPlatform, which moves the platform; UpdateMovingPlat
            // passes the platform's velocity on to the player who rides it.
            movingplatforms.Add(new MovingPlatform(this, position, xvelo, yvelo));

            return new Tile(null, TileCollision.Passable);
        }

        private Tile LoadWind(int x, int y)
        {
            Vector2 position = RectangleExtensions.GetBottomCenter(GetBounds(x, y));
            winds.Add(new Wind(this, position));
            return new Tile(null, TileCollision.Passable);
        }

        private Tile LoadGemTile(int x, int y)
        {
            int count = gems.Count;
            // Every gem is created with DeepSkyBlue, whatever random number is drawn.
            Random randomGenerator = new Random(count);

            int randNum = randomGenerator.Next(0, 3);
            Color gemColor;

            gemColor = Color.DeepSkyBlue;

            // Create a new Gem object.
            Point position = GetBounds(x, y).Center;
            gems.Add(new Gem(this, new Vector2(position.X, position.Y), gemColor));

            return new Tile(null, TileCollision.Passable);
        }

        private Tile LoadLavaTile(int x, int y)
        {
            Vector2 position = RectangleExtensions.GetBottomCenter(GetBounds(x, y));

            lavatiles.Add(new LavaTile(this,position));

            return new Tile(null, TileCollision.Passable);
        }

        //Unloads the resources associated with this level.
        public void Dispose()
        {
            // Unloading the level's own content manager releases every texture and sound this
            // level loaded, without touching content owned by other managers.
            Content.Unload();
        }

        public TileCollision GetCollision(int x, int y)
        {
            // Outside the grid, the left and right sides count as walls, so the player cannot
            // leave the level sideways.
            if (x < 0 || x >= Width)
                return TileCollision.Impassable;
            // Above the top and below the bottom count as open space, so the player can jump above
            // the level and fall out of it; Update kills a player who falls below the bottom.
            if (y < 0 || y >= Height)
                return TileCollision.Passable;

            return tiles[x, y].Collision;
        }

        public Rectangle GetBounds(int x, int y)
        {
            // Converts a tile cell to its pixel rectangle. For example, cell (2, 3) starts at
            // (2*Tile.Width, 3*Tile.Height).
            return new Rectangle(x * Tile.Width, y * Tile.Height, Tile.Width, Tile.Height);
        }

        public int Width
        {
            get { return tiles.GetLength(0); }
        }


        public int Height
        {
            get { return tiles.GetLength(1); }
        }

        //Updates all objects in the world, performs collision between them, and handles the time limit with scoring.
        public void Update(GameTime gameTime)
        {

            // EndOfTrial is cleared as soon as the game is no longer in trial mode, even partway
            // through a level.
            if (!Guide.IsTrialMode) EndOfTrial = false;

            // A dead player or an expired timer still gets physics so the body keeps falling, but
            // nothing else moves. Reaching the exit zeroes the timer, which sends later frames
            // into the first branch.
            if (!this.Player.IsAlive || this.TimeRemaining == TimeSpan.Zero)
                this.Player.ApplyPhysics(gameTime);
            else if (ReachedExit)
                timeRemaining = TimeSpan.Zero;
            else if (!IntroTxt && !stopped)
            {
                // The timer counts down only during live play; the clamp at the end of Update
                // stops it from going below zero.
                timeRemaining -= gameTime.ElapsedGameTime;
                Player.Update(gameTime);
                thisExit.Update(gameTime);

                if (thelastlevel)
                {
                    theFinal.Update(gameTime);
                }

                UpdateGems(gameTime);

                // Falling off the bottom of the level kills the player.
                if (this.Player.BoundingRectangle.Top >= Height * Tile.Height)
                    OnPlayerKilled(null);

                //update falling brick
                UpdateFallingBrick(gameTime);

                //update crushing bricks
                UpdateCrushingBrick(gameTime);

                //update mine
                UpdateMines(gameTime);

                //update Push Block
                UpdatePushBlock(gameTime);

                //update Doors
                UpdateDoors(gameTime);

                //update bridges
                UpdateBridges(gameTime);
                
                UpdateEnemies(gameTime);

                UpdateSputnik(gameTime);

                UpdateSwitches(gameTime);

                UpdateCrumbleTiles(gameTime);

                UpdateLavaTiles(gameTime);

                UpdateMovingPlat(gameTime);

                UpdateWind(gameTime);

                UpdateRedArmy(gameTime);

                UpdateMissile(gameTime);

                // The exit test uses a box 3.5 times the player's width, shifted left by a third
                // of that width. For example, a 32 px wide player gives ExitBonus 112 and a box
                // from X-37 to X+75, so the player need not stand exactly on the exit centre. The
                // player must also be alive, on the ground, and have NumOfGemCol above 4.
                int ExitBonus = (int)(this.Player.BoundingRectangle.Width * 3.5f);
                Rectangle ExitRectangle = new Rectangle(
                        this.Player.BoundingRectangle.X - ExitBonus / 3,
                        this.Player.BoundingRectangle.Y,
                        ExitBonus,
                        player.BoundingRectangle.Height);

                // Check if the player reached the exit.
                if (this.Player.IsAlive && this.Player.IsOnGround && ExitRectangle.Contains(exit) && this.Player.NumOfGemCol > 4 )

                    OnExitReached();
            }

            //disallow negative seconds
            if (timeRemaining < TimeSpan.Zero)
                timeRemaining = TimeSpan.Zero;
        }

        private void UpdateGems(GameTime gameTime)
        {

            // RemoveAt(i--) steps the index back after a removal, so the gem that shifts into slot
            // i is not skipped.
            for (int i = 0; i < gems.Count; ++i)
            {
                Gem gem = gems[i];

                gem.Update(gameTime);

                if (gem.BoundingCircle.Intersects(this.Player.BoundingRectangle))
                {
                    gems.RemoveAt(i--);
                    OnGemCollected(gem, this.Player);
                }

            }
        }
        
        private void UpdateSwitches(GameTime gameTime)
        {
            int countswitch = switches.Count;

            for (int i = 0; i < switches.Count; ++i)
            {
                Switch switchStay = switches[i];
                switchStay.Update(gameTime);

                if (switchStay.switchhit)
                    countswitch -= 1;

                for (int j = 0; j < pushblock.Count; j++)
                {
                    PushBlock push = pushblock[j];

                    // A push block resting on a switch that is not yet hit acts like the player
                    // touching it: matching doors open, bridges of the same type get timeleft -1,
                    // and 'R' or 'I' start the red army or the missile. The touch is reported with
                    // a null player.
                    if (switchStay.BoundingCircle.Intersects(push.BoundingRectangle) && !switchStay.switchhit)
                    {
                        foreach (Door dooring in doors)
                        {
                            if (switchStay.typeofswitch == dooring.typeofdoor)
                            {
                                dooring.IsClosed = false;
                            }
                        }

                        foreach (Bridge brigde in bridges)
                        {
                            if (switchStay.typeofswitch == brigde.typeofBridge)
                            {
                                // timeleft -1 is the value written for every bridge whose type
                                // matches the switch; Bridge reads it in its own update.
                                brigde.timeleft = -1;
                            }
                        }
                        OnSwitchHit(switchStay, null);

                        // Only one red army and one missile exist (created with the start tile),
                        // so index 0 is always the one to start.
                        if (switchStay.typeofswitch == 'R')
                        {
                            redarmies[0].StartMarch();
                        }
                        
                        if (switchStay.typeofswitch == 'I')
                        {
                            missile[0].StartMarch();
                        }
                    }
                }

                // Player contact runs after the push-block checks, so a switch the blocks marked
                // as hit this frame takes the else path below.
                if (switchStay.BoundingCircle.Intersects(this.Player.BoundingRectangle))
                {
                    double xswitch = Math.Floor(switchStay.Position.X / Tile.Width);
                    double yswitch = Math.Floor(switchStay.Position.Y / Tile.Height);

                    // For an unhit switch the effects are the same as for a push block, but the
                    // red army and the missile start only if they are not already marching.
                    if (!switchStay.switchhit)
                    {
                        foreach (Door dooring in doors)
                        {
                            if (switchStay.typeofswitch == dooring.typeofdoor)
                            {
                                dooring.IsClosed = false;
                            }
                        }

                        foreach (Bridge brigde in bridges)
                        {
                            if (switchStay.typeofswitch == brigde.typeofBridge)
                            {
                                brigde.timeleft = -1;
                            }
                        }
                        OnSwitchHit(switchStay, this.Player);

                        if (switchStay.typeofswitch == 'R')
                        {
                            if (redarmies[0].startmarch == false)
                            {
                                redarmies[0].StartMarch();
                            }
                        }

                        if (switchStay.typeofswitch == 'I')
                        {
                            if (missile[0].startmarch == false)
                                missile[0].StartMarch();
                        }

                    }


                    else //switchhit is true
                    {
                        // Standing on a switch that is already hit resets every crumble tile in
                        // the level, not only the nearby ones.
                        foreach (CrumbleTile crumble in crumbletiles)
                        {
                            crumble.ResetFall();
                        }
                    }
                }
            }
        }

        private void UpdateEnemies(GameTime gameTime)
        {
            foreach (Enemy enemy in enemies)
            {
                enemy.Update(gameTime);

                // Touching an enemy hurts the player.
                if (enemy.BoundingRectangle.Intersects(this.Player.BoundingRectangle) && !player.IsInvincible)
                {
                    // Contact while health is zero or less kills the player; otherwise it only
                    // hurts. Invincible players are not affected at all.
                    if (player.Health <= 0)
                        OnPlayerKilled(enemy);
                    else
                        OnPlayerHurt(enemy);
                }
            }
        }

        private void UpdateSputnik(GameTime gameTime)
        {
            double dan;
            double danmin = 100000;
            double distance = 100000;
            // Distance in pixels beyond which the laser sound gets quieter; within it the sound
            // plays at full volume.
            double maxdis = 600;
            double xd, yd;

            foreach (Sputnik sputni in sputnik)
            {
                sputni.Update(gameTime);

                xd = sputni.BoundingRectangle.X - Player.BoundingRectangle.X;
                yd = sputni.BoundingRectangle.Y - Player.BoundingRectangle.Y;

                distance = Math.Sqrt(xd * xd + yd * yd);

                // The distance is measured between the top-left corners of the two rectangles, and
                // the smallest value over all sputniks sets the volume.
                if (distance < danmin) danmin = distance;
                
                if (sputni.BoundingRectangleLaser.Intersects(this.Player.BoundingRectangle) && !player.IsInvincible && sputni.IsLaserOn)
                {
                    if (player.Health <= 0)
                        OnPlayerKilled(null);
                    else
                        OnPlayerHurt(null);
                }
            }

            if(sputnik.Count > 0)
            {
                Sputnik first = sputnik[0];
                dan = 1/danmin;
                // Volume falls off as maxdis over distance. For example, a nearest sputnik 1200 px
                // away gives 600/1200 = 0.5.
                if (danmin > maxdis)
                {
                    dan = maxdis/danmin;
                }
                else
                {
                    dan = 1;
                }


                // Only the first sputnik's laser state triggers the sound, and only on the frame
                // it switches on.
                if(prevlaser != first.IsLaserOn && first.IsLaserOn)
                {
                    lasersound.Play((float)dan);
                }
                prevlaser = first.IsLaserOn;
            }



        }

        private void UpdateFallingBrick(GameTime gameTime)
        {
            for (int i = 0; i < fallingbricks.Count; i++)
            {
                FallingBrick fallingbrick = fallingbricks[i];

                fallingbrick.Update(gameTime);

                // A brick hurts only while it is still falling; once it is on the ground it is
                // harmless.
                if (fallingbrick.BoundingRectangle.Intersects(this.Player.BoundingRectangle) && !player.IsInvincible && !fallingbrick.IsOnGround)
                {
                    if (player.Health <= 0)
                        OnPlayerKilled(null);
                    else
                        OnPlayerHurt(null);
                }

                // A random value is drawn for every brick on every frame, even when no reset
                // follows, which advances the level's shared generator.
                float waiting = (float)random.NextDouble();

                // Reset bricks.
                if (fallingbrick.IsOnGround || fallingbrick.Position.Y > 1200)
                {
                    // A brick resets when it has landed or dropped below y 1200, but only after
                    // its own waittime has run out, and with a random delay in [0, 1).
                    if (fallingbrick.waittime <= 0)
                        fallingbrick.ResetFall(waiting);
                }
            }
        }

        private void UpdateMines(GameTime gameTime)
        {
            for (int i = 0; i < mines.Count; i++)
            {
                Mine bomb = mines[i];

                bomb.Update(gameTime);

                // Active is cleared on the first contact even when the player is invincible, so an
                // invincible player uses up the mine without damage.
                if (bomb.BoundingRectangle.Intersects(this.Player.BoundingRectangle) && bomb.Active)
                {
                    bomb.Active = false;
                    if (!player.IsInvincible)
                    {
                        if (player.Health <= 0)
                            OnPlayerKilled(null);
                        else
                            OnPlayerHurt(null);
                    }

                }
            }
        }

        private void UpdateCrushingBrick(GameTime gameTime)
        {
            for (int i = 0; i < crushes.Count; i++)
            {
                CrushingBrick crushing = crushes[i];

                double dist = crushing.BoundingRectangle.X - Player.BoundingRectangle.X;


                // A brick is triggered when the player is within two tile heights horizontally and
                // below it (a larger Y); setting waittime to 0 releases it at once.
                if (Math.Abs(dist) < Tile.Height*2 && crushing.BoundingRectangle.Y < Player.BoundingRectangle.Y)
                {
                    crushing.waittime = 0;
                }

                // Contact with a falling crushing brick kills outright, whatever the player's
                // health.
                if (crushing.BoundingRectangle.Intersects(this.Player.BoundingRectangle) && !player.IsInvincible && !crushing.IsOnGround)
                {
                        OnPlayerKilled(null);
                }

                // Reset bricks.
                if (crushing.resettime <= 0 || crushing.Position.Y > 1200)
                {
                    crushing.ResetFall();
                }

                // Unlike the other objects, this brick updates after its triggers and resets are
                // applied, so a release or reset takes effect in the same frame.
                crushing.Update(gameTime);

            }
        }

        private void UpdatePushBlock(GameTime gameTime)
        {
            for (int i = 0; i < pushblock.Count; i++)
            {
                PushBlock pusher = pushblock[i];

                // The lava flag is set before Update so that the block's own update sees it this
                // frame.
                foreach (LavaTile lava in lavatiles)
                {
                    if (pusher.BoundingRectangle.Intersects(lava.BoundingRectangle))
                    {
                        pusher.IsInLava = true;
                    }
                }

                // Block-to-block, block-to-bridge and block-to-player contacts are resolved after
                // the block has moved this frame.
                pusher.Update(gameTime);

                for (int j = 0; j < pushblock.Count; j++)
                {
                    PushBlock otherpush = pushblock[j];


                    // The j != i test skips the block's overlap with itself. If two blocks touch
                    // while this one is in lava, both lose the lava flag.
                    if (pusher.BoundingRectangle.Intersects(otherpush.BoundingRectangle) && j != i)
                    {
                        if (pusher.IsInLava)
                        {
                            pusher.IsInLava = false;
                            otherpush.IsInLava = false;
                        }
                        // The other block is moved out of this one along the axis of smaller
                        // overlap.
                        HandleCollisionswObject(pusher.BoundingRectangle, otherpush.BoundingRectangle, otherpush);
                    }
                }

                for (int j = 0; j < bridges.Count; j++)
                {
                    Bridge otherbridge = bridges[j];


                    if (pusher.BoundingRectangle.Intersects(otherbridge.BoundingRectangle))
                    {
                        // This block is moved out of the bridge, so a bridge that is present stops
                        // the block.
                        HandleCollisionswObject2(pusher.BoundingRectangle, otherbridge.BoundingRectangle, pusher);
                    }
                }

                if (pusher.BoundingRectangle.Intersects(this.Player.BoundingRectangle))
                {
                    // The player is pushed out of the block first; the tests below then use the
                    // player's corrected rectangle.
                    HandleCollisionswPlayer(pusher.BoundingRectangle);


                    // If the collision stopped us from moving, reset the velocity to zero
                    if (Math.Abs(this.Player.BoundingRectangle.Bottom - (pusher.BoundingRectangle.Bottom)) < 5)
                    {
                        // When the player's bottom is within 5 px of the block's bottom they stand
                        // side by side, so the player is pushing. The block takes the player's
                        // horizontal velocity and the shared grace timer restarts at 0.75 s.
                        this.waitime = 0.75f;
                        pusher.Velocity = new Vector2(this.Player.Velocity.X, 0);
                        Player.PushingBlock();
                    }
                    else if (Player.BoundingRectangle.Top <= pusher.BoundingRectangle.Top - 45)
                    {
                        // A player whose top is at least 45 px above the block's top is treated as
                        // standing on it and carried by it.
                        Player.OnPushBlock(pusher.Position, pusher.Velocity, pusher);
                    }
                }

                else
                {
                    // Away from this block the grace timer counts down by the frame time, clamped
                    // at zero. Because the timer is shared, a brief loss of contact does not end
                    // the push animation at once.
                    this.waitime = Math.Max(0.0f, this.waitime - (float)gameTime.ElapsedGameTime.TotalSeconds);

                    if (this.waitime <= 0.0f)
                    {
                        Player.StopPushingBlock();
                    }
                }


                // Each lava tile that the block does not overlap clears IsInLava.
                foreach (LavaTile lavial in lavatiles)
                {
                    if (!pusher.BoundingRectangle.Intersects(lavial.BoundingRectangle) )
                    {
                        pusher.IsInLava = false;
                        
                    }
                }
                    
            }
        }

        private void UpdateDoors(GameTime gameTime)
        {
            for (int i = 0; i < doors.Count; i++)
            {
                Door dooring = doors[i];

                dooring.Update(gameTime);

                // Only the first door that overlaps the player is handled. A closed door lets the
                // player handle the blocking, and an open one lets the player pass; either way the
                // loop stops there.
                if (dooring.BoundingRectangle.Intersects(this.Player.BoundingRectangle))
                {
                    float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

                    if (dooring.IsClosed)
                    {
                        player.HandleDoor(elapsed, dooring.Position, dooring);
                        return;
                    }
                    break;
                }
            }
        }
        
        private void UpdateBridges(GameTime gameTime)
        {
            // Every bridge that overlaps the player notifies the player, and the reverse order
            // sets the order of those calls.
            for (int i = bridges.Count - 1; i >= 0; i--)
            {
                Bridge brigde = bridges[i];

                brigde.Update(gameTime);

                if (brigde.BoundingRectangle.Intersects(this.Player.BoundingRectangle))
                {
                    player.OnBridge(brigde.Position, brigde);
                }
            }
        }

        private void UpdateCrumbleTiles(GameTime gameTime)
        {
            for (int i = crumbletiles.Count - 1; i >= 0; i--)
            {
                CrumbleTile crumble = crumbletiles[i];

                crumble.Update(gameTime);

                //when the player collides with the crumble tile
                if (crumble.BoundingRectangle.Intersects(this.Player.BoundingRectangle))
                {
                    // The tile is told whether the player is on it every frame, so it can run its
                    // own crumble countdown; the player is also notified so it can stand on the
                    // tile.
                    crumble.PlayerOn();
                    player.OnCrumbleTile(crumble.Position, crumble);
                }
                else
                    crumble.PlayerOff();

                // When a tile's waittime has run out it is restored by ResetFall.
                if (crumble.waittime <= 0)
                {
                    crumble.ResetFall();
                }
            }
        }

        private void UpdateMovingPlat(GameTime gameTime)
        {
            // The player rides only if some platform carries him this frame.
            player.onmovingplat = false;
            for (int i = 0; i < movingplatforms.Count; i++)
            {
                MovingPlatform plat = movingplatforms[i];


                // While the player is dead, every platform returns via ResetFall, so a respawn
                // finds the platforms back in place.
                if(player.IsAlive == false)
                {
                    plat.ResetFall();
                }

                float elapsed;
                Vector2 velo;

                //when the player collides with the moving platform
                if (plat.BoundingRectangle.Intersects(this.Player.BoundingRectangle))
                {
                    // The player rides only when his top is at least 40 px above the platform's
                    // top, meaning he stands on it; side contact does nothing.
                    if (Player.BoundingRectangle.Top <= plat.BoundingRectangle.Top - 40)
                    {
                        player.onmovingplat = true;
                        plat.PlayerOn(player);
                        elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

                        // velo is how far the platform moves this frame. For example, a velocity
                        // of (60, 0) with an elapsed time of 1/60 s gives (1, 0), which the player
                        // receives to move with the platform.
                        velo = plat.Velocity * elapsed;

                        player.OnMovingPlat(plat.Position, plat.Velocity, plat, velo);
                    }
                }
                else
                {
                    plat.PlayerOff();
                }

                // The platform moves after the player is given its motion for this frame.
                plat.Update(gameTime);
            }
        }

        private void UpdateWind(GameTime gameTime)
        {
            // The wind overlay scrolls 20 px left per update, regardless of frame time. When a
            // strip has fully left the screen it is moved to the far end of the other strip, so
            // the pair repeats endlessly.
            wind1Pos.X -= 20;
            wind2Pos.X -= 20;

            if (wind1Pos.X < -wind1.Width)
                wind1Pos.X = wind2Pos.X + wind2.Width;

            if (wind2Pos.X < -wind1.Width)
                wind2Pos.X = wind1Pos.X + wind1.Width;

            // The snow strips fall 5 px per update, and a strip that passes below the first
            // strip's height jumps above the other strip.
            snow1Pos.Y += 5;
            snow2Pos.Y += 5;

            if (snow1Pos.Y > snow1.Height)
                snow1Pos.Y = snow2Pos.Y - snow2.Height;
            if (snow2Pos.Y > snow1.Height)
                snow2Pos.Y = snow1Pos.Y - snow1.Height;

            for (int i = 0; i < winds.Count; i++)
            {
                // isInWind is cleared before each zone is tested, and the method returns at the
                // first zone that holds the player. With no wind tiles the loop never runs, so the
                // flag stays false.
                isInWind = false;

                Vector2 pulling;

                if (winds[i].BoundingRectangle.Intersects(this.Player.BoundingRectangle))
                {
                    // Wind pushes harder in the air than on the ground, 4.5 px against 3 px per
                    // update.
                    if (player.IsOnGround)
                        pulling = new Vector2(3, 0);
                    else
                        pulling = new Vector2(4.5f, 0);

                    // The push is subtracted from X, so wind always moves the player to the left.
                    player.Position -= pulling;

                    isInWind = true;
                    return;
                }
            }
        }

        private void UpdateLavaTiles(GameTime gameTime)
        {
            for (int i = 0; i < lavatiles.Count; i++)
            {
                LavaTile lava = lavatiles[i];

                lava.Update(gameTime);

                // Touching lava kills the player.
                if (lava.BoundingRectangle.Intersects(this.Player.BoundingRectangle))
                {
                        // Lava kills even an invincible player.
                        OnPlayerKilled(null);
                }
            }
        }

        private void UpdateRedArmy(GameTime gametime)
        {
            redarmies[0].Update(gametime);
            // diff is greater than zero unless the X positions are exactly equal, so the red army
            // almost always gets physics.
            float diff = Math.Abs(redarmies[0].Position.X - Player.Position.X);
            if (diff > 0)
                redarmies[0].ApplyPhysics(gametime);
            // Far from the player (more than 100 px horizontally), the jump target moves 5% of the
            // vertical gap per frame. For example, army Y 400 and player Y 300 give 400 + (-100 *
            // 0.05) = 395. Closer in, it aims at the player's Y directly.
            if (diff > 100)
                redarmies[0].Jump(redarmies[0].Position.Y + (player.Position.Y - redarmies[0].Position.Y) * 0.05f);
            else
                redarmies[0].Jump(player.Position.Y);

            // Touching the red army kills the player.
            if (redarmies[0].BoundingRectangle.Intersects(this.Player.BoundingRectangle))
            {
                    // Contact kills even an invincible player.
                    OnPlayerKilled(null);
            }
        }

        private void UpdateMissile(GameTime gametime)
        {
            missile[0].Update(gametime);
            float diff = Math.Abs(missile[0].Position.X - Player.Position.X);
            // The missile closes 5% of the vertical gap to the player each frame; it aims at the
            // player's Y directly only when their X positions are exactly equal.
            if (diff > 0)
                missile[0].Jump(missile[0].Position.Y + (player.Position.Y - missile[0].Position.Y) * 0.05f);
            else
                missile[0].Jump(player.Position.Y);

            // Touching the missile kills the player.
            if (missile[0].BoundingRectangle.Intersects(this.Player.BoundingRectangle))
            {
                OnPlayerKilled(null);
            }

            if (thelastlevel)
            {
                // In the last level, once the missile's right edge passes the centre of the final
                // target, the game-over ending runs. OnExitReached sets reachedExit, and that
                // keeps later frames out of this branch, so the ending is not repeated.
                if (missile[0].BoundingRectangle.Right > theFinal.BoundingCircle.Center.X)
                {
                    GameisOver = true;
                    OnExitReached();
                }
            }
        }

        private void OnGemCollected(Gem gem, Player collectedBy)
        {
            // Each gem is worth a fixed 30 points.
            score += 30;

            gem.OnCollected(collectedBy);
        }

        private void OnSwitchHit(Switch switcH, Player touchedBy)
        {
            switcH.OnTouch(touchedBy);
        }

        private void OnPlayerKilled(Enemy killedBy)
        {
            Player.OnKilled(killedBy);
        }

        private void OnPlayerHurt(Enemy hurtBy)
        {
            Player.OnHurt(hurtBy);
        }

        public void OnExitReached()
        {
            // The game-over ending stops the music, plays the explosion and shows overlay number
            // 5. Setting IntroTxt also stops Update from running gameplay.
            if (GameisOver)
            {
                MediaPlayer.Stop();
                explode.Play();
                reachedExit = true;
                theFinal.atExit = true;
                // The overlay is loaded at this point, through the level's content manager,
                // because it is needed only when the ending runs.
                introtxtpic = Content.Load<Texture2D>("Overlays/introtxt_" + 5);
                IntroTxt = true;

            }
            else
            {
                // In a normal finish the player, the exit and the exit sound are all notified, and
                // reachedExit makes Update zero the timer.
                Player.OnReachedExit();
                exitReachedSound.Play();
                reachedExit = true;
                thisExit.atExit = true;
                thisExit.OnReachedExit();
            }
        }

        public void StartNewLife()
        {
            // The player returns to the bottom-centre start point saved by LoadStartTile.
            Player.Reset(start);
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Background layers are drawn in screen space, with the camera offset passed to them
            // rather than applied as a transform.
            spriteBatch.Begin();
            // Draw the background layers.
            {
                // Layers 0 to EntityLayer are drawn here, behind the world.
                for (int i = 0; i <= EntityLayer; ++i)
                    layers[i].Draw(spriteBatch, cameraPosition);
            }
            spriteBatch.End();



            ScrollCamera(spriteBatch.GraphicsDevice.Viewport);
            // The camera moves during Draw, just before it is used, and the world batch is
            // translated by the negative camera offset, so world coordinates are used for all
            // drawing below.
            Matrix cameraTransform = Matrix.CreateTranslation(-cameraPosition, -cameraPositionY, 0.0f);

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend,
                SpriteSortMode.Deferred, SaveStateMode.None, cameraTransform);

            // The visible world rectangle starts at the camera offset and spans the viewport.
            double xstart = Math.Floor(cameraPosition);
            double xend = xstart + spriteBatch.GraphicsDevice.Viewport.Width;

            double ystart = Math.Floor(cameraPositionY);
            double yend = ystart + spriteBatch.GraphicsDevice.Viewport.Height;

            // The box is widened by two tiles on each side so objects partly off screen are still
            // drawn. The vertical margin also uses Tile.Width.
            xstart -= 2 * Tile.Width;
            xend += 2 * Tile.Width;

            ystart -= 2 * Tile.Width;
            yend += 2 * Tile.Width;

            foreach (FallingBrick fallingbrick in fallingbricks)
            {
                if (fallingbrick.Position.X > xstart && fallingbrick.Position.X < xend &&
                    fallingbrick.Position.Y > ystart && fallingbrick.Position.Y < yend)
                {
                    fallingbrick.Draw(gameTime, spriteBatch);
                }
            }

            foreach (CrushingBrick crushing in crushes)
            {
                if (crushing.Position.X > xstart && crushing.Position.X < xend &&
                    crushing.Position.Y > ystart && crushing.Position.Y < yend)
                {
                    crushing.Draw(gameTime, spriteBatch);
                }
            }

            foreach (Mine bomb in mines)
            {
                if (bomb.Position.X > xstart && bomb.Position.X < xend &&
                    bomb.Position.Y > ystart && bomb.Position.Y < yend)
                {
                    bomb.Draw(gameTime, spriteBatch);
                }
            }


            foreach (Gem gem in gems)
            {
                if (gem.Position.X > xstart && gem.Position.X < xend &&
                    gem.Position.Y > ystart && gem.Position.Y < yend)
                {
                    gem.Draw(gameTime, spriteBatch);
                }
            }

            foreach (CrumbleTile crumbleT in crumbletiles)
            {
                if (crumbleT.Position.X > xstart && crumbleT.Position.X < xend &&
                    crumbleT.Position.Y > ystart && crumbleT.Position.Y < yend)
                {
                    crumbleT.Draw(gameTime, spriteBatch);
                }
            }

            foreach (MovingPlatform movingP in movingplatforms)
            {
                if (movingP.Position.X > xstart && movingP.Position.X < xend &&
                    movingP.Position.Y > ystart && movingP.Position.Y < yend)
                {
                    movingP.Draw(gameTime, spriteBatch);
                }
            }

            foreach (PushBlock pushed in pushblock)
            {
                if (pushed.Position.X > xstart && pushed.Position.X < xend &&
                    pushed.Position.Y > ystart && pushed.Position.Y < yend)
                {
                    pushed.Draw(gameTime, spriteBatch);
                }
            }

            foreach (LavaTile lava in lavatiles)
            {
                if (lava.Position.X > xstart && lava.Position.X < xend &&
                    lava.Position.Y > ystart && lava.Position.Y < yend)
                {
                    lava.Draw(gameTime, spriteBatch);
                }
            }


            foreach (Door door in doors)
            {
                if (door.Position.X > xstart && door.Position.X < xend &&
                    door.Position.Y > ystart && door.Position.Y < yend)
                {
                    door.Draw(gameTime, spriteBatch);
                }
            }

            foreach (Bridge brigde in bridges)
            {
                if (brigde.Position.X > xstart && brigde.Position.X < xend &&
                    brigde.Position.Y > ystart && brigde.Position.Y < yend)
                {
                    brigde.Draw(gameTime, spriteBatch);
                }
            }

            foreach (Switch switch1 in switches)
            {
                if (switch1.Position.X > xstart && switch1.Position.X < xend &&
                    switch1.Position.Y > ystart && switch1.Position.Y < yend)
                {
                    switch1.Draw(gameTime, spriteBatch);
                }
            }

            foreach (Enemy monster in enemies)
            {
                if (monster.Position.X > xstart && monster.Position.X < xend &&
                    monster.Position.Y > ystart && monster.Position.Y < yend)
                {
                    monster.Draw(gameTime, spriteBatch);
                }
            }

            // With deferred sorting, sprites appear in submission order, so tiles drawn after the
            // player cover him; the exit, final, sputniks, red army and missile are drawn over the
            // tiles. The player, exit and final are not culled.
            Player.Draw(gameTime, spriteBatch);
            DrawTiles(spriteBatch);
            thisExit.Draw(gameTime, spriteBatch);

            if (thelastlevel)
                theFinal.Draw(gameTime, spriteBatch);


            foreach (Sputnik sputni in sputnik)
            {
                if (sputni.Position.X > xstart && sputni.Position.X < xend &&
                    sputni.Position.Y > ystart && sputni.Position.Y < yend)
                {
                    sputni.Draw(gameTime, spriteBatch);
                }
            }

            // The red army and the missile are drawn without culling.
            redarmies[0].Draw(gameTime, spriteBatch);
            missile[0].Draw(gameTime, spriteBatch);

            spriteBatch.End();

            // The overlay batch has no camera transform, so wind, snow and the intro picture are
            // fixed to the screen. Snow appears only in world 3.
            spriteBatch.Begin();

            if (isInWind)
            {
                spriteBatch.Draw(wind1, wind1Pos, Color.White);
                spriteBatch.Draw(wind2, wind2Pos, Color.White);
            }

            if (CurentWorld == 3)
            {
                spriteBatch.Draw(snow1, snow1Pos, Color.White);
                spriteBatch.Draw(snow2, snow2Pos, Color.White);
            }

            if (IntroTxt)
            {
                spriteBatch.Draw(introtxtpic, new Vector2(0, 0), Color.White);
            }

            {
                // Layers after EntityLayer are drawn in front of everything; with the three layers
                // created in the constructor, this loop draws none.
                for (int i = EntityLayer+1; i < layers.Length; ++i)
                    layers[i].Draw(spriteBatch, cameraPosition);
            }
            spriteBatch.End();
        }



        private void ScrollCamera(Viewport viewport)
        {
            // The player may move inside the middle 30% of the view without scrolling. For
            // example, in a 1280 px wide view each margin is 448 px, so the camera moves only when
            // the player leaves the band from camera+448 to camera+832.
            const float ViewMargin = 0.35f;

            // Calculate the edges of the screen.
            float marginWidth = viewport.Width * ViewMargin;
            float marginLeft = cameraPosition + marginWidth;
            float marginRight = cameraPosition + viewport.Width - marginWidth;

            // Calculate the edges of the screen.
            float marginHeight = viewport.Height * ViewMargin;
            float marginTop = cameraPositionY + marginHeight;
            float marginBottom = cameraPositionY + viewport.Height - marginHeight;

            // Calculate how far to scroll when the player is near the edges of the screen.
            float cameraMovementX = 0;
            // The camera moves by exactly as much as the player has passed the margin, which keeps
            // him on its edge.
            if (Player.Position.X < marginLeft)
                cameraMovementX = Player.Position.X - marginLeft;
            else if (Player.Position.X > marginRight)
                cameraMovementX = Player.Position.X - marginRight;

            float cameraMovementY = 0;
            if (Player.Position.Y < marginTop)
                cameraMovementY = Player.Position.Y - marginTop;
            else if (Player.Position.Y > marginBottom)
                cameraMovementY = Player.Position.Y - marginBottom;

            // Update the camera position, but prevent scrolling off the ends of the level.
            float maxCameraPositionX = Tile.Width * Width - viewport.Width;
            // The camera is clamped so it never shows past the left or top of the level, or past
            // its right or bottom, where the level width or height minus the viewport size is the
            // limit.
            cameraPosition = MathHelper.Clamp(cameraPosition + cameraMovementX, 0.0f, maxCameraPositionX);

            float maxCameraPositionY = Tile.Height * Height - viewport.Height;
            cameraPositionY = MathHelper.Clamp(cameraPositionY + cameraMovementY, 0.0f, maxCameraPositionY);
        }

        private void DrawTiles(SpriteBatch spriteBatch)
        {
            // Only columns in view are drawn; rightTile is clamped to the last column so the loop
            // stays inside tiles. Every row is drawn.
            int leftTile = (int)Math.Floor(cameraPosition / Tile.Width);
            int rightTile = leftTile + spriteBatch.GraphicsDevice.Viewport.Width / Tile.Width;
            rightTile = Math.Min(rightTile, Width - 1);

            float height;

            for (int y = 0; y < Height; ++y)
            {
                for (int x = leftTile; x <= rightTile; ++x)
                {
                    Texture2D texture = tiles[x, y].Texture;
                    if (texture != null)
                    {
                        // Textures taller than a tile are lifted by the extra height so their
                        // bottom lines up with the bottom of their cell. For example, a texture 24
                        // px taller than Tile.Height moves up by 24/Tile.Height of a row before
                        // scaling by Tile.Size.
                        if (texture.Height>Tile.Height)
                        {
                            height = texture.Height - Tile.Height;
                        }
                        else
                        {
                            height = 0;
                        }

                        Vector2 position = new Vector2(x, y - height / Tile.Height) * Tile.Size;

                        spriteBatch.Draw(texture, position, Color.White);
                    }
                }
            }

        }

        private void HandleCollisionswPlayer(Rectangle BoundingRectangle)
        {
            Rectangle parta = BoundingRectangle;
            // isOnGround is cleared first, so only a vertical resolution against this block sets
            // it again.
            this.Player.isOnGround = false;

            float previousBottom = parta.Bottom;

            // The depth is measured from the player's rectangle against the block and added to the
            // player's position, which moves the player out of the block.
            Vector2 depth = this.Player.BoundingRectangle.GetIntersectionDepth(parta);

            // Resolve the collision along the shallow axis.
            if (depth != Vector2.Zero)
            {
                float absDepthX = Math.Abs(depth.X);
                float absDepthY = Math.Abs(depth.Y);

                // When the vertical overlap is smaller, the player is marked on the ground and
                // moved by depth.Y. Otherwise the player is pushed out sideways by depth.X, which
                // is how the block stops him.
                if (absDepthY < absDepthX)
                {
                    // Ignore platforms, unless we are on the ground.
                    if (previousBottom >= parta.Top )
                        this.Player.isOnGround = true;

                    // Resolve the collision along the Y axis.
                    if (this.Player.IsOnGround)
                    {
                        this.Player.Position = new Vector2(this.Player.Position.X, this.Player.Position.Y + depth.Y);
                        parta = BoundingRectangle;
                    }
                }
                else // Resolve the collision along the X axis.
                {
                    this.Player.Position = new Vector2(this.Player.Position.X + depth.X, this.Player.Position.Y);
                    parta = BoundingRectangle;
                }
            }

            // Perform further collisions with the new bounds.
            previousBottom = parta.Bottom;
        }

        private void HandleCollisionswObject(Rectangle BoundingRectangle, Rectangle BoundingRectangle2, PushBlock push)
        {
            Rectangle parta = BoundingRectangle;

            float previousBottom = parta.Bottom;

            // Here the depth is measured from the other block against the pushing block and added
            // to the other block, so the block being pushed into is moved out along the shallower
            // axis.
            Vector2 depth = BoundingRectangle2.GetIntersectionDepth(parta);

            // Resolve the collision along the shallow axis.
            if (depth != Vector2.Zero)
            {
                float absDepthX = Math.Abs(depth.X);
                float absDepthY = Math.Abs(depth.Y);

                if (absDepthY < absDepthX)
                {
                    push.Position = push.Position + new Vector2(0, depth.Y);
                    parta = BoundingRectangle;

                }
                else // Resolve the collision along the X axis.
                {
                    push.Position = push.Position + new Vector2(depth.X, 0);
                    parta = BoundingRectangle;


                }
            }

            // Perform further collisions with the new bounds.
            previousBottom = parta.Bottom;
        }

        private void HandleCollisionswObject2(Rectangle BoundingRectangle, Rectangle BoundingRectangle2, PushBlock push)
        {
            Rectangle parta = BoundingRectangle2;

            float previousBottom = parta.Bottom;

            // The roles are reversed from HandleCollisionswObject: the pushing block's depth
            // against the bridge is added to the pushing block itself, so the bridge stays in
            // place and the block is moved off it.
            Vector2 depth = BoundingRectangle.GetIntersectionDepth(parta);

            // Resolve the collision along the shallow axis.
            if (depth != Vector2.Zero)
            {
                float absDepthX = Math.Abs(depth.X);
                float absDepthY = Math.Abs(depth.Y);

                if (absDepthY < absDepthX)
                {
                    push.Position = push.Position + new Vector2(0, depth.Y);
                    parta = BoundingRectangle2;

                }
                else // Resolve the collision along the X axis.
                {
                    push.Position = push.Position + new Vector2(depth.X, 0);
                    parta = BoundingRectangle2;


                }
            }

            // Perform further collisions with the new bounds.
            previousBottom = parta.Bottom;
        }
    }
}
