/*
 * Turns single cells of a level layout into game objects. Each loader takes grid coordinates and
 * converts them to world space with GetBounds. It then appends a door, trap, enemy, event block,
 * gem or scenery piece to the matching collection on the Level, and returns a Tile with no texture
 * for that cell. Exit doors also record a waypoint, portal, store gate, level gate or exit
 * position in fields chosen by door type. Ammo gems call LoadTrapTile to place their trap, and
 * store and level gates call LoadBackgroundTile to place a filler sprite. GetCollision, Width and
 * Height read the m_tiles grid, so that array must be assigned before they are used.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using SirBobsAdventure.Main.Traps;

namespace SirBobsAdventure
{
    /// <summary>
    /// A uniform grid of tiles with collections of gems, enemies, traps,
    /// doors and scenery layers.
    /// </summary>

    // Level is responsible for holding all game objects and data relevant to the current
    // level. This includes any tiles loaded from the file, as well as all other
    // active game objects.
    partial class Level : GameScreen
    {
        #region Level Loading

        /// <summary>
        /// Loads a tile from an exit door using door types between 1 and 999.
        /// </summary>
        /// <param name="x">X - Position</param>
        /// <param name="y">Y - Position</param>
        /// <param name="doorType">The door type that selects which exit, gate, portal or waypoint is set.</param>
        /// <returns></returns>
        private Tile LoadExitTile(int x, int y, int doorType)
        {
            #region Variable Declarations

            // Rectangles
            const int ENTER_LEVEL_RECTANGLE_HEIGHT = 20;
            // The entry rectangle is 20 by 20 world units. With the offsets (-20, -15) it sits
            // just left of the gate point, reaching from 15 units above that point to 5 units
            // below it.
            const int ENTER_LEVEL_RECTANGLE_WIDTH = 20;
            const int ENTER_LEVEL_RECTANGLE_X = -20;
            const int ENTER_LEVEL_RECTANGLE_Y = -15;

            #endregion // Variable Declarations

            #region Knowledge Tower Level assignment and anoxious hallway waypoints

            // The if/else-if chain runs unbroken across all the regions below and ends in the
            // m_exit fallback, so exactly one branch runs per call. Codes 901 to 910 store the
            // center of this tile in m_wayPoint_A through m_wayPoint_J, in order. Any code the
            // chain does not list, such as 0, 50, 150 or 999, lands in the final else and sets
            // m_exit. If two cells share a code, the later call overwrites the field.
            if (doorType == 901) m_wayPoint_A = GetBounds(x, y).Center;
            else if (doorType == 902) m_wayPoint_B = GetBounds(x, y).Center;
            else if (doorType == 903) m_wayPoint_C = GetBounds(x, y).Center;
            else if (doorType == 904) m_wayPoint_D = GetBounds(x, y).Center;
            else if (doorType == 905) m_wayPoint_E = GetBounds(x, y).Center;
            else if (doorType == 906) m_wayPoint_F = GetBounds(x, y).Center;
            else if (doorType == 907) m_wayPoint_G = GetBounds(x, y).Center;
            else if (doorType == 908) m_wayPoint_H = GetBounds(x, y).Center;
            else if (doorType == 909) m_wayPoint_I = GetBounds(x, y).Center;
            else if (doorType == 910) m_wayPoint_J = GetBounds(x, y).Center;

            #endregion //Knowledge Tower Level assignment and anoxious hallway waypoints

            #region Store Exits

            else if (doorType == 201)
            {
                // Unlike waypoints and portals, which use the center of their own tile, a gate
                // point is the top-left corner of the tile one column to the right (x + 1). That
                // is the top of this tile's right edge.
                m_storegate_01 = GetBounds(x + 1, y).Location;
                // Worked example: if the gate point is (640, 320), the rectangle is X = 620, Y =
                // 305, width 20, height 20. It covers x 620 to 640 and y 305 to 325, so it ends
                // exactly at the gate point's x.
                m_enterstore_01 = new Rectangle(m_storegate_01.X + ENTER_LEVEL_RECTANGLE_X,
                                                m_storegate_01.Y + ENTER_LEVEL_RECTANGLE_Y,
                                                ENTER_LEVEL_RECTANGLE_WIDTH,
                                                ENTER_LEVEL_RECTANGLE_HEIGHT);
                // The filler is added to m_backgrounds at this cell. The Tile that
                // LoadBackgroundTile returns is discarded, because this method builds and returns
                // its own tile at the end. Store 201 uses grass, 202 desert and 203 stone.
                LoadBackgroundTile(x, y, "GrassFiller");
            }
            else if (doorType == 202)
            {
                m_storegate_02 = GetBounds(x + 1, y).Location;
                m_enterstore_02 = new Rectangle(m_storegate_02.X + ENTER_LEVEL_RECTANGLE_X,
                                                m_storegate_02.Y + ENTER_LEVEL_RECTANGLE_Y,
                                                ENTER_LEVEL_RECTANGLE_WIDTH,
                                                ENTER_LEVEL_RECTANGLE_HEIGHT);
                // Second store gate; same rectangle layout as 201, with a desert filler instead of
                // grass.
                LoadBackgroundTile(x, y, "DesertFiller");
            }
            else if (doorType == 203)
            {
                m_storegate_03 = GetBounds(x + 1, y).Location;
                m_enterstore_03 = new Rectangle(m_storegate_03.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_storegate_03.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                // Third store gate; same rectangle layout, with a stone filler.
                LoadBackgroundTile(x, y, "StoneFiller");
            }


            #endregion //Store Exits

            #region Level Gate Load Tiles

            else if (doorType == 1)
            {
                // Level gates 1 to 30 repeat the store-gate pattern. Each has its own
                // m_levelgateNN point and m_enterlevelNN rectangle. Only the filler changes: grass
                // for 1 to 10, desert for 11 to 20, stone for 21 to 30.
                m_levelgate01 = GetBounds(x + 1, y).Location;
                m_enterlevel01 = new Rectangle(m_levelgate01.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate01.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "GrassFiller");
            }
            else if (doorType == 2)
            {
                m_levelgate02 = GetBounds(x + 1, y).Location;
                m_enterlevel02 = new Rectangle(m_levelgate02.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate02.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "GrassFiller");
            }
            else if (doorType == 3)
            {
                m_levelgate03 = GetBounds(x + 1, y).Location;
                m_enterlevel03 = new Rectangle(m_levelgate03.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate03.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "GrassFiller");
            }
            else if (doorType == 4)
            {
                m_levelgate04 = GetBounds(x + 1, y).Location;
                m_enterlevel04 = new Rectangle(m_levelgate04.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate04.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "GrassFiller");
            }
            else if (doorType == 5)
            {
                m_levelgate05 = GetBounds(x + 1, y).Location;
                m_enterlevel05 = new Rectangle(m_levelgate05.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate05.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "GrassFiller");
            }
            else if (doorType == 6)
            {
                m_levelgate06 = GetBounds(x + 1, y).Location;
                m_enterlevel06 = new Rectangle(m_levelgate06.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate06.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "GrassFiller");
            }
            else if (doorType == 7)
            {
                m_levelgate07 = GetBounds(x + 1, y).Location;
                m_enterlevel07 = new Rectangle(m_levelgate07.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate07.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "GrassFiller");
            }
            else if (doorType == 8)
            {
                m_levelgate08 = GetBounds(x + 1, y).Location;
                m_enterlevel08 = new Rectangle(m_levelgate08.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate08.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "GrassFiller");
            }
            else if (doorType == 9)
            {
                m_levelgate09 = GetBounds(x + 1, y).Location;
                m_enterlevel09 = new Rectangle(m_levelgate09.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate09.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "GrassFiller");
            }
            else if (doorType == 10)
            {
                m_levelgate10 = GetBounds(x + 1, y).Location;
                m_enterlevel10 = new Rectangle(m_levelgate10.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate10.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "GrassFiller");
            }
            else if (doorType == 11)
            {
                m_levelgate11 = GetBounds(x + 1, y).Location;
                m_enterlevel11 = new Rectangle(m_levelgate11.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate11.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                // First of the desert-filler gates; codes 11 through 20 all add DesertFiller.
                LoadBackgroundTile(x, y, "DesertFiller");
            }
            else if (doorType == 12)
            {
                m_levelgate12 = GetBounds(x + 1, y).Location;
                m_enterlevel12 = new Rectangle(m_levelgate12.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate12.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "DesertFiller");
            }
            else if (doorType == 13)
            {
                m_levelgate13 = GetBounds(x + 1, y).Location;
                m_enterlevel13 = new Rectangle(m_levelgate13.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate13.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "DesertFiller");
            }
            else if (doorType == 14)
            {
                m_levelgate14 = GetBounds(x + 1, y).Location;
                m_enterlevel14 = new Rectangle(m_levelgate14.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate14.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "DesertFiller");
            }
            else if (doorType == 15)
            {
                m_levelgate15 = GetBounds(x + 1, y).Location;
                m_enterlevel15 = new Rectangle(m_levelgate15.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate15.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "DesertFiller");
            }
            else if (doorType == 16)
            {
                m_levelgate16 = GetBounds(x + 1, y).Location;
                m_enterlevel16 = new Rectangle(m_levelgate16.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate16.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "DesertFiller");
            }
            else if (doorType == 17)
            {
                m_levelgate17 = GetBounds(x + 1, y).Location;
                m_enterlevel17 = new Rectangle(m_levelgate17.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate17.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "DesertFiller");
            }
            else if (doorType == 18)
            {
                m_levelgate18 = GetBounds(x + 1, y).Location;
                m_enterlevel18 = new Rectangle(m_levelgate18.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate18.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "DesertFiller");
            }
            else if (doorType == 19)
            {
                m_levelgate19 = GetBounds(x + 1, y).Location;
                m_enterlevel19 = new Rectangle(m_levelgate19.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate19.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "DesertFiller");
            }
            else if (doorType == 20)
            {
                m_levelgate20 = GetBounds(x + 1, y).Location;
                m_enterlevel20 = new Rectangle(m_levelgate20.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate20.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "DesertFiller");
            }
            else if (doorType == 21)
            {
                m_levelgate21 = GetBounds(x + 1, y).Location;
                m_enterlevel21 = new Rectangle(m_levelgate21.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate21.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                // First of the stone-filler gates; codes 21 through 30 all add StoneFiller.
                LoadBackgroundTile(x, y, "StoneFiller");
            }
            else if (doorType == 22)
            {
                m_levelgate22 = GetBounds(x + 1, y).Location;
                m_enterlevel22 = new Rectangle(m_levelgate22.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate22.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "StoneFiller");
            }
            else if (doorType == 23)
            {
                m_levelgate23 = GetBounds(x + 1, y).Location;
                m_enterlevel23 = new Rectangle(m_levelgate23.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate23.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "StoneFiller");
            }
            else if (doorType == 24)
            {
                m_levelgate24 = GetBounds(x + 1, y).Location;
                m_enterlevel24 = new Rectangle(m_levelgate24.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate24.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "StoneFiller");
            }
            else if (doorType == 25)
            {
                m_levelgate25 = GetBounds(x + 1, y).Location;
                m_enterlevel25 = new Rectangle(m_levelgate25.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate25.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "StoneFiller");
            }
            else if (doorType == 26)
            {
                m_levelgate26 = GetBounds(x + 1, y).Location;
                m_enterlevel26 = new Rectangle(m_levelgate26.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate26.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "StoneFiller");
            }
            else if (doorType == 27)
            {
                m_levelgate27 = GetBounds(x + 1, y).Location;
                m_enterlevel27 = new Rectangle(m_levelgate27.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate27.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "StoneFiller");
            }
            else if (doorType == 28)
            {
                m_levelgate28 = GetBounds(x + 1, y).Location;
                m_enterlevel28 = new Rectangle(m_levelgate28.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate28.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "StoneFiller");
            }
            else if (doorType == 29)
            {
                m_levelgate29 = GetBounds(x + 1, y).Location;
                m_enterlevel29 = new Rectangle(m_levelgate29.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate29.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "StoneFiller");
            }
            else if (doorType == 30)
            {
                m_levelgate30 = GetBounds(x + 1, y).Location;
                m_enterlevel30 = new Rectangle(m_levelgate30.X + ENTER_LEVEL_RECTANGLE_X,
                                             m_levelgate30.Y + ENTER_LEVEL_RECTANGLE_Y,
                                             ENTER_LEVEL_RECTANGLE_WIDTH,
                                             ENTER_LEVEL_RECTANGLE_HEIGHT);
                LoadBackgroundTile(x, y, "StoneFiller");
            }

            #endregion //Level Gate Load Tiles

            #region Anoxious Hallway Portals


            else if (doorType == 100) m_portal_A = GetBounds(x, y).Center;
            else if (doorType == 101) m_portal_B = GetBounds(x, y).Center;
            else if (doorType == 102) m_portal_C = GetBounds(x, y).Center;
            else if (doorType == 103) m_portal_D = GetBounds(x, y).Center;
            else if (doorType == 104) m_portal_E = GetBounds(x, y).Center;
            else if (doorType == 105) m_portal_F = GetBounds(x, y).Center;
            else if (doorType == 106) m_portal_G = GetBounds(x, y).Center;
            else if (doorType == 107) m_portal_H = GetBounds(x, y).Center;
            else if (doorType == 108) m_portal_I = GetBounds(x, y).Center;
            else if (doorType == 109) m_portal_J = GetBounds(x, y).Center;
            else if (doorType == 110) m_portal_K = GetBounds(x, y).Center;
            else if (doorType == 111) m_portal_L = GetBounds(x, y).Center;
            else if (doorType == 112) m_portal_M = GetBounds(x, y).Center;
            else if (doorType == 113) m_portal_N = GetBounds(x, y).Center;
            else if (doorType == 114) m_portal_O = GetBounds(x, y).Center;
            else if (doorType == 115) m_portal_P = GetBounds(x, y).Center;
            else if (doorType == 116) m_portal_Q = GetBounds(x, y).Center;
            else if (doorType == 117) m_portal_R = GetBounds(x, y).Center;
            else if (doorType == 118) m_portal_S = GetBounds(x, y).Center;
            else if (doorType == 119) m_portal_T = GetBounds(x, y).Center;
            else if (doorType == 120) m_portal_U = GetBounds(x, y).Center;
            else if (doorType == 121) m_portal_V = GetBounds(x, y).Center;
            else if (doorType == 122) m_portal_W = GetBounds(x, y).Center;
            else if (doorType == 123) m_portal_X = GetBounds(x, y).Center;
            else if (doorType == 124) m_portal_Y = GetBounds(x, y).Center;
            else if (doorType == 125) m_portal_Z = GetBounds(x, y).Center;
            else m_exit = GetBounds(x, y).Center;

            #endregion //Anoxious Hallway Portals

            #region Doors
            // Every doorType reaches this point, including waypoints, portals and the m_exit
            // fallback, so each door code also adds a Door to m_doors and passes doorType on to
            // it. Portal codes 100 to 125 above map in order to m_portal_A through m_portal_Z,
            // each at its tile's center. The Door itself is placed at GetBottomCenter of the same
            // bounds, not at the center.
            Vector2 location = GetBounds(x, y).GetBottomCenter();
            m_doors.Add(new Door(this, new Vector2(location.X, location.Y), doorType));
            // The cell's Tile has no texture and is Passable, so GetCollision never reports a door
            // cell as blocking. The door exists only as the Door object in m_doors.
            return new Tile(null, TileCollision.Passable, x, y);
            #endregion //Doors
        }

        /// <summary>
        /// Loads traps into the game and adds them
        /// to the traps collection.
        /// </summary>
        /// <param name="x">X - Position</param>
        /// <param name="y">Y - Position</param>
        /// <param name="trapType">
        /// Which trap constant will you be using?
        /// </param>
        /// <returns>
        /// A new tile with the type of passable
        /// </returns>
        private Tile LoadTrapTile(int x, int y, string trapType)
        {
            // Traps use the same bottom-center anchor as doors, enemies and scenery; only gems use
            // the tile center.
            Vector2 location = GetBounds(x, y).GetBottomCenter();

            // The match is exact and case-sensitive, as a C# string switch is. "timebomb" or "Time
            // Bomb" would fall to the default case.
            switch (trapType)
            {
                // Each case builds its trap at the computed position and appends it to m_traps.
                // Nothing else about the trap is configured here.
                case "Brainrecharge":
                    m_traps.Add(new DeployBrainrecharge(this, new Vector2(location.X, location.Y)));
                    break;
                case "Phaseshift":
                    m_traps.Add(new DeployPhaseshift(this, new Vector2(location.X, location.Y)));
                    break;
                case "Fan":
                    m_traps.Add(new DeployFan(this, new Vector2(location.X, location.Y)));
                    break;
                case "Flashlight":
                    m_traps.Add(new DeployFlashlight(this, new Vector2(location.X, location.Y)));
                    break;
                case "Hoverboard":
                    m_traps.Add(new DeployHoverboard(this, new Vector2(location.X, location.Y)));
                    break;
                case "Cloud":
                    m_traps.Add(new DeployCloud(this, new Vector2(location.X, location.Y)));
                    break;
                case "Umbrella":
                    m_traps.Add(new DeployUmbrella(this, new Vector2(location.X, location.Y)));
                    break;
                case "Stop":
                    m_traps.Add(new DeployStop(this, new Vector2(location.X, location.Y)));
                    break;
                case "Ladder":
                    m_traps.Add(new DeployLadder(this, new Vector2(location.X, location.Y)));
                    break;
                // This is the only case whose class lacks the Deploy prefix. LoadGemTile reaches
                // it through the BombAmmo gem type.
                case "TimeBomb":
                    m_traps.Add(new TimeBomb(this, new Vector2(location.X, location.Y)));
                    break;
                default:
                    // An unlisted name throws, and so does null, because a null string goes to the
                    // default case. The exception leaves this method, so the cell gets no Tile
                    // from it.
                    throw new NotSupportedException("This trap type is not supported.");
            }

            // When LoadGemTile is the caller, this Tile is discarded and the gem's own Tile is
            // used for the cell.
            return new Tile(null, TileCollision.Passable, x, y);
        }

        /// <summary>
        /// Loads an enemy tile.
        /// </summary>
        private Tile LoadEnemyTile(int x, int y, string enemyType, bool isAngry, bool isPassive, bool isAsleep)
        {
            // Enemies stand on the bottom center of their tile, the same anchor the doors and
            // traps use.
            Vector2 location = GetBounds(x, y).GetBottomCenter();
            // enemyType and the three flags go to Enemy unchanged. No combination of isAngry,
            // isPassive and isAsleep is checked or rejected here.
            m_enemies.Add(new Enemy(this, location, enemyType, isAngry, isPassive, isAsleep));

            return new Tile(null, TileCollision.Passable, x, y);
        }

        /// <summary>
        /// Adds an EventBlock of the given type and marks the cell as Destructible.
        /// </summary>
        private Tile LoadEventBlockTile(int x, int y, string eventBlockType)
        {
            // Same bottom-center anchor as the other object loaders.
            Vector2 location = GetBounds(x, y).GetBottomCenter();
            m_eventBlocks.Add(new EventBlock(this, location, eventBlockType));

            // This is the only loader here that returns a non-Passable tile. GetCollision reports
            // Destructible for this cell, so the cell's collision differs from every other object
            // cell.
            return new Tile(null, TileCollision.Destructible, x, y);
        }

        /// <summary>
        /// Loads a power-up tile as a gem and, for trap power-ups, the matching trap.
        /// </summary>
        private Tile LoadGemTile(int x, int y, int gemType)
        {
            // Gems are centered in their tile instead of sitting on its bottom edge. The Point is
            // turned into a Vector2 for the Gem constructor.
            Point center = GetBounds(x, y).Center;
            // The raw int gemType is stored on the gem. The Gem is added for every type, before
            // any trap is placed.
            m_gems.Add(new Gem(this, new Vector2(center.X, center.Y), true, gemType));

            // Each ammo gem type also places the trap it matches on the same cell, so that cell
            // holds both a Gem in m_gems and a trap in m_traps. BombAmmo maps to TimeBomb. A gem
            // type that is not an ammo type adds only the Gem.
            if(gemType == (int)Gem.GemType.BombAmmo) LoadTrapTile(x, y, "TimeBomb");
            if(gemType == (int)Gem.GemType.BrainrechargeAmmo) LoadTrapTile(x, y, "Brainrecharge");
            if(gemType == (int)Gem.GemType.PhaseshiftAmmo) LoadTrapTile(x, y, "Phaseshift");
            if(gemType == (int)Gem.GemType.FanAmmo) LoadTrapTile(x, y, "Fan");
            if(gemType == (int)Gem.GemType.FlashlightAmmo) LoadTrapTile(x, y, "Flashlight");
            if(gemType == (int)Gem.GemType.HoverboardAmmo) LoadTrapTile(x, y, "Hoverboard");
            if(gemType == (int)Gem.GemType.CloudAmmo) LoadTrapTile(x, y, "Cloud");
            if(gemType == (int)Gem.GemType.UmbrellaAmmo) LoadTrapTile(x, y, "Umbrella");
            if(gemType == (int)Gem.GemType.StopAmmo) LoadTrapTile(x, y, "Stop");
            if(gemType == (int)Gem.GemType.LadderAmmo) LoadTrapTile(x, y, "Ladder");

            // This Tile, not the one returned by LoadTrapTile, becomes the cell's tile.
            return new Tile(null, TileCollision.Passable, x, y);
        }

        /// <summary>
        /// Adds a foreground sprite. The "MapCloud" name is first swapped for one of the phase
        /// sprites, chosen at random.
        /// </summary>
        private Tile LoadForegroundTile(int x, int y, string foregroundSprite)
        {
            #region Foreground Code for Map Cloud
            //Map Cloud is assigned a random number that will designate which phase of disappearance it is in.
            if (foregroundSprite == "MapCloud")
            {
                // Random.Next(0, 5) returns 0 to 4 inclusive. The result is kept in the field
                // m_randomCloud, so it still holds the last cloud's roll after this call.
                m_randomCloud = m_random.Next(0, 5);

                // 0 and 1 both give MapCloudPhase1, so phase 1 has a 2 in 5 chance. 2, 3 and 4
                // each give phases 2, 3 and 4 with 1 in 5 each. For example, a roll of 3 fails the
                // first two tests and selects MapCloudPhase3.
                if (m_randomCloud >= 0 && m_randomCloud <= 1) foregroundSprite = "MapCloudPhase1";
                else if (m_randomCloud > 1 && m_randomCloud <= 2) foregroundSprite = "MapCloudPhase2";
                else if (m_randomCloud > 2 && m_randomCloud <= 3) foregroundSprite = "MapCloudPhase3";
                else if (m_randomCloud > 3 && m_randomCloud <= 4) foregroundSprite = "MapCloudPhase4";
                else foregroundSprite = "MapCloudPhase5";
            }
            #endregion

            // Any sprite name other than MapCloud is used unchanged, including the phase names.
            Vector2 location = GetBounds(x, y).GetBottomCenter();
            // Foregrounds go into their own collection, separate from m_middlegrounds and
            // m_backgrounds.
            m_foregrounds.Add(new Foreground(this, new Vector2(location.X, location.Y), foregroundSprite));

            return new Tile(null, TileCollision.Passable, x, y);
        }

        /// <summary>
        /// Adds a middleground sprite; the cell stays Passable.
        /// </summary>
        private Tile LoadMiddlegroundTile(int x, int y, string middlegroundSprite)
        {
            // Same bottom-center anchor as foregrounds and backgrounds.
            Vector2 location = GetBounds(x, y).GetBottomCenter();
            // The sprite name is passed through as given, with no random substitution.
            m_middlegrounds.Add(new Middleground(this, new Vector2(location.X, location.Y), middlegroundSprite));

            return new Tile(null, TileCollision.Passable, x, y);
        }

        /// <summary>
        /// Adds a background sprite. Store and level gates in LoadExitTile also call this to place
        /// their filler at the door cell.
        /// </summary>
        private Tile LoadBackgroundTile(int x, int y, string backgroundSprite)
        {
            // The background sits on the bottom center of its tile, like the other layers.
            Vector2 location = GetBounds(x, y).GetBottomCenter();
            // The background is appended in call order, so a gate's filler follows any backgrounds
            // added before it.
            m_backgrounds.Add(new Background(this, new Vector2(location.X, location.Y), backgroundSprite));

            return new Tile(null, TileCollision.Passable, x, y);
        }
        #endregion

        /// <summary>
        /// Unloads the level content.
        /// </summary>
        public void Dispose()
        {
            // ContentManager.Unload disposes every asset the manager loaded. Objects in these
            // collections that hold such assets must not draw or use them after Dispose.
            Content.Unload();
        }

        /// <summary>
        /// Gets the collision mode of the tile at a particular location.
        /// This method handles tiles outside of the levels boundries by making it
        /// impossible to escape past the left or right edges, but allowing things
        /// to jump beyond the top of the level and fall off the bottom.
        /// </summary>
        public TileCollision GetCollision(int x, int y)
        {
            // The x test runs first, so a cell outside both ranges counts as Impassable. Examples:
            // (-1, 5) is Impassable, (3, -2) is Passable, and (-1, -1) is Impassable.
            if (x < 0 || x >= Width)
                return TileCollision.Impassable;
            // Out-of-range rows are Passable, whether above the top (y < 0) or below the bottom (y
            // >= Height).
            if (y < 0 || y >= Height)
                return TileCollision.Passable;

            // This is reached only for in-range coordinates. The grid is indexed column first, as
            // [x, y].
            return m_tiles[x, y].Collision;
        }

        /// <summary>
        /// Gets the bounding rectangle of a tile in world space.
        /// </summary>        
        public Rectangle GetBounds(int x, int y)
        {
            // Maps grid coordinates to world space by scaling with the tile size. For example,
            // with 40-by-32 tiles, cell (3, 2) gives X 120, Y 64, width 40, height 32. Negative or
            // out-of-range coordinates are not checked and simply give rectangles outside the
            // level.
            return new Rectangle(x * Tile.Width, y * Tile.Height, Tile.Width, Tile.Height);
        }

        /// <summary>
        /// Width of level measured in tiles.
        /// </summary>
        public int Width
        {
            // Dimension 0 holds x because m_tiles is indexed [x, y]. This throws if m_tiles has
            // not been assigned yet.
            get { return m_tiles.GetLength(0); }
        }

        /// <summary>
        /// Height of the level measured in tiles.
        /// </summary>
        public int Height
        {
            // Dimension 1 holds y, the row count used by GetCollision's vertical range test.
            get { return m_tiles.GetLength(1); }
        }
    }
}
