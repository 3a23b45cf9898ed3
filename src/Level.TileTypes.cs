#region File Description
//-----------------------------------------------------------------------------
// Level.TileTypes.cs
//
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using System.Xml.Schema;
using System.IO;
#endregion

namespace SirBobsAdventure
{
    internal partial class Level : GameScreen
    {
        /// <summary>
        /// Turns one tile code read from a level layout into a Tile for grid cell (x, y) through a
        /// single switch with one case per TileType member. Each case only picks a loader and the
        /// arguments to give it. Exits, gates, portals and waypoints go to LoadExitTile with a
        /// number. Pickups go to LoadGemTile with a Gem.GemType cast to int. Enemies go to
        /// LoadEnemyTile, and most terrain goes to LoadVarietyTile with an asset path, an integer,
        /// a TileCollision and sometimes a TileEffect. Any member without a case reaches the
        /// default branch, which throws instead of returning a tile.
        /// </summary>
        private Tile LoadTile(TileType tileType, int x, int y) {
            // Every case ends in a return, so no case falls through to the next. The coordinates x
            // and y are passed on unchanged to every loader and are only read again in the default
            // branch's error message.
            switch (tileType) {
                // Exit
                case TileType.LevelExit:
                    // LevelExit is the only exit case that passes 0. The three store gates that
                    // follow pass 201, 202 and 203, so all four share LoadExitTile and differ only
                    // in that number.
                    return LoadExitTile(x, y, 0);
                case TileType.StoreGate1:
                    return LoadExitTile(x, y, 201);
                case TileType.StoreGate2:
                    return LoadExitTile(x, y, 202);
                case TileType.StoreGate3:
                    return LoadExitTile(x, y, 203);



                // Each LevelGateN case passes N itself, giving the unbroken range 1 to 30, so
                // LevelGate17 passes 17. These values stay clear of the 0 used by LevelExit and of
                // the 100, 200 and 900 ranges used further down.
                case TileType.LevelGate1:
                    return LoadExitTile(x, y, 1);
                case TileType.LevelGate2:
                    return LoadExitTile(x, y, 2);
                case TileType.LevelGate3:
                    return LoadExitTile(x, y, 3);
                case TileType.LevelGate4:
                    return LoadExitTile(x, y, 4);
                case TileType.LevelGate5:
                    return LoadExitTile(x, y, 5);
                case TileType.LevelGate6:
                    return LoadExitTile(x, y, 6);
                case TileType.LevelGate7:
                    return LoadExitTile(x, y, 7);


                // The gate run continues here with the same rule, LevelGate8 through LevelGate30
                // passing 8 through 30. This method does not check exit numbers for collisions, so
                // a new gate or portal value has to be checked by hand against every range in this
                // switch.
                case TileType.LevelGate8:
                    return LoadExitTile(x, y, 8);
                case TileType.LevelGate9:
                    return LoadExitTile(x, y, 9);
                case TileType.LevelGate10:
                    return LoadExitTile(x, y, 10);
                case TileType.LevelGate11:
                    return LoadExitTile(x, y, 11);
                case TileType.LevelGate12:
                    return LoadExitTile(x, y, 12);
                case TileType.LevelGate13:
                    return LoadExitTile(x, y, 13);
                case TileType.LevelGate14:
                    return LoadExitTile(x, y, 14);
                case TileType.LevelGate15:
                    return LoadExitTile(x, y, 15);
                case TileType.LevelGate16:
                    return LoadExitTile(x, y, 16);
                case TileType.LevelGate17:
                    return LoadExitTile(x, y, 17);
                case TileType.LevelGate18:
                    return LoadExitTile(x, y, 18);
                case TileType.LevelGate19:
                    return LoadExitTile(x, y, 19);
                case TileType.LevelGate20:
                    return LoadExitTile(x, y, 20);
                case TileType.LevelGate21:
                    return LoadExitTile(x, y, 21);
                case TileType.LevelGate22:
                    return LoadExitTile(x, y, 22);
                case TileType.LevelGate23:
                    return LoadExitTile(x, y, 23);
                case TileType.LevelGate24:
                    return LoadExitTile(x, y, 24);
                case TileType.LevelGate25:
                    return LoadExitTile(x, y, 25);
                case TileType.LevelGate26:
                    return LoadExitTile(x, y, 26);
                case TileType.LevelGate27:
                    return LoadExitTile(x, y, 27);
                case TileType.LevelGate28:
                    return LoadExitTile(x, y, 28);
                case TileType.LevelGate29:
                    return LoadExitTile(x, y, 29);
                case TileType.LevelGate30:
                    return LoadExitTile(x, y, 30);

                    
                // Each PortalX case passes 100 plus the letter's zero-based position in the
                // alphabet. For example, PortalA is position 0 and passes 100, PortalM is position
                // 12 and passes 112, and PortalZ is position 25 and passes 125. The full range 100
                // to 125 lies between the level gates' 1 to 30 and the store gates' 201 to 203.
                case TileType.PortalA:
                     return LoadExitTile(x, y, 100);
                case TileType.PortalB:
                     return LoadExitTile(x, y, 101);
                case TileType.PortalC:
                     return LoadExitTile(x, y, 102);
                case TileType.PortalD:
                     return LoadExitTile(x, y, 103);
                case TileType.PortalE:
                     return LoadExitTile(x, y, 104);
                case TileType.PortalF:
                     return LoadExitTile(x, y, 105);
                case TileType.PortalG:
                     return LoadExitTile(x, y, 106);
                case TileType.PortalH:
                     return LoadExitTile(x, y, 107);
                case TileType.PortalI:
                     return LoadExitTile(x, y, 108);
                case TileType.PortalJ:
                     return LoadExitTile(x, y, 109);
                case TileType.PortalK:
                     return LoadExitTile(x, y, 110);
                case TileType.PortalL:
                     return LoadExitTile(x, y, 111);
                case TileType.PortalM:
                     return LoadExitTile(x, y, 112);
                case TileType.PortalN:
                     return LoadExitTile(x, y, 113);
                case TileType.PortalO:
                     return LoadExitTile(x, y, 114);
                case TileType.PortalP:
                     return LoadExitTile(x, y, 115);
                case TileType.PortalQ:
                     return LoadExitTile(x, y, 116);
                case TileType.PortalR:
                     return LoadExitTile(x, y, 117);
                case TileType.PortalS:
                     return LoadExitTile(x, y, 118);
                case TileType.PortalT:
                     return LoadExitTile(x, y, 119);
                case TileType.PortalU:
                     return LoadExitTile(x, y, 120);
                case TileType.PortalV:
                     return LoadExitTile(x, y, 121);
                case TileType.PortalW:
                     return LoadExitTile(x, y, 122);
                case TileType.PortalX:
                     return LoadExitTile(x, y, 123);
                case TileType.PortalY:
                     return LoadExitTile(x, y, 124);
                case TileType.PortalZ:
                     return LoadExitTile(x, y, 125);


                // Every pickup case passes the Gem.GemType member with the matching meaning, cast
                // to int because LoadGemTile takes an int here. A new pickup therefore needs a
                // TileType member, a Gem.GemType member and a case in this block. Without the
                // case, that tile code ends in the default branch's exception.
                case TileType.Money:
                    return LoadGemTile(x, y, (int)Gem.GemType.Money);
                case TileType.Gem:
                    return LoadGemTile(x, y, (int)Gem.GemType.Gem);
                case TileType.InvincibilityAtom:
                    return LoadGemTile(x, y, (int)Gem.GemType.Invincibility);
                case TileType.ClockStopTime:
                    return LoadGemTile(x, y, (int)Gem.GemType.ClockStop);
                case TileType.SpeedBoost:
                    return LoadGemTile(x, y, (int)Gem.GemType.Speed);
                case TileType.SlowMotion:
                    return LoadGemTile(x, y, (int)Gem.GemType.SlowMotion);
                case TileType.GroundStick:
                    return LoadGemTile(x, y, (int)Gem.GemType.GroundStick);
                case TileType.SuperJump:
                    return LoadGemTile(x, y, (int)Gem.GemType.SuperJump);
                case TileType.NormalHeart:
                    return LoadGemTile(x, y, (int)Gem.GemType.NormalHeart);
                case TileType.GiantHeart:
                    return LoadGemTile(x, y, (int)Gem.GemType.GiantHeart);
                case TileType.Shield:
                    return LoadGemTile(x, y, (int)Gem.GemType.Shield);
                case TileType.BombAmmo:
                    return LoadGemTile(x, y, (int)Gem.GemType.BombAmmo);
                case TileType.Key:
                    return LoadGemTile(x, y, (int)Gem.GemType.Key);
                case TileType.ExtraLife:
                    return LoadGemTile(x, y, (int)Gem.GemType.ExtraLife);
                // The Brain and ammo cases below follow the same pattern: the TileType member and
                // the Gem.GemType member share a name, and the cast to int passes the gem's
                // underlying enum value.
                case TileType.Brain:
                    return LoadGemTile(x, y, (int)Gem.GemType.Brain);
                case TileType.BrainrechargeAmmo:
                    return LoadGemTile(x, y, (int)Gem.GemType.BrainrechargeAmmo);
                case TileType.PhaseshiftAmmo:
                    return LoadGemTile(x, y, (int)Gem.GemType.PhaseshiftAmmo);
                case TileType.FanAmmo:
                    return LoadGemTile(x, y, (int)Gem.GemType.FanAmmo);
                case TileType.FlashlightAmmo:
                    return LoadGemTile(x, y, (int)Gem.GemType.FlashlightAmmo);
                case TileType.HoverboardAmmo:
                    return LoadGemTile(x, y, (int)Gem.GemType.HoverboardAmmo);
                case TileType.CloudAmmo:
                    return LoadGemTile(x, y, (int)Gem.GemType.CloudAmmo);
                case TileType.UmbrellaAmmo:
                    return LoadGemTile(x, y, (int)Gem.GemType.UmbrellaAmmo);
                case TileType.StopAmmo:
                    return LoadGemTile(x, y, (int)Gem.GemType.StopAmmo);
                case TileType.LadderAmmo:
                    return LoadGemTile(x, y, (int)Gem.GemType.LadderAmmo);



                // The four floating platforms use the LoadTile overload that takes an asset name
                // and a collision, not LoadVarietyTile, and all four use TileCollision.Platform.
                // The FloatingPlatform member loads the asset named "NewPlatform", so for this one
                // case the asset name does not follow the member name.
                case TileType.FloatingPlatform:
                    return LoadTile("NewPlatform", TileCollision.Platform, x, y);
                case TileType.PlatformB:
                    return LoadTile("PlatformB", TileCollision.Platform, x, y);
                case TileType.PlatformC:
                    return LoadTile("PlatformC", TileCollision.Platform, x, y);
                case TileType.PlatformD:
                	return LoadTile("PlatformD", TileCollision.Platform, x, y);

                // All four fuzz-monster variants load the same "MonsterA" asset and differ only in
                // the three booleans. Angry sets only the first, Passive only the second and
                // Sleeping only the third, while Normal leaves all three false. The flags are
                // positional, so swapping two arguments here changes which variant a tile code
                // produces.
                case TileType.NormalFuzzMonster:
                    return LoadEnemyTile(x, y, "MonsterA", false, false, false);  
                case TileType.AngryFuzzMonster:
                    return LoadEnemyTile(x, y, "MonsterA", true, false, false); 
                case TileType.PassiveFuzzMonster:
                    return LoadEnemyTile(x, y, "MonsterA", false, true, false);     
                case TileType.SleepingFuzzMonster:
                	return LoadEnemyTile(x, y, "MonsterA", false, false, true);

                // The three bosses pass all three enemy flags as false. They differ only in the
                // asset name, which matches the member name ("EasyBoss", "MediumBoss",
                // "HardBoss").
                case TileType.EasyBoss:
                    return LoadEnemyTile(x, y, "EasyBoss", false, false, false); 
                case TileType.MediumBoss:
                    return LoadEnemyTile(x, y, "MediumBoss", false, false, false);     
                case TileType.HardBoss:
                    return LoadEnemyTile(x, y, "HardBoss", false, false, false);

                // The waypoints also go through LoadExitTile, with WayPoint_A to WayPoint_J
                // passing 901 to 910 in letter order. For example, WayPoint_D is the fourth letter
                // and passes 904. This helper is shared with exits, gates and portals, and the
                // number is all that tells them apart in this method.
                case TileType.WayPoint_A:
                    return LoadExitTile(x, y, 901);
                case TileType.WayPoint_B:
                    return LoadExitTile(x, y, 902);
                case TileType.WayPoint_C:
                    return LoadExitTile(x, y, 903);
                case TileType.WayPoint_D:
                    return LoadExitTile(x, y, 904);
                case TileType.WayPoint_E:
                    return LoadExitTile(x, y, 905);
                case TileType.WayPoint_F:
                    return LoadExitTile(x, y, 906);
                case TileType.WayPoint_G:
                    return LoadExitTile(x, y, 907);
                case TileType.WayPoint_H:
                    return LoadExitTile(x, y, 908);
                case TileType.WayPoint_I:
                    return LoadExitTile(x, y, 909);
                case TileType.WayPoint_J:
                    return LoadExitTile(x, y, 910);

                // Player1Start is the only case that calls LoadStartTile, and it passes just the
                // coordinates with no asset or collision arguments.
                case TileType.Player1Start:
                    return LoadStartTile(x, y);

                // Levels Tiles
                case TileType.NormalBlock:
                    // NormalBlock loads the asset named "NewBlockA", not one named after the
                    // member. It uses TileCollision.Phaseshift with the integer 7, the same
                    // collision and integer as BlockG and BlockH below. BlockE and BlockI, by
                    // contrast, are Impassable with 4 and 2.
                    return LoadVarietyTile("NewBlockA", 7, TileCollision.Phaseshift, x, y);
                case TileType.BlockE:
                	return LoadVarietyTile("BlockE", 4, TileCollision.Impassable, x, y);
                case TileType.BlockF:
                	// BlockF is the only block in this group given TileCollision.Platform. It goes
                	// through LoadVarietyTile, whereas the floating platforms above use the other
                	// LoadTile overload.
                	return LoadVarietyTile("BlockF", 1, TileCollision.Platform, x, y);
                case TileType.BlockG:
                	return LoadVarietyTile("BlockG", 7, TileCollision.Phaseshift, x, y);
                case TileType.BlockH:
                	return LoadVarietyTile("BlockH", 7, TileCollision.Phaseshift, x, y); 
                case TileType.BlockI:
                	return LoadVarietyTile("BlockI", 2, TileCollision.Impassable, x, y);
                case TileType.BlockJ:
                	// BlockJ is the only case that calls LoadEventBlockTile, and the string it
                	// passes is "Destructible", not an asset path like the LoadVarietyTile cases.
                	return LoadEventBlockTile(x, y, "Destructible");

                // The three ground blocks are Impassable. Grass passes the integer 5, while Desert
                // and Stone pass 1, and none of them passes a TileEffect.
                case TileType.GrassBlock:
                	return LoadVarietyTile("GrassA", 5, TileCollision.Impassable, x, y);
                case TileType.DesertBlock:
                	return LoadVarietyTile("DesertA", 1, TileCollision.Impassable, x, y);
                case TileType.StoneBlock:
                	return LoadVarietyTile("StoneA", 1, TileCollision.Impassable, x, y);

                // Despite the Dirt prefix, the six dark-dirt edge and corner pieces are all
                // TileCollision.Passable. Their asset paths sit under the "Dirt/" folder with a
                // "DarkDirt" prefix instead of the member's "Dirt" prefix.
                case TileType.DirtBottomEdge:
                	return LoadVarietyTile("Dirt/DarkDirtBottomEdge", 1, TileCollision.Passable, x, y);
                case TileType.DirtLeftCorner:
                	return LoadVarietyTile("Dirt/DarkDirtLeftCorner", 1, TileCollision.Passable, x, y);
                case TileType.DirtLeftEdge:
                	return LoadVarietyTile("Dirt/DarkDirtLeftEdge", 1, TileCollision.Passable, x, y);
                case TileType.DirtMiddle:
                	return LoadVarietyTile("Dirt/DarkDirtMiddle", 1, TileCollision.Passable, x, y);
                case TileType.DirtRightCorner:
                	return LoadVarietyTile("Dirt/DarkDirtRightCorner", 1, TileCollision.Passable, x, y);
                case TileType.DirtRightEdge:
                	return LoadVarietyTile("Dirt/DarkDirtRightEdge", 1, TileCollision.Passable, x, y);

                // The gray-dirt pieces mirror the dark-dirt set one for one: the same six
                // positions, the same "Dirt/" folder, the integer 1 and Passable collision.
                case TileType.GrayDirtBottomEdge:
                	return LoadVarietyTile("Dirt/GrayDirtBottomEdge", 1, TileCollision.Passable, x, y);
                case TileType.GrayDirtLeftCorner:
                	return LoadVarietyTile("Dirt/GrayDirtLeftCorner", 1, TileCollision.Passable, x, y);
                case TileType.GrayDirtLeftEdge:
                	return LoadVarietyTile("Dirt/GrayDirtLeftEdge", 1, TileCollision.Passable, x, y);
                case TileType.GrayDirtMiddle:
                	return LoadVarietyTile("Dirt/GrayDirtMiddle", 1, TileCollision.Passable, x, y);
                case TileType.GrayDirtRightCorner:
                	return LoadVarietyTile("Dirt/GrayDirtRightCorner", 1, TileCollision.Passable, x, y);
                case TileType.GrayDirtRightEdge:
                	return LoadVarietyTile("Dirt/GrayDirtRightEdge", 1, TileCollision.Passable, x, y);

                // The steel pieces also load from the "Dirt/" folder and are Passable like the
                // dirt sets. Only the "Steel" file prefix separates them from the dirt pieces.
                case TileType.SteelBottomEdge:
                	return LoadVarietyTile("Dirt/SteelBottomEdge", 1, TileCollision.Passable, x, y);
                case TileType.SteelLeftCorner:
                	return LoadVarietyTile("Dirt/SteelLeftCorner", 1, TileCollision.Passable, x, y);
                case TileType.SteelLeftEdge:
                	return LoadVarietyTile("Dirt/SteelLeftEdge", 1, TileCollision.Passable, x, y);
                case TileType.SteelMiddle:
                	return LoadVarietyTile("Dirt/SteelMiddle", 1, TileCollision.Passable, x, y);
                case TileType.SteelRightCorner:
                	return LoadVarietyTile("Dirt/SteelRightCorner", 1, TileCollision.Passable, x, y);
                case TileType.SteelRightEdge:
                	return LoadVarietyTile("Dirt/SteelRightEdge", 1, TileCollision.Passable, x, y);

                // Ice Tiles
                case TileType.IceSpecial:
                	return LoadVarietyTile("Special/IceSpecialA", 1, TileCollision.Passable, x, y, TileEffect.Ice);   
                // The remaining ice border pieces are Impassable with TileEffect.Ice, and each
                // asset name is the member's position name followed by "B". For example,
                // IceTopLeftCorner loads "Ice/IceTopLeftCornerB".
                case TileType.IceBottomEdge:
                	return LoadVarietyTile("Ice/IceBottomEdgeB", 1, TileCollision.Impassable, x, y, TileEffect.Ice); 
                case TileType.IceBottomLeftCorner:
                	return LoadVarietyTile("Ice/IceBottomLeftCornerB", 1, TileCollision.Impassable, x, y, TileEffect.Ice);
                case TileType.IceBottomRightCorner:
                	return LoadVarietyTile("Ice/IceBottomRightCornerB", 1, TileCollision.Impassable, x, y, TileEffect.Ice);
                case TileType.IceLeftEdge:
                	return LoadVarietyTile("Ice/IceLeftEdgeB", 1, TileCollision.Impassable, x, y, TileEffect.Ice);  
                case TileType.IceMiddle:
                	return LoadVarietyTile("Ice/IceMiddleB", 1, TileCollision.Impassable, x, y, TileEffect.Ice); 
                case TileType.IceRightEdge:
                	return LoadVarietyTile("Ice/IceRightEdgeB", 1, TileCollision.Impassable, x, y, TileEffect.Ice);
                case TileType.IceTopEdge:
                	return LoadVarietyTile("Ice/IceTopEdgeB", 1, TileCollision.Impassable, x, y, TileEffect.Ice); 
                case TileType.IceTopLeftCorner:
                	return LoadVarietyTile("Ice/IceTopLeftCornerB", 1, TileCollision.Impassable, x, y, TileEffect.Ice); 
                case TileType.IceTopRightCorner:
                	return LoadVarietyTile("Ice/IceTopRightCornerB", 1, TileCollision.Impassable, x, y, TileEffect.Ice);  
                // IceBlock loads "IceA" from the root folder with the integer 5. It shares the
                // Impassable collision and Ice effect of the border pieces above.
                case TileType.IceBlock:
                	return LoadVarietyTile("IceA", 5, TileCollision.Impassable, x, y, TileEffect.Ice);

                // Spike Tiles
                case TileType.SpikeBlock:
                	return LoadVarietyTile("SpikesA", 6, TileCollision.Impassable, x, y, TileEffect.Spikes);
                case TileType.SpikeCeiling:
                	return LoadVarietyTile("SpikeCeiling", 1, TileCollision.Impassable, x, y, TileEffect.Spikes);


                // Platforms
                case TileType.PlatformUp:
                	return LoadVarietyTile("PlatformUp", 1, TileCollision.Platform, x, y);
                case TileType.PlatformDown:
                	return LoadVarietyTile("PlatformDown", 1, TileCollision.Platform, x, y);
                case TileType.PlatformLeft:
                	return LoadVarietyTile("PlatformLeft", 1, TileCollision.Platform, x, y);
                case TileType.PlatformRight:
                	return LoadVarietyTile("PlatformRight", 1, TileCollision.Platform, x, y);

                // Conveyor Tiles
                case TileType.DirectionalBlockRight:
                	return LoadVarietyTile("DirectionalBlockRight", 1, TileCollision.Impassable, x, y, TileEffect.DirectionalRight);
                case TileType.DirectionalBlockLeft:
                	return LoadVarietyTile("DirectionalBlockLeft", 1, TileCollision.Impassable, x, y, TileEffect.DirectionalLeft);
                // ConveyorSpecial is Passable, comes from the "Special/" folder and always passes
                // DirectionalRight. This switch has no left-moving counterpart.
                case TileType.ConveyorSpecial:
                	return LoadVarietyTile("Special/ConveyorSpecialA", 1, TileCollision.Passable, x, y, TileEffect.DirectionalRight);


                    // Map Tiles
                case TileType.TreeBlock:
                    return LoadVarietyTile("MapTiles/Trees/TreeD", 6, TileCollision.Impassable, x, y);

                // GrassBackground is Passable and loads "NewMapGrassA" under "MapTiles/Surface/".
                case TileType.GrassBackground:
                    return LoadVarietyTile("MapTiles/Surface/NewMapGrassA", 1, TileCollision.Passable, x, y);

                // The light-road asset suffixes encode position. Top loads "Edge", Left "EdgeY",
                // Bottom "EdgeB" and Right "EdgeYB". Among the corners, TopLeft loads "Corner",
                // TopRight "CornerB", BottomLeft "CornerC" and BottomRight "CornerD". Every road
                // piece is Passable.
                case TileType.LightRoadBackground:
                    return LoadVarietyTile("MapTiles/Roads/LightDirtRoad", 1, TileCollision.Passable, x, y);
                case TileType.LightRoadTopBackground:
                    return LoadVarietyTile("MapTiles/Roads/LightDirtRoadEdge", 1, TileCollision.Passable, x, y);
                case TileType.LightRoadLeftBackground:
                    return LoadVarietyTile("MapTiles/Roads/LightDirtRoadEdgeY", 1, TileCollision.Passable, x, y);
                case TileType.LightRoadBottomBackground:
                    return LoadVarietyTile("MapTiles/Roads/LightDirtRoadEdgeB", 1, TileCollision.Passable, x, y);
                case TileType.LightRoadRightBackground:
                    return LoadVarietyTile("MapTiles/Roads/LightDirtRoadEdgeYB", 1, TileCollision.Passable, x, y);
                case TileType.LightRoadTopLeftBackground:
                    return LoadVarietyTile("MapTiles/Roads/LightDirtRoadCorner", 1, TileCollision.Passable, x, y);
                case TileType.LightRoadTopRightBackground:
                    return LoadVarietyTile("MapTiles/Roads/LightDirtRoadCornerB", 1, TileCollision.Passable, x, y);
                case TileType.LightRoadBottomLeftBackground:
                    return LoadVarietyTile("MapTiles/Roads/LightDirtRoadCornerC", 1, TileCollision.Passable, x, y);
                case TileType.LightRoadBottomRightBackground:
                    return LoadVarietyTile("MapTiles/Roads/LightDirtRoadCornerD", 1, TileCollision.Passable, x, y);
                // The inside corners use a different suffix order from the outer corners. TopLeft
                // loads "InsideCorner", TopRight "InsideCornerB", BottomRight "InsideCornerC" and
                // BottomLeft "InsideCornerD". The cases here are not listed in that order.
                case TileType.LightRoadBottomRightInsideBackground:
                    return LoadVarietyTile("MapTiles/Roads/LightDirtRoadInsideCornerC", 1, TileCollision.Passable, x, y);
                case TileType.LightRoadTopLeftInsideBackground:
                    return LoadVarietyTile("MapTiles/Roads/LightDirtRoadInsideCorner", 1, TileCollision.Passable, x, y);
                case TileType.LightRoadBottomLeftInsideBackground:
                    return LoadVarietyTile("MapTiles/Roads/LightDirtRoadInsideCornerD", 1, TileCollision.Passable, x, y);
                case TileType.LightRoadTopRightInsideBackground:
                    return LoadVarietyTile("MapTiles/Roads/LightDirtRoadInsideCornerB", 1, TileCollision.Passable, x, y);


                // The dark-road set repeats the light-road suffix scheme, outer and inside corners
                // included, but with a "NewDarkDirtRoad" prefix. It is also Passable throughout.
                case TileType.DarkRoadBackground:
                    return LoadVarietyTile("MapTiles/Roads/NewDarkDirtRoad", 1, TileCollision.Passable, x, y);
                case TileType.DarkRoadTopBackground:
                    return LoadVarietyTile("MapTiles/Roads/NewDarkDirtRoadEdge", 1, TileCollision.Passable, x, y);
                case TileType.DarkRoadLeftBackground:
                    return LoadVarietyTile("MapTiles/Roads/NewDarkDirtRoadEdgeY", 1, TileCollision.Passable, x, y);
                case TileType.DarkRoadBottomBackground:
                    return LoadVarietyTile("MapTiles/Roads/NewDarkDirtRoadEdgeB", 1, TileCollision.Passable, x, y);
                case TileType.DarkRoadRightBackground:
                    return LoadVarietyTile("MapTiles/Roads/NewDarkDirtRoadEdgeYB", 1, TileCollision.Passable, x, y);
                case TileType.DarkRoadTopLeftBackground:
                    return LoadVarietyTile("MapTiles/Roads/NewDarkDirtRoadCorner", 1, TileCollision.Passable, x, y);
                case TileType.DarkRoadTopRightBackground:
                    return LoadVarietyTile("MapTiles/Roads/NewDarkDirtRoadCornerB", 1, TileCollision.Passable, x, y);
                case TileType.DarkRoadBottomLeftBackground:
                    return LoadVarietyTile("MapTiles/Roads/NewDarkDirtRoadCornerC", 1, TileCollision.Passable, x, y);
                case TileType.DarkRoadBottomRightBackground:
                    return LoadVarietyTile("MapTiles/Roads/NewDarkDirtRoadCornerD", 1, TileCollision.Passable, x, y);
                case TileType.DarkRoadBottomLeftInsideBackground:
                    return LoadVarietyTile("MapTiles/Roads/NewDarkDirtRoadInsideCornerD", 1, TileCollision.Passable, x, y);
                case TileType.DarkRoadTopRightInsideBackground:
                    return LoadVarietyTile("MapTiles/Roads/NewDarkDirtRoadInsideCornerB", 1, TileCollision.Passable, x, y);
                case TileType.DarkRoadBottomRightInsideBackground:
                    return LoadVarietyTile("MapTiles/Roads/NewDarkDirtRoadInsideCornerC", 1, TileCollision.Passable, x, y);
                case TileType.DarkRoadTopLeftInsideBackground:
                    return LoadVarietyTile("MapTiles/Roads/NewDarkDirtRoadInsideCorner", 1, TileCollision.Passable, x, y);


                // Every water piece is Impassable, both the open water and its edges. The edge and
                // corner suffixes follow the same scheme as the roads: Edge, EdgeY, EdgeB, EdgeYB,
                // then Corner to CornerD.
                case TileType.WaterBackground:
                    return LoadVarietyTile("MapTiles/Water/NewWater", 1, TileCollision.Impassable, x, y);
                case TileType.WaterTopBackground:
                    return LoadVarietyTile("MapTiles/Water/New3DWaterEdge", 1, TileCollision.Impassable, x, y);
                case TileType.WaterLeftBackground:
                    return LoadVarietyTile("MapTiles/Water/New3DWaterEdgeY", 1, TileCollision.Impassable, x, y);
                case TileType.WaterBottomBackground:
                    return LoadVarietyTile("MapTiles/Water/New3DWaterEdgeB", 1, TileCollision.Impassable, x, y);
                case TileType.WaterRightBackground:
                    return LoadVarietyTile("MapTiles/Water/New3DWaterEdgeYB", 1, TileCollision.Impassable, x, y);
                case TileType.WaterTopLeftBackground:
                    return LoadVarietyTile("MapTiles/Water/New3DWaterCorner", 1, TileCollision.Impassable, x, y);
                case TileType.WaterTopRightBackground:
                    return LoadVarietyTile("MapTiles/Water/New3DWaterCornerB", 1, TileCollision.Impassable, x, y);
                case TileType.WaterBottomLeftBackground:
                    return LoadVarietyTile("MapTiles/Water/New3DWaterCornerC", 1, TileCollision.Impassable, x, y);
                case TileType.WaterBottomRightBackground:
                    return LoadVarietyTile("MapTiles/Water/New3DWaterCornerD", 1, TileCollision.Impassable, x, y);
                // The water inside corners do not follow the road scheme. BottomRight loads
                // "InsideCorner", BottomLeft "InsideCornerB", TopLeft "InsideCornerC" and TopRight
                // "InsideCornerD". A new inside corner has to be checked against this block, not
                // against the roads.
                case TileType.WaterBottomRightInsideBackground:
                    return LoadVarietyTile("MapTiles/Water/New3DWaterInsideCorner", 1, TileCollision.Impassable, x, y);
                case TileType.WaterBottomLeftInsideBackground:
                    return LoadVarietyTile("MapTiles/Water/New3DWaterInsideCornerB", 1, TileCollision.Impassable, x, y);
                case TileType.WaterTopLeftInsideBackground:
                    return LoadVarietyTile("MapTiles/Water/New3DWaterInsideCornerC", 1, TileCollision.Impassable, x, y);
                case TileType.WaterTopRightInsideBackground:
                    return LoadVarietyTile("MapTiles/Water/New3DWaterInsideCornerD", 1, TileCollision.Impassable, x, y);

                // In the medium area, only the surface is Passable. Every corner, inside and edge
                // piece after it is Impassable, and each asset name is the member name without the
                // "BG" suffix.
                case TileType.MediumSurfaceBG:
                    return LoadVarietyTile("MapTiles/MediumArea/MediumSurface", 1, TileCollision.Passable, x, y);

                case TileType.MediumBottomLeftCornerBG:
                    return LoadVarietyTile("MapTiles/MediumArea/MediumBottomLeftCorner", 1, TileCollision.Impassable, x, y);

                case TileType.MediumBottomLeftInsideBG:
                    return LoadVarietyTile("MapTiles/MediumArea/MediumBottomLeftInside", 1, TileCollision.Impassable, x, y);

                case TileType.MediumBottomRightCornerBG:
                    return LoadVarietyTile("MapTiles/MediumArea/MediumBottomRightCorner", 1, TileCollision.Impassable, x, y);

                case TileType.MediumBottomRightInsideBG:
                    return LoadVarietyTile("MapTiles/MediumArea/MediumBottomRightInside", 1, TileCollision.Impassable, x, y);

                case TileType.MediumTopLeftCornerBG:
                    return LoadVarietyTile("MapTiles/MediumArea/MediumTopLeftCorner", 1, TileCollision.Impassable, x, y);

                case TileType.MediumTopLeftInsideBG:
                    return LoadVarietyTile("MapTiles/MediumArea/MediumTopLeftInside", 1, TileCollision.Impassable, x, y);

                case TileType.MediumTopRightCornerBG:
                    return LoadVarietyTile("MapTiles/MediumArea/MediumTopRightCorner", 1, TileCollision.Impassable, x, y);

                case TileType.MediumTopRightInsideBG:
                    return LoadVarietyTile("MapTiles/MediumArea/MediumTopRightInside", 1, TileCollision.Impassable, x, y);

                case TileType.MediumBottomEdgeBG:
                    return LoadVarietyTile("MapTiles/MediumArea/MediumBottomEdge", 1, TileCollision.Impassable, x, y);

                case TileType.MediumTopEdgeBG:
                    return LoadVarietyTile("MapTiles/MediumArea/MediumTopEdge", 1, TileCollision.Impassable, x, y);

                case TileType.MediumLeftEdgeBG:
                    return LoadVarietyTile("MapTiles/MediumArea/MediumLeftEdge", 1, TileCollision.Impassable, x, y);

                case TileType.MediumRightEdgeBG:
                    return LoadVarietyTile("MapTiles/MediumArea/MediumRightEdge", 1, TileCollision.Impassable, x, y);

                // StoneStructure is Impassable and passes the integer 6. It loads "StoneA" from
                // "MapTiles/Stone/", a different path from the root-level "StoneA" used by
                // StoneBlock.
                case TileType.StoneStructure:
                    return LoadVarietyTile("MapTiles/Stone/StoneA", 6, TileCollision.Impassable, x, y);

                // HardSurfaceBG is the only map surface that passes the integer 8. Like the medium
                // surface, it is Passable.
                case TileType.HardSurfaceBG:
                    return LoadVarietyTile("MapTiles/HardArea/HardSurface", 8, TileCollision.Passable, x, y);

                // The hard-area border pieces mirror the medium-area set. All twelve are
                // Impassable with the integer 1, and each asset name is the member name without
                // "BG".
                case TileType.HardBottomLeftCornerBG:
                    return LoadVarietyTile("MapTiles/HardArea/HardBottomLeftCorner", 1, TileCollision.Impassable, x, y);

                case TileType.HardBottomLeftInsideBG:
                    return LoadVarietyTile("MapTiles/HardArea/HardBottomLeftInside", 1, TileCollision.Impassable, x, y);

                case TileType.HardBottomRightCornerBG:
                    return LoadVarietyTile("MapTiles/HardArea/HardBottomRightCorner", 1, TileCollision.Impassable, x, y);

                case TileType.HardBottomRightInsideBG:
                    return LoadVarietyTile("MapTiles/HardArea/HardBottomRightInside", 1, TileCollision.Impassable, x, y);

                case TileType.HardTopLeftCornerBG:
                    return LoadVarietyTile("MapTiles/HardArea/HardTopLeftCorner", 1, TileCollision.Impassable, x, y);

                case TileType.HardTopLeftInsideBG:
                    return LoadVarietyTile("MapTiles/HardArea/HardTopLeftInside", 1, TileCollision.Impassable, x, y);

                case TileType.HardTopRightCornerBG:
                    return LoadVarietyTile("MapTiles/HardArea/HardTopRightCorner", 1, TileCollision.Impassable, x, y);

                case TileType.HardTopRightInsideBG:
                    return LoadVarietyTile("MapTiles/HardArea/HardTopRightInside", 1, TileCollision.Impassable, x, y);

                case TileType.HardBottomEdgeBG:
                    return LoadVarietyTile("MapTiles/HardArea/HardBottomEdge", 1, TileCollision.Impassable, x, y);

                case TileType.HardTopEdgeBG:
                    return LoadVarietyTile("MapTiles/HardArea/HardTopEdge", 1, TileCollision.Impassable, x, y);

                case TileType.HardLeftEdgeBG:
                    return LoadVarietyTile("MapTiles/HardArea/HardLeftEdge", 1, TileCollision.Impassable, x, y);

                case TileType.HardRightEdgeBG:
                    return LoadVarietyTile("MapTiles/HardArea/HardRightEdge", 1, TileCollision.Impassable, x, y);

                // All the fences are Impassable. The white fence uses the road naming scheme:
                // Horizontal loads "WhiteFence", Vertical "WhiteFenceY", and the corners run from
                // "Corner" for TopLeft through "CornerD" for BottomRight.
                case TileType.WhiteFenceHorizontal:
                    return LoadVarietyTile("MapTiles/Fences/WhiteFence", 1, TileCollision.Impassable, x, y);

                case TileType.WhiteFenceVertical:
                    return LoadVarietyTile("MapTiles/Fences/WhiteFenceY", 1, TileCollision.Impassable, x, y);

                case TileType.WhiteFenceBottomRight:
                    return LoadVarietyTile("MapTiles/Fences/WhiteFenceCornerD", 1, TileCollision.Impassable, x, y);

                case TileType.WhiteFenceBottomLeft:
                    return LoadVarietyTile("MapTiles/Fences/WhiteFenceCornerC", 1, TileCollision.Impassable, x, y);

                case TileType.WhiteFenceTopLeft:
                    return LoadVarietyTile("MapTiles/Fences/WhiteFenceCorner", 1, TileCollision.Impassable, x, y);

                case TileType.WhiteFenceTopRight:
                    return LoadVarietyTile("MapTiles/Fences/WhiteFenceCornerB", 1, TileCollision.Impassable, x, y);

                // The gray fence pieces load assets whose names match their member names exactly,
                // under "MapTiles/Fences/".
                case TileType.GrayFenceLeftEdge:
                    return LoadVarietyTile("MapTiles/Fences/GrayFenceLeftEdge", 1, TileCollision.Impassable, x, y);

                case TileType.GrayFenceRightEdge:
                    return LoadVarietyTile("MapTiles/Fences/GrayFenceRightEdge", 1, TileCollision.Impassable, x, y);

                case TileType.GrayFenceTopEdge:
                    return LoadVarietyTile("MapTiles/Fences/GrayFenceTopEdge", 1, TileCollision.Impassable, x, y);

                case TileType.GrayFenceBottomEdge:
                    return LoadVarietyTile("MapTiles/Fences/GrayFenceBottomEdge", 1, TileCollision.Impassable, x, y);

                case TileType.GrayFenceBottomRight:
                    return LoadVarietyTile("MapTiles/Fences/GrayFenceBottomRight", 1, TileCollision.Impassable, x, y);

                case TileType.GrayFenceBottomLeft:
                    return LoadVarietyTile("MapTiles/Fences/GrayFenceBottomLeft", 1, TileCollision.Impassable, x, y);

                case TileType.GrayFenceTopRight:
                    return LoadVarietyTile("MapTiles/Fences/GrayFenceTopRight", 1, TileCollision.Impassable, x, y);

                case TileType.GrayFenceTopLeft:
                    return LoadVarietyTile("MapTiles/Fences/GrayFenceTopLeft", 1, TileCollision.Impassable, x, y);


                // The spiked fence pieces are plain Impassable tiles. Unlike SpikeBlock and
                // SpikeCeiling, they pass no TileEffect.Spikes.
                case TileType.SpikedFenceTopEdge:
                    return LoadVarietyTile("MapTiles/Fences/SpikedFenceTopEdge", 1, TileCollision.Impassable, x, y);

                case TileType.SpikedFenceBottomEdge:
                    return LoadVarietyTile("MapTiles/Fences/SpikedFenceBottomEdge", 1, TileCollision.Impassable, x, y);

                case TileType.SpikedFenceLeftEdge:
                    return LoadVarietyTile("MapTiles/Fences/SpikedFenceLeftEdge", 1, TileCollision.Impassable, x, y);

                case TileType.SpikedFenceRightEdge:
                    return LoadVarietyTile("MapTiles/Fences/SpikedFenceRightEdge", 1, TileCollision.Impassable, x, y);

                case TileType.SpikedFenceBottomRight:
                    return LoadVarietyTile("MapTiles/Fences/SpikedFenceBottomRight", 1, TileCollision.Impassable, x, y);

                case TileType.SpikedFenceBottomLeft:
                    return LoadVarietyTile("MapTiles/Fences/SpikedFenceBottomLeft", 1, TileCollision.Impassable, x, y);

                case TileType.SpikedFenceTopRight:
                    return LoadVarietyTile("MapTiles/Fences/SpikedFenceTopRight", 1, TileCollision.Impassable, x, y);

                case TileType.SpikedFenceTopLeft:
                    return LoadVarietyTile("MapTiles/Fences/SpikedFenceTopLeft", 1, TileCollision.Impassable, x, y);

                // MetalRoad is a single Passable piece. It has no edge or corner variants in this
                // switch.
                case TileType.MetalRoad:
                    return LoadVarietyTile("MapTiles/Roads/MetalRoad", 1, TileCollision.Passable, x, y);

                // TheEye, EyeStatue and TwistedBrain are Impassable map objects loaded from
                // "MapTiles/OtherObjects/" under their own member names.
                case TileType.TheEye:
                    return LoadVarietyTile("MapTiles/OtherObjects/TheEye", 1, TileCollision.Impassable, x, y);

                case TileType.EyeStatue:
                    return LoadVarietyTile("MapTiles/OtherObjects/EyeStatue", 1, TileCollision.Impassable, x, y);

                case TileType.TwistedBrain:
                    return LoadVarietyTile("MapTiles/OtherObjects/TwistedBrain", 1, TileCollision.Impassable, x, y);

                // PathLocked is Impassable, while every PathUnlocked case below is Passable. On
                // the map layout, this collision value is the difference between the two within
                // this method.
                case TileType.PathLocked:
                    return LoadVarietyTile("MapTiles/PathLocked", 1, TileCollision.Impassable, x, y);

                    #region Easy Path Unlocked
                // For every easy unlocked-path piece, the asset path is "MapTiles/" plus the
                // member name, with the integer 1 and Passable collision. Nothing derives one from
                // the other, so renaming either side must be mirrored by hand.
                case TileType.EasyPathUnlockedRight:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedRight", 1, TileCollision.Passable, x, y);

                case TileType.EasyPathUnlockedLeft:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedLeft", 1, TileCollision.Passable, x, y);

                case TileType.EasyPathUnlockedTop:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedTop", 1, TileCollision.Passable, x, y);

                case TileType.EasyPathUnlockedBottom:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedBottom", 1, TileCollision.Passable, x, y);

                case TileType.EasyPathUnlockedRightA:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedRightA", 1, TileCollision.Passable, x, y);

                case TileType.EasyPathUnlockedLeftA:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedLeftA", 1, TileCollision.Passable, x, y);

                case TileType.EasyPathUnlockedTopA:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedTopA", 1, TileCollision.Passable, x, y);

                case TileType.EasyPathUnlockedBottomA:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedBottomA", 1, TileCollision.Passable, x, y);

                case TileType.EasyPathUnlockedRightB:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedRightB", 1, TileCollision.Passable, x, y);

                case TileType.EasyPathUnlockedLeftB:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedLeftB", 1, TileCollision.Passable, x, y);

                case TileType.EasyPathUnlockedTopB:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedTopB", 1, TileCollision.Passable, x, y);

                case TileType.EasyPathUnlockedBottomB:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedBottomB", 1, TileCollision.Passable, x, y);

                case TileType.EasyPathUnlockedRightC:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedRightC", 1, TileCollision.Passable, x, y);

                case TileType.EasyPathUnlockedLeftC:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedLeftC", 1, TileCollision.Passable, x, y);

                case TileType.EasyPathUnlockedTopC:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedTopC", 1, TileCollision.Passable, x, y);

                case TileType.EasyPathUnlockedBottomC:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedBottomC", 1, TileCollision.Passable, x, y);

                case TileType.EasyPathUnlockedRightD:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedRightD", 1, TileCollision.Passable, x, y);

                case TileType.EasyPathUnlockedLeftD:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedLeftD", 1, TileCollision.Passable, x, y);

                case TileType.EasyPathUnlockedTopD:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedTopD", 1, TileCollision.Passable, x, y);

                case TileType.EasyPathUnlockedBottomD:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedBottomD", 1, TileCollision.Passable, x, y);

                case TileType.EasyPathUnlockedRightE:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedRightE", 1, TileCollision.Passable, x, y);

                case TileType.EasyPathUnlockedLeftE:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedLeftE", 1, TileCollision.Passable, x, y);

                case TileType.EasyPathUnlockedTopE:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedTopE", 1, TileCollision.Passable, x, y);

                case TileType.EasyPathUnlockedBottomE:
                    return LoadVarietyTile("MapTiles/EasyPathUnlockedBottomE", 1, TileCollision.Passable, x, y);

                #endregion

                #region Medium Path Unlocked
                // The medium unlocked-path pieces follow the easy set exactly. There are the four
                // directions, then the A to E suffixed variants of each, each loading "MapTiles/"
                // plus the member name.
                case TileType.MediumPathUnlockedRight:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedRight", 1, TileCollision.Passable, x, y);

                case TileType.MediumPathUnlockedLeft:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedLeft", 1, TileCollision.Passable, x, y);

                case TileType.MediumPathUnlockedTop:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedTop", 1, TileCollision.Passable, x, y);

                case TileType.MediumPathUnlockedBottom:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedBottom", 1, TileCollision.Passable, x, y);

                case TileType.MediumPathUnlockedRightA:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedRightA", 1, TileCollision.Passable, x, y);

                case TileType.MediumPathUnlockedLeftA:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedLeftA", 1, TileCollision.Passable, x, y);

                case TileType.MediumPathUnlockedTopA:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedTopA", 1, TileCollision.Passable, x, y);

                case TileType.MediumPathUnlockedBottomA:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedBottomA", 1, TileCollision.Passable, x, y);

                case TileType.MediumPathUnlockedRightB:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedRightB", 1, TileCollision.Passable, x, y);

                case TileType.MediumPathUnlockedLeftB:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedLeftB", 1, TileCollision.Passable, x, y);

                case TileType.MediumPathUnlockedTopB:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedTopB", 1, TileCollision.Passable, x, y);

                case TileType.MediumPathUnlockedBottomB:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedBottomB", 1, TileCollision.Passable, x, y);

                case TileType.MediumPathUnlockedRightC:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedRightC", 1, TileCollision.Passable, x, y);

                case TileType.MediumPathUnlockedLeftC:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedLeftC", 1, TileCollision.Passable, x, y);

                case TileType.MediumPathUnlockedTopC:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedTopC", 1, TileCollision.Passable, x, y);

                case TileType.MediumPathUnlockedBottomC:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedBottomC", 1, TileCollision.Passable, x, y);

                case TileType.MediumPathUnlockedRightD:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedRightD", 1, TileCollision.Passable, x, y);

                case TileType.MediumPathUnlockedLeftD:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedLeftD", 1, TileCollision.Passable, x, y);

                case TileType.MediumPathUnlockedTopD:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedTopD", 1, TileCollision.Passable, x, y);

                case TileType.MediumPathUnlockedBottomD:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedBottomD", 1, TileCollision.Passable, x, y);

                case TileType.MediumPathUnlockedRightE:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedRightE", 1, TileCollision.Passable, x, y);

                case TileType.MediumPathUnlockedLeftE:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedLeftE", 1, TileCollision.Passable, x, y);

                case TileType.MediumPathUnlockedTopE:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedTopE", 1, TileCollision.Passable, x, y);

                case TileType.MediumPathUnlockedBottomE:
                    return LoadVarietyTile("MapTiles/MediumPathUnlockedBottomE", 1, TileCollision.Passable, x, y);

                #endregion

                #region Hard Path Unlocked

                // The hard unlocked-path pieces complete the three identical sets of twenty-four
                // cases each. Every piece is Passable with the integer 1, and its asset name
                // equals its member name.
                case TileType.HardPathUnlockedRight:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedRight", 1, TileCollision.Passable, x, y);

                case TileType.HardPathUnlockedLeft:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedLeft", 1, TileCollision.Passable, x, y);

                case TileType.HardPathUnlockedTop:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedTop", 1, TileCollision.Passable, x, y);

                case TileType.HardPathUnlockedBottom:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedBottom", 1, TileCollision.Passable, x, y);

                case TileType.HardPathUnlockedRightA:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedRightA", 1, TileCollision.Passable, x, y);

                case TileType.HardPathUnlockedLeftA:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedLeftA", 1, TileCollision.Passable, x, y);

                case TileType.HardPathUnlockedTopA:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedTopA", 1, TileCollision.Passable, x, y);

                case TileType.HardPathUnlockedBottomA:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedBottomA", 1, TileCollision.Passable, x, y);

                case TileType.HardPathUnlockedRightB:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedRightB", 1, TileCollision.Passable, x, y);

                case TileType.HardPathUnlockedLeftB:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedLeftB", 1, TileCollision.Passable, x, y);

                case TileType.HardPathUnlockedTopB:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedTopB", 1, TileCollision.Passable, x, y);

                case TileType.HardPathUnlockedBottomB:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedBottomB", 1, TileCollision.Passable, x, y);

                case TileType.HardPathUnlockedRightC:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedRightC", 1, TileCollision.Passable, x, y);

                case TileType.HardPathUnlockedLeftC:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedLeftC", 1, TileCollision.Passable, x, y);

                case TileType.HardPathUnlockedTopC:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedTopC", 1, TileCollision.Passable, x, y);

                case TileType.HardPathUnlockedBottomC:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedBottomC", 1, TileCollision.Passable, x, y);

                case TileType.HardPathUnlockedRightD:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedRightD", 1, TileCollision.Passable, x, y);

                case TileType.HardPathUnlockedLeftD:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedLeftD", 1, TileCollision.Passable, x, y);

                case TileType.HardPathUnlockedTopD:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedTopD", 1, TileCollision.Passable, x, y);

                case TileType.HardPathUnlockedBottomD:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedBottomD", 1, TileCollision.Passable, x, y);

                case TileType.HardPathUnlockedRightE:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedRightE", 1, TileCollision.Passable, x, y);

                case TileType.HardPathUnlockedLeftE:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedLeftE", 1, TileCollision.Passable, x, y);

                case TileType.HardPathUnlockedTopE:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedTopE", 1, TileCollision.Passable, x, y);

                case TileType.HardPathUnlockedBottomE:
                    return LoadVarietyTile("MapTiles/HardPathUnlockedBottomE", 1, TileCollision.Passable, x, y);

                #endregion






                // Level Tiles
                case TileType.BridgeX:
                    // The bridges go through LoadBackgroundTile, which takes only coordinates and
                    // a name. No collision or effect is chosen here.
                    return LoadBackgroundTile(x, y, "BridgeX");
                case TileType.BridgeY:
                    return LoadBackgroundTile(x, y, "BridgeY");


                // Foreground Tiles
                case TileType.PassableBlockD:
                    // PassableBlockD sits under the foreground heading but loads through
                    // LoadVarietyTile with Passable collision, not through LoadForegroundTile.
                    return LoadVarietyTile("BlockD", 1, TileCollision.Passable, x, y);
                case TileType.PassableRock:
                    // LoadForegroundTile takes only coordinates and a name, so for these tiles no
                    // collision or effect is chosen in this method.
                    return LoadForegroundTile(x, y, "Rock");
                case TileType.GrassOverlay:
                    return LoadForegroundTile(x, y, "GrassOverlay");
                case TileType.DesertOverlay:
                    return LoadForegroundTile(x, y, "DesertOverlay");
                case TileType.StoneOverlay:
                    return LoadForegroundTile(x, y, "StoneOverlay");
                // The DirectionalRight and DirectionalLeft TileTypes are foreground pieces with no
                // TileEffect. They differ from DirectionalBlockRight and DirectionalBlockLeft
                // above, which carry a movement effect.
                case TileType.DirectionalRight:
                    return LoadForegroundTile(x, y, "DirectionalRight");
                case TileType.DirectionalLeft:
                    return LoadForegroundTile(x, y, "DirectionalLeft");
                case TileType.PassableCloud:
                    return LoadForegroundTile(x, y, "MapCloud");
                // The nine Gate1 pieces make a three-by-three grid, running from TopLeft to
                // BottomRight. Each loads a foreground asset of the same name, so the layout must
                // place all nine for the full gate.
                case TileType.Gate1_TopLeft:
                    return LoadForegroundTile(x, y, "Gate1_TopLeft");
                case TileType.Gate1_TopMiddle:
                    return LoadForegroundTile(x, y, "Gate1_TopMiddle");
                case TileType.Gate1_TopRight:
                    return LoadForegroundTile(x, y, "Gate1_TopRight");
                case TileType.Gate1_Left:
                    return LoadForegroundTile(x, y, "Gate1_Left");
                case TileType.Gate1_Middle:
                    return LoadForegroundTile(x, y, "Gate1_Middle");
                case TileType.Gate1_Right:
                    return LoadForegroundTile(x, y, "Gate1_Right");
                case TileType.Gate1_BottomLeft:
                    return LoadForegroundTile(x, y, "Gate1_BottomLeft");
                case TileType.Gate1_BottomMiddle:
                    return LoadForegroundTile(x, y, "Gate1_BottomMiddle");
                case TileType.Gate1_BottomRight:
                    return LoadForegroundTile(x, y, "Gate1_BottomRight");
                // Chest sits in the foreground group but calls LoadBackgroundTile, the same helper
                // as the bridges.
                case TileType.Chest:
                    return LoadBackgroundTile(x, y, "Chest");


              

                // Any TileType value without a case lands here, whether it is a member missing
                // from this switch or an integer cast to TileType that no member defines.
                default:
                    // The message names the tile code and the cell, for example "Unsupported tile
                    // type enumeration 'X' at position 4, 7." ToString gives the member name, or
                    // the raw number when the value is not a defined member, so the failing layout
                    // cell can be located.
                    throw new NotSupportedException(String.Format("Unsupported tile type enumeration '{0}' at position {1}, {2}.", tileType.ToString(), x, y));
            }
        }
    }
}
