/*
 * Builds the Tile for one grid cell of a level from a texture base name, a collision kind and cell
 * coordinates. LoadVarietyTile runs first. It may add extra background, middleground or foreground
 * tiles at the same cell, record platform and spike-ceiling cells in position lists, and make map
 * path pieces impassable while their gate flags are incomplete. It then picks a random texture
 * variant and passes it to LoadTile, which loads the texture from the "Tiles/" content folder.
 * LoadStartTile handles the single start cell: it creates the player at the cell's bottom centre,
 * or on the world map at the gate matching m_previousLevel, and returns a passable tile with no
 * texture. Shared state includes m_random, the gate completion flags, the position lists and
 * m_player.
 */
#region Using Statements

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

#endregion

namespace SirBobsAdventure
{
    /// <summary>
    /// A uniform grid of tiles with collections of gems and enemies.
    /// The level owns the player and controls the game's win and lose
    /// conditions as well as scoring.
    /// </summary>
    partial class Level : GameScreen
    {
        #region Loading

        /// <summary>
        /// Instantiates a block and sets it as a valid block to land on.
        /// </summary>
        private Tile LoadTile(string name, TileCollision collision, int x, int y)
        {
            // Defaults the effect to TileEffect.Normal, so plain tiles and effect tiles are built
            // through the same five-argument overload.
            return LoadTile(name, collision, x, y, TileEffect.Normal);
        }
        
        private Tile LoadTile(string name, TileCollision collision, int x, int y, TileEffect type)
        {
            // The content asset is "Tiles/" plus the full name, so the name must already carry any
            // variant index: for example "GrassA2" loads "Tiles/GrassA2". A name with no matching
            // asset makes Content.Load throw a ContentLoadException.
            return new Tile(Content.Load<Texture2D>("Tiles/" + name), collision, x, y, type);
        }

        /// <summary>
        /// Instantiates a block for which one of several different graphics will be selected.
        /// </summary>
        private Tile LoadVarietyTile(string baseName, int variationCount, TileCollision collision, int x, int y)
        {
            // Every horizontal path piece (Right or Left, at any difficulty, with or without an A
            // to E suffix) gets a "BridgeX" background tile at the same cell. These checks are
            // separate ifs, not else-ifs, so one name can add several layers and still reach the
            // tile creation at the end.
            if (baseName == "MapTiles/EasyPathUnlockedRight" || baseName == "MapTiles/EasyPathUnlockedLeft" || baseName == "MapTiles/EasyPathUnlockedRightA" || baseName == "MapTiles/EasyPathUnlockedLeftA" || baseName == "MapTiles/EasyPathUnlockedRightB" || baseName == "MapTiles/EasyPathUnlockedLeftB" || baseName == "MapTiles/EasyPathUnlockedRightC" || baseName == "MapTiles/EasyPathUnlockedLeftC" || baseName == "MapTiles/EasyPathUnlockedRightD" || baseName == "MapTiles/EasyPathUnlockedLeftD" || baseName == "MapTiles/EasyPathUnlockedRightE" || baseName == "MapTiles/EasyPathUnlockedLeftE" || baseName == "MapTiles/MediumPathUnlockedRight" || baseName == "MapTiles/MediumPathUnlockedLeft" || baseName == "MapTiles/MediumPathUnlockedRightA" || baseName == "MapTiles/MediumPathUnlockedLeftA" || baseName == "MapTiles/MediumPathUnlockedRightB" || baseName == "MapTiles/MediumPathUnlockedLeftB" || baseName == "MapTiles/MediumPathUnlockedRightC" || baseName == "MapTiles/MediumPathUnlockedLeftC" || baseName == "MapTiles/MediumPathUnlockedRightD" || baseName == "MapTiles/MediumPathUnlockedLeftD" || baseName == "MapTiles/MediumPathUnlockedRightE" || baseName == "MapTiles/MediumPathUnlockedLeftE" || baseName == "MapTiles/HardPathUnlockedRight" || baseName == "MapTiles/HardPathUnlockedLeft" || baseName == "MapTiles/HardPathUnlockedRightA" || baseName == "MapTiles/HardPathUnlockedLeftA" || baseName == "MapTiles/HardPathUnlockedRightB" || baseName == "MapTiles/HardPathUnlockedLeftB" || baseName == "MapTiles/HardPathUnlockedRightC" || baseName == "MapTiles/HardPathUnlockedLeftC" || baseName == "MapTiles/HardPathUnlockedRightD" || baseName == "MapTiles/HardPathUnlockedLeftD" || baseName == "MapTiles/HardPathUnlockedRightE" || baseName == "MapTiles/HardPathUnlockedLeftE")
                LoadBackgroundTile(x, y, "BridgeX");
            // Every vertical path piece (Top or Bottom, at any difficulty, with or without a
            // suffix) gets a "BridgeY" background tile the same way. Names with no letter suffix
            // only get this bridge layer, because they match none of the lock groups below.
            if (baseName == "MapTiles/EasyPathUnlockedTop" || baseName == "MapTiles/EasyPathUnlockedBottom" || baseName == "MapTiles/EasyPathUnlockedTopA" || baseName == "MapTiles/EasyPathUnlockedBottomA" || baseName == "MapTiles/EasyPathUnlockedTopB" || baseName == "MapTiles/EasyPathUnlockedBottomB" || baseName == "MapTiles/EasyPathUnlockedTopC" || baseName == "MapTiles/EasyPathUnlockedBottomC" || baseName == "MapTiles/EasyPathUnlockedTopD" || baseName == "MapTiles/EasyPathUnlockedBottomD" || baseName == "MapTiles/EasyPathUnlockedTopE" || baseName == "MapTiles/EasyPathUnlockedBottomE" || baseName == "MapTiles/MediumPathUnlockedTop" || baseName == "MapTiles/MediumPathUnlockedBottom" || baseName == "MapTiles/MediumPathUnlockedTopA" || baseName == "MapTiles/MediumPathUnlockedBottomA" || baseName == "MapTiles/MediumPathUnlockedTopB" || baseName == "MapTiles/MediumPathUnlockedBottomB" || baseName == "MapTiles/MediumPathUnlockedTopC" || baseName == "MapTiles/MediumPathUnlockedBottomC" || baseName == "MapTiles/MediumPathUnlockedTopD" || baseName == "MapTiles/MediumPathUnlockedBottomD" || baseName == "MapTiles/MediumPathUnlockedTopE" || baseName == "MapTiles/MediumPathUnlockedBottomE" || baseName == "MapTiles/HardPathUnlockedTop" || baseName == "MapTiles/HardPathUnlockedBottom" || baseName == "MapTiles/HardPathUnlockedTopA" || baseName == "MapTiles/HardPathUnlockedBottomA" || baseName == "MapTiles/HardPathUnlockedTopB" || baseName == "MapTiles/HardPathUnlockedBottomB" || baseName == "MapTiles/HardPathUnlockedTopC" || baseName == "MapTiles/HardPathUnlockedBottomC" || baseName == "MapTiles/HardPathUnlockedTopD" || baseName == "MapTiles/HardPathUnlockedBottomD" || baseName == "MapTiles/HardPathUnlockedTopE" || baseName == "MapTiles/HardPathUnlockedBottomE")
            LoadBackgroundTile(x, y, "BridgeY");

            // Easy group A stays locked until gates 01, 02 and 03 are all completed. While locked,
            // the collision parameter is overwritten and the changed value goes into the returned
            // tile. The overwrite changes only this call's copy, not the caller's.
            if (baseName == "MapTiles/EasyPathUnlockedRightA" || baseName == "MapTiles/EasyPathUnlockedLeftA" || baseName == "MapTiles/EasyPathUnlockedTopA" || baseName == "MapTiles/EasyPathUnlockedBottomA")
            {
                // One incomplete gate in the group is enough to lock it. For example, gates 01 and
                // 03 done but 02 not gives Impassable plus a "LockedPath" overlay.
                if (LevelGate01Completed == false || LevelGate02Completed == false || LevelGate03Completed == false)
                {
                    collision = TileCollision.Impassable;
                    LoadMiddlegroundTile(x, y, "LockedPath");
                }
                else
                    LoadMiddlegroundTile(x, y, "UnlockedEasy");
            }
            // Easy group B needs gates 04, 05, 06 and 07 before it shows "UnlockedEasy" and keeps
            // the caller's collision.
            if (baseName == "MapTiles/EasyPathUnlockedRightB" || baseName == "MapTiles/EasyPathUnlockedLeftB" || baseName == "MapTiles/EasyPathUnlockedTopB" || baseName == "MapTiles/EasyPathUnlockedBottomB")
            {
                if (LevelGate04Completed == false || LevelGate05Completed == false || LevelGate06Completed == false || LevelGate07Completed == false)
                {
                    collision = TileCollision.Impassable;
                    LoadMiddlegroundTile(x, y, "LockedPath");
                }
                else
                    LoadMiddlegroundTile(x, y, "UnlockedEasy");
            }
            // Easy group C needs gates 08 and 09.
            if (baseName == "MapTiles/EasyPathUnlockedRightC" || baseName == "MapTiles/EasyPathUnlockedLeftC" || baseName == "MapTiles/EasyPathUnlockedTopC" || baseName == "MapTiles/EasyPathUnlockedBottomC")
            {
                if (LevelGate08Completed == false || LevelGate09Completed == false)
                {
                    collision = TileCollision.Impassable;
                    LoadMiddlegroundTile(x, y, "LockedPath");
                }
                else
                    LoadMiddlegroundTile(x, y, "UnlockedEasy");
            }
            // Easy group D depends on gate 10 alone.
            if (baseName == "MapTiles/EasyPathUnlockedRightD" || baseName == "MapTiles/EasyPathUnlockedLeftD" || baseName == "MapTiles/EasyPathUnlockedTopD" || baseName == "MapTiles/EasyPathUnlockedBottomD")
            {
                if (LevelGate10Completed == false)
                {
                    collision = TileCollision.Impassable;
                    LoadMiddlegroundTile(x, y, "LockedPath");
                }
                else
                    LoadMiddlegroundTile(x, y, "UnlockedEasy");
            }
            // Easy group E depends on gate 02 alone, so it can open before group A, which also
            // needs gates 01 and 03.
            if (baseName == "MapTiles/EasyPathUnlockedRightE" || baseName == "MapTiles/EasyPathUnlockedLeftE" || baseName == "MapTiles/EasyPathUnlockedTopE" || baseName == "MapTiles/EasyPathUnlockedBottomE")
            {
                if (LevelGate02Completed == false)
                {
                    collision = TileCollision.Impassable;
                    LoadMiddlegroundTile(x, y, "LockedPath");
                }
                else
                    LoadMiddlegroundTile(x, y, "UnlockedEasy");
            }

            // Medium group A needs gates 11, 12, 13 and 14. Unlocked medium pieces use the
            // "UnlockedMedium" overlay instead of "UnlockedEasy".
            if (baseName == "MapTiles/MediumPathUnlockedRightA" || baseName == "MapTiles/MediumPathUnlockedLeftA" || baseName == "MapTiles/MediumPathUnlockedTopA" || baseName == "MapTiles/MediumPathUnlockedBottomA")
            {
                if (LevelGate11Completed == false || LevelGate12Completed == false || LevelGate13Completed == false || LevelGate14Completed == false)
                {
                    collision = TileCollision.Impassable;
                    LoadMiddlegroundTile(x, y, "LockedPath");
                }
                else
                    LoadMiddlegroundTile(x, y, "UnlockedMedium");
            }
            // Medium group B needs gates 15 and 16.
            if (baseName == "MapTiles/MediumPathUnlockedRightB" || baseName == "MapTiles/MediumPathUnlockedLeftB" || baseName == "MapTiles/MediumPathUnlockedTopB" || baseName == "MapTiles/MediumPathUnlockedBottomB")
            {
                if (LevelGate15Completed == false || LevelGate16Completed == false)
                {
                    collision = TileCollision.Impassable;
                    LoadMiddlegroundTile(x, y, "LockedPath");
                }
                else
                    LoadMiddlegroundTile(x, y, "UnlockedMedium");
            }
            // Medium group C needs gates 17, 18 and 19.
            if (baseName == "MapTiles/MediumPathUnlockedRightC" || baseName == "MapTiles/MediumPathUnlockedLeftC" || baseName == "MapTiles/MediumPathUnlockedTopC" || baseName == "MapTiles/MediumPathUnlockedBottomC")
            {
                if (LevelGate17Completed == false || LevelGate18Completed == false || LevelGate19Completed == false)
                {
                    collision = TileCollision.Impassable;
                    LoadMiddlegroundTile(x, y, "LockedPath");
                }
                else
                    LoadMiddlegroundTile(x, y, "UnlockedMedium");
            }
            // Medium group D depends on gate 20 alone.
            if (baseName == "MapTiles/MediumPathUnlockedRightD" || baseName == "MapTiles/MediumPathUnlockedLeftD" || baseName == "MapTiles/MediumPathUnlockedTopD" || baseName == "MapTiles/MediumPathUnlockedBottomD")
            {
                if (LevelGate20Completed == false)
                {
                    collision = TileCollision.Impassable;
                    LoadMiddlegroundTile(x, y, "LockedPath");
                }
                else
                    LoadMiddlegroundTile(x, y, "UnlockedMedium");
            }
            // Medium group E depends on gate 15 alone, so it opens once the first of group B's two
            // gates is done, even while group B stays locked.
            if (baseName == "MapTiles/MediumPathUnlockedRightE" || baseName == "MapTiles/MediumPathUnlockedLeftE" || baseName == "MapTiles/MediumPathUnlockedTopE" || baseName == "MapTiles/MediumPathUnlockedBottomE")
            {
                if (LevelGate15Completed == false)
                {
                    collision = TileCollision.Impassable;
                    LoadMiddlegroundTile(x, y, "LockedPath");
                }
                else
                    LoadMiddlegroundTile(x, y, "UnlockedMedium");
            }

            // Hard group A needs gates 21, 22 and 23. Unlocked hard pieces use the "UnlockedHard"
            // overlay.
            if (baseName == "MapTiles/HardPathUnlockedRightA" || baseName == "MapTiles/HardPathUnlockedLeftA" || baseName == "MapTiles/HardPathUnlockedTopA" || baseName == "MapTiles/HardPathUnlockedBottomA")
            {
                if (LevelGate21Completed == false || LevelGate22Completed == false || LevelGate23Completed == false)
                {
                    collision = TileCollision.Impassable;
                    LoadMiddlegroundTile(x, y, "LockedPath");
                }
                else
                    LoadMiddlegroundTile(x, y, "UnlockedHard");
            }
            // Hard group B needs gates 24, 25 and 26.
            if (baseName == "MapTiles/HardPathUnlockedRightB" || baseName == "MapTiles/HardPathUnlockedLeftB" || baseName == "MapTiles/HardPathUnlockedTopB" || baseName == "MapTiles/HardPathUnlockedBottomB")
            {
                if (LevelGate24Completed == false || LevelGate25Completed == false || LevelGate26Completed == false)
                {
                    collision = TileCollision.Impassable;
                    LoadMiddlegroundTile(x, y, "LockedPath");
                }
                else
                    LoadMiddlegroundTile(x, y, "UnlockedHard");
            }
            // Hard group C needs gates 27, 28 and 29.
            if (baseName == "MapTiles/HardPathUnlockedRightC" || baseName == "MapTiles/HardPathUnlockedLeftC" || baseName == "MapTiles/HardPathUnlockedTopC" || baseName == "MapTiles/HardPathUnlockedBottomC")
            {
                if (LevelGate27Completed == false || LevelGate28Completed == false || LevelGate29Completed == false)
                {
                    collision = TileCollision.Impassable;
                    LoadMiddlegroundTile(x, y, "LockedPath");
                }
                else
                    LoadMiddlegroundTile(x, y, "UnlockedHard");
            }
            // Hard group D depends on gate 30 alone.
            if (baseName == "MapTiles/HardPathUnlockedRightD" || baseName == "MapTiles/HardPathUnlockedLeftD" || baseName == "MapTiles/HardPathUnlockedTopD" || baseName == "MapTiles/HardPathUnlockedBottomD")
            {
                if (LevelGate30Completed == false)
                {
                    collision = TileCollision.Impassable;
                    LoadMiddlegroundTile(x, y, "LockedPath");
                }
                else
                    LoadMiddlegroundTile(x, y, "UnlockedHard");
            }
            // Hard group E depends on gate 23 alone, so it can open before hard group A, which
            // also needs gates 21 and 22.
            if (baseName == "MapTiles/HardPathUnlockedRightE" || baseName == "MapTiles/HardPathUnlockedLeftE" || baseName == "MapTiles/HardPathUnlockedTopE" || baseName == "MapTiles/HardPathUnlockedBottomE")
            {
                if (LevelGate23Completed == false)
                {
                    collision = TileCollision.Impassable;
                    LoadMiddlegroundTile(x, y, "LockedPath");
                }
                else
                    LoadMiddlegroundTile(x, y, "UnlockedHard");
            }


            // The ground bases "GrassA", "DesertA" and "StoneA" each get a matching overlay tile
            // added to the foreground layer at the same cell. The ground tile itself is still
            // created below.
            if (baseName == "GrassA")
                LoadForegroundTile(x, y, "GrassOverlay");

            if (baseName == "DesertA")
                LoadForegroundTile(x, y, "DesertOverlay");

            if(baseName == "StoneA")
                LoadForegroundTile(x, y, "StoneOverlay");


            // Platform cells are recorded in grid coordinates (column x, row y) as Vector2s, not
            // as pixel positions. The lists are only appended to here, so every matching cell
            // loaded adds one entry. The cell also gets its normal tile.
            if (baseName == "PlatformUp")
                m_platformUpPos.Add(new Vector2(x, y));

            if (baseName == "PlatformDown")
                m_platformDownPos.Add(new Vector2(x, y));

            if (baseName == "PlatformLeft")
                m_platformLeftPos.Add(new Vector2(x, y));

            if (baseName == "PlatformRight")
                m_platformRightPos.Add(new Vector2(x, y));
            

            // Always continues with TileEffect.Normal. Any collision set to Impassable by a locked
            // path group above reaches the tile from here.
            return LoadVarietyTile(baseName, variationCount, collision, x, y, TileEffect.Normal);
        }

        /// <summary>
        /// Instantiates a block for which one of several different graphics will be selected
        /// </summary>
        private Tile LoadVarietyTile(string baseName, int variationCount, TileCollision collision, int x, int y, TileEffect type)
        {
            // Spike-ceiling cells are recorded here instead of in the overload above, so they are
            // captured whichever overload the caller uses.
            if (baseName == "SpikeCeiling")
                m_spikeceilingPos.Add(new Vector2(x, y));

            // Directional blocks get an arrow overlay tile on the foreground layer. Right and left
            // each have their own asset.
            if(baseName == "DirectionalBlockRight")
                LoadForegroundTile(x, y, "DirectionalRight");

            if (baseName == "DirectionalBlockLeft")
                LoadForegroundTile(x, y, "DirectionalLeft");

            // Random.Next(variationCount) returns a value from 0 to variationCount - 1. For
            // example, "GrassA" with a count of 3 picks "GrassA0", "GrassA1" or "GrassA2". A count
            // of 0 or 1 always gives index 0, and a negative count throws
            // ArgumentOutOfRangeException. Path names keep their folder prefix, so
            // "MapTiles/EasyPathUnlockedTopA" with a count of 1 loads
            // "Tiles/MapTiles/EasyPathUnlockedTopA0".
            int index = m_random.Next(variationCount);
            // The chosen variant is appended directly to the base name, with no separator, before
            // the "Tiles/" prefix is added in LoadTile.
            return LoadTile(baseName + index, collision, x, y, type);
        }

        /// <summary>
        /// Instantiates a player, puts him in the level, and remembers where to put him when he is resurrected.
        /// </summary>
        private Tile LoadStartTile(int x, int y)
        {
            // Throws once Player is already set, so the level data may contain only one start
            // cell.
            if (Player != null)
                throw new NotSupportedException("A level may only have one starting point.");

            // m_start is the bottom centre of the rectangle GetBounds gives for this cell. It is
            // the player's anchor point here and the fallback position in the map branch below.
            m_start = RectangleExtensions.GetBottomCenter(GetBounds(x, y));
            m_player = new Player(this, m_start);
            // CurrentLevel is one-based: m_levelIndex 0 is stored as level 1.
            m_player.CurrentLevel = m_levelIndex + 1;
            // These two settings apply to the player created just above. In the map branch that
            // player is replaced with a new one, which gets MapActive again below, but
            // CurrentLevel is not set on it here.
            m_player.MapActive = m_IsMapActive;

            // On the world map the player appears at the gate of the place just left.
            // m_previousLevel values 1 to 30 select m_levelgate01 to m_levelgate30, and 201 to 203
            // select the three store gates. Any other value, including 0, falls back to m_start.
            if (m_IsMapActive == true)
            {
                // Each branch copies only the gate's X and Y into a new Vector2. For example,
                // m_previousLevel 2 places the player at (m_levelgate02.X, m_levelgate02.Y).
                if (m_previousLevel == 1)
                    m_player = new Player(this, new Vector2(m_levelgate01.X, m_levelgate01.Y));
                else if (m_previousLevel == 2)
                    m_player = new Player(this, new Vector2(m_levelgate02.X, m_levelgate02.Y));
                else if (m_previousLevel == 3)
                    m_player = new Player(this, new Vector2(m_levelgate03.X, m_levelgate03.Y));
                else if (m_previousLevel == 4)
                    m_player = new Player(this, new Vector2(m_levelgate04.X, m_levelgate04.Y));
                else if (m_previousLevel == 5)
                    m_player = new Player(this, new Vector2(m_levelgate05.X, m_levelgate05.Y));
                else if (m_previousLevel == 6)
                    m_player = new Player(this, new Vector2(m_levelgate06.X, m_levelgate06.Y));
                else if (m_previousLevel == 7)
                    m_player = new Player(this, new Vector2(m_levelgate07.X, m_levelgate07.Y));
                else if (m_previousLevel == 8)
                    m_player = new Player(this, new Vector2(m_levelgate08.X, m_levelgate08.Y));
                else if (m_previousLevel == 9)
                    m_player = new Player(this, new Vector2(m_levelgate09.X, m_levelgate09.Y));
                else if (m_previousLevel == 10)
                    m_player = new Player(this, new Vector2(m_levelgate10.X, m_levelgate10.Y));
                else if (m_previousLevel == 11)
                    m_player = new Player(this, new Vector2(m_levelgate11.X, m_levelgate11.Y));
                else if (m_previousLevel == 12)
                    m_player = new Player(this, new Vector2(m_levelgate12.X, m_levelgate12.Y));
                else if (m_previousLevel == 13)
                    m_player = new Player(this, new Vector2(m_levelgate13.X, m_levelgate13.Y));
                else if (m_previousLevel == 14)
                    m_player = new Player(this, new Vector2(m_levelgate14.X, m_levelgate14.Y));
                else if (m_previousLevel == 15)
                    m_player = new Player(this, new Vector2(m_levelgate15.X, m_levelgate15.Y));
                else if (m_previousLevel == 16)
                    m_player = new Player(this, new Vector2(m_levelgate16.X, m_levelgate16.Y));
                else if (m_previousLevel == 17)
                    m_player = new Player(this, new Vector2(m_levelgate17.X, m_levelgate17.Y));
                else if (m_previousLevel == 18)
                    m_player = new Player(this, new Vector2(m_levelgate18.X, m_levelgate18.Y));
                else if (m_previousLevel == 19)
                    m_player = new Player(this, new Vector2(m_levelgate19.X, m_levelgate19.Y));
                else if (m_previousLevel == 20)
                    m_player = new Player(this, new Vector2(m_levelgate20.X, m_levelgate20.Y));
                else if (m_previousLevel == 21)
                    m_player = new Player(this, new Vector2(m_levelgate21.X, m_levelgate21.Y));
                else if (m_previousLevel == 22)
                    m_player = new Player(this, new Vector2(m_levelgate22.X, m_levelgate22.Y));
                else if (m_previousLevel == 23)
                    m_player = new Player(this, new Vector2(m_levelgate23.X, m_levelgate23.Y));
                else if (m_previousLevel == 24)
                    m_player = new Player(this, new Vector2(m_levelgate24.X, m_levelgate24.Y));
                else if (m_previousLevel == 25)
                    m_player = new Player(this, new Vector2(m_levelgate25.X, m_levelgate25.Y));
                else if (m_previousLevel == 26)
                    m_player = new Player(this, new Vector2(m_levelgate26.X, m_levelgate26.Y));
                else if (m_previousLevel == 27)
                    m_player = new Player(this, new Vector2(m_levelgate27.X, m_levelgate27.Y));
                else if (m_previousLevel == 28)
                    m_player = new Player(this, new Vector2(m_levelgate28.X, m_levelgate28.Y));
                else if (m_previousLevel == 29)
                    m_player = new Player(this, new Vector2(m_levelgate29.X, m_levelgate29.Y));
                else if (m_previousLevel == 30)
                    m_player = new Player(this, new Vector2(m_levelgate30.X, m_levelgate30.Y));
                else if (m_previousLevel == 201)
                    m_player = new Player(this, new Vector2(m_storegate_01.X, m_storegate_01.Y));
                else if (m_previousLevel == 202)
                    m_player = new Player(this, new Vector2(m_storegate_02.X, m_storegate_02.Y));
                else if (m_previousLevel == 203)
                    m_player = new Player(this, new Vector2(m_storegate_03.X, m_storegate_03.Y));
                else
                    m_player = new Player(this, m_start);

                // Needed because the replacement Player was built fresh; only the player from the
                // first assignment had MapActive set.
                m_player.MapActive = true;

                // On the map, the start cell also gets a "GrassFiller" background tile, because
                // the tile returned below has no texture.
                LoadBackgroundTile(x, y, "GrassFiller");
            }

            // The start cell is always a passable tile with a null texture, so it never blocks
            // movement.
            return new Tile(null, TileCollision.Passable, x, y);
        }

        #endregion
    }
}
