namespace SirBobsAdventure
{
    /// <summary>
    /// This enum defines the types of tiles that can be loaded.
    /// </summary>
    public enum TileType
    {
        // Empty Tile:
        // Used when the editor deletes a tile on the map:
        BlankTile = 0,
        /// <summary>
        /// Numbers run contiguously from 0 to 345. Renumbering any member changes what a stored or
        /// cast number means.
        /// </summary>
        LevelExit = 1, // Not visible in the theme palette.

        // Store Gates:
        // Gates "inside" the castle that allow you access to another level.
        // "Inside" people go through these gates when they want to 
        // play a particular level you allocate them to. This allows
        // the reuse of levels without actually have to make specific
        // conditions for each level:
        StoreGate1 = 2,
        /// <summary>
        /// Store gates occupy 2 through 4.
        /// </summary>
        StoreGate2 = 3,        
        StoreGate3 = 4,
                
        // Level Gates:
        // Gates "outside" the castle that allow the player to either enter
        // a level, or go to another overworld.
        // "Outside" people are people that have completed a certain
        // overworld page, and need to jump to a new overworld. These
        // tiles allow you to enter a new overworld in one particular
        // spot on the map.
        // 30 is the maximum number of overworlds you can have:
        LevelGate1 = 5,
        /// <summary>
        /// LevelGate n has the value n + 4, so gates span 5 to 34. For example, LevelGate12 is 16.
        /// </summary>
        LevelGate2 = 6,
        LevelGate3 = 7,
        LevelGate4 = 8,
        LevelGate5 = 9,
        LevelGate6 = 10,
        LevelGate7 = 11,
        LevelGate8 = 12,
        LevelGate9 = 13,
        LevelGate10 = 14,
        LevelGate11 = 15,
        LevelGate12 = 16,
        LevelGate13 = 17,
        LevelGate14 = 18,
        LevelGate15 = 19,
        LevelGate16 = 20,
        LevelGate17 = 21,
        LevelGate18 = 22,
        LevelGate19 = 23,
        LevelGate20 = 24,
        LevelGate21 = 25,
        LevelGate22 = 26,
        LevelGate23 = 27,
        LevelGate24 = 28,
        LevelGate25 = 29,
        LevelGate26 = 30,
        LevelGate27 = 31,
        LevelGate28 = 32,
        LevelGate29 = 33,
        LevelGate30 = 34,

        // Pickups:
        Money = 35, // Collectible earned by collecting Gems.
        Gem = 36, // Collect 50 gems earn 1 life.
        InvincibilityAtom = 37, // Invincibility: Make the player flash as he becomes invincible to any harm.
        ClockStopTime = 38, // Clock: Stop enemy and level objects from moving.
        SpeedBoost = 39, // Speed: Make the player run faster.
        SlowMotion = 40, // Slow-motion: Make the game run slowly, allowing the player to compose a plan of attack.
        GroundStick = 41, // Stick: Make the player stick to and walk on the ceiling or any other angle (level dependent).
        SuperJump = 42, // Jump: Make the player jump higher than he normally can.
        NormalHeart = 43, // Heart: Heals minor damage (1/2 point).
        GiantHeart = 44, // Giant Heart: Completely heals damage to the player.
        Shield = 45, // Shield: Temporarily protects the player, blocking all incoming attacks.
        BrainrechargeAmmo = 46, // Recharges all the player's weapons (Trowel character).
        PhaseshiftAmmo = 47, // Accodrdian: Makes player invincible, and phase through objects (Joli character).
        FanAmmo = 48, // Fan Scooter: Boosts player higher into the air on rebound depending on fall speed (Spring character).
        FlashlightAmmo = 49, // Flashlight: Light up darkened portions of the stage (Franky character).
        HoverboardAmmo = 50, // Hover Board: Lets the player ride around on air (Jetpack character).
        CloudAmmo = 51, // Cloud: Player may walk on clouds and levitate (Byron character).
        UmbrellaAmmo = 52, // Umbrella: Player may glide gently to the ground from a high height (Chance character).
        StopAmmo = 53, // Stop: Stops enemies and the player in their tracks (Deployer character).
        LadderAmmo = 54, // Ladder: Player may elevate to higher platforms not reachable in a single jump (Cyrus character).
        BombAmmo = 55, // Bomb: Class two weapon destroys walls and enemies (Rick character).
        Key = 56, // Key: Opens up locked path-ways and solves puzzles.
        ExtraLife = 57, // Extra Life!
        Brain = 58, // Just collect a brain!

        // Platforms:
        FloatingPlatform = 59, // A floating platform!
        /// <summary>
        /// These placeholders hold their numbers so the following members keep their values.
        /// </summary>
        PlatformB = 60, // Not being used at the moment.
        PlatformC = 61, // Not being used at the moment.
        PlatformD = 62, // Not being used at the moment.

        // Enemies:
        NormalFuzzMonster = 63, // 1 point damage.
        AngryFuzzMonster = 64, // Chases you for 3 seconds, oblivon, 2 point damage.
        PassiveFuzzMonster = 65, // Ignores you.
        SleepingFuzzMonster = 66, // Will awake to attack you, sleeps during day sometimes.

        // Boss enemies:
        EasyBoss = 67, // Tits the Thunderbird: Throws lightning and rain at the Player.
        MediumBoss = 68, // Token the Crow:  Rapid droppings.
        HardBoss = 69, // Argh the Eagle: Rapid rock throwing and "scratching" your face.

        PlatformBlock = 70,
        PassableBlock = 71,
        Player1Start = 72,

        // General:
        NormalBlock = 73,
        /// <summary>
        /// Blocks E to J are placeholders that keep 74 to 79 reserved.
        /// </summary>
        BlockE = 74,
        BlockF = 75,
        BlockG = 76,
        BlockH = 77,
        BlockI = 78,
        BlockJ = 79,

        GrassBlock = 80,
        DesertBlock = 81,
        StoneBlock = 82,

        // Dirt:
        DirtBottomEdge = 83,
        /// <summary>
        /// Dirt, GrayDirt and Steel list the same six pieces in the same order. GrayDirt is Dirt +
        /// 6 and Steel is Dirt + 12; for example, DirtMiddle 86, GrayDirtMiddle 92, SteelMiddle 98.
        /// </summary>
        DirtLeftCorner = 84,
        DirtLeftEdge = 85,
        DirtMiddle = 86,
        DirtRightCorner = 87,
        DirtRightEdge = 88,

        // Gray Dirt:
        GrayDirtBottomEdge = 89,
        GrayDirtLeftCorner = 90,
        GrayDirtLeftEdge = 91,
        GrayDirtMiddle = 92,
        GrayDirtRightCorner = 93,
        GrayDirtRightEdge = 94,

        // Steel:
        SteelBottomEdge = 95,
        SteelLeftCorner = 96,
        SteelLeftEdge = 97,
        SteelMiddle = 98,
        SteelRightCorner = 99,
        SteelRightEdge = 100,

        // Ice:
        IceBottomEdge = 101,
        /// <summary>
        /// Ice has ten members in its own order and does not follow the Dirt layout.
        /// </summary>
        IceBottomLeftCorner = 102,
        IceBottomRightCorner = 103,
        IceLeftEdge = 104,
        IceMiddle = 105,
        IceRightEdge = 106,
        IceTopEdge = 107,
        IceTopLeftCorner = 108,
        IceTopRightCorner = 109,
        IceBlock = 110,

        // Traps:
        SpikeBlock = 111,
        SpikeCeiling = 112,

        // Floating Platforms:
        PlatformUp = 113,
        /// <summary>
        /// The four moving-platform directions occupy 113 to 116.
        /// </summary>
        PlatformDown = 114,
        PlatformLeft = 115,
        PlatformRight = 116,

        // Directional:
        DirectionalBlockRight = 117,
        /// <summary>
        /// These block values are separate from DirectionalRight/Left at 293/294 and from
        /// TileEffect's directional values.
        /// </summary>
        DirectionalBlockLeft = 118,

        // Outside Level:
        TreeBlock = 119,

        // Background:
        GrassBackground = 120,
        /// <summary>
        /// LightRoad, DarkRoad and Water each use thirteen members in the same order. The same
        /// offset from the base gives the same piece; for example, LightRoadTopLeft is 121 + 5 =
        /// 126 and WaterTopLeft is 147 + 5 = 152.
        /// </summary>
        LightRoadBackground = 121,
        LightRoadTopBackground = 122,
        LightRoadLeftBackground = 123,
        LightRoadRightBackground = 124,
        LightRoadBottomBackground = 125,
        LightRoadTopLeftBackground = 126, 
        LightRoadTopRightBackground = 127, 
        LightRoadBottomLeftBackground = 128,
        LightRoadBottomRightBackground = 129,
        LightRoadBottomRightInsideBackground = 130,
        LightRoadBottomLeftInsideBackground = 131,
        LightRoadTopLeftInsideBackground = 132,
        LightRoadTopRightInsideBackground = 133,

        DarkRoadBackground = 134,
        DarkRoadTopBackground = 135,
        DarkRoadLeftBackground = 136,
        DarkRoadRightBackground = 137,
        DarkRoadBottomBackground = 138,
        DarkRoadTopLeftBackground = 139,
        DarkRoadTopRightBackground = 140,
        DarkRoadBottomLeftBackground = 141,
        DarkRoadBottomRightBackground = 142,
        DarkRoadBottomRightInsideBackground = 143,
        DarkRoadBottomLeftInsideBackground = 144,
        DarkRoadTopLeftInsideBackground = 145,
        DarkRoadTopRightInsideBackground = 146,

        WaterBackground = 147,
        WaterTopBackground = 148,
        WaterLeftBackground = 149,
        WaterRightBackground = 150,
        WaterBottomBackground = 151,
        WaterTopLeftBackground = 152,
        WaterTopRightBackground = 153,
        WaterBottomLeftBackground = 154,
        WaterBottomRightBackground = 155,
        WaterBottomRightInsideBackground = 156,
        WaterBottomLeftInsideBackground = 157,
        WaterTopLeftInsideBackground = 158,
        WaterTopRightInsideBackground = 159,

        // Medium:
        MediumSurfaceBG = 160,
        /// <summary>
        /// Medium (160–172) and Hard (174–186) share an order. StoneStructure at 173 sits between
        /// them, so Hard is Medium + 14; for example, MediumTopEdgeBG 170 and HardTopEdgeBG 184.
        /// </summary>
        MediumBottomLeftCornerBG = 161,
        MediumBottomLeftInsideBG = 162,
        MediumBottomRightCornerBG = 163,
        MediumBottomRightInsideBG = 164,
        MediumTopLeftCornerBG = 165,
        MediumTopLeftInsideBG = 166,
        MediumTopRightCornerBG = 167,
        MediumTopRightInsideBG = 168,
        MediumBottomEdgeBG = 169,
        MediumTopEdgeBG = 170,
        MediumLeftEdgeBG = 171,
        MediumRightEdgeBG = 172,

        StoneStructure = 173,

        HardSurfaceBG = 174,
        HardBottomLeftCornerBG = 175,
        HardBottomLeftInsideBG = 176,
        HardBottomRightCornerBG = 177,
        HardBottomRightInsideBG = 178,
        HardTopLeftCornerBG = 179,
        HardTopLeftInsideBG = 180,
        HardTopRightCornerBG = 181,
        HardTopRightInsideBG = 182,
        HardBottomEdgeBG = 183,
        HardTopEdgeBG = 184,
        HardLeftEdgeBG = 185,
        HardRightEdgeBG = 186,

        WhiteFenceHorizontal = 187,
        WhiteFenceVertical = 188,
        WhiteFenceBottomRight = 189,
        WhiteFenceBottomLeft = 190,
        WhiteFenceTopRight = 191,
        WhiteFenceTopLeft = 192,

        GrayFenceLeftEdge = 193,
        /// <summary>
        /// GrayFence lists left, right, top, bottom edges, while SpikedFence lists top, bottom,
        /// left, right. A fixed offset between the two sets does not map matching pieces.
        /// </summary>
        GrayFenceRightEdge = 194,
        GrayFenceTopEdge = 195,
        GrayFenceBottomEdge = 196,
        GrayFenceBottomRight = 197,
        GrayFenceBottomLeft = 198,
        GrayFenceTopRight = 199,
        GrayFenceTopLeft = 200,

        SpikedFenceTopEdge = 201,
        SpikedFenceBottomEdge = 202,
        SpikedFenceLeftEdge = 203,
        SpikedFenceRightEdge = 204,
        SpikedFenceBottomRight = 205,
        SpikedFenceBottomLeft = 206,
        SpikedFenceTopRight = 207,
        SpikedFenceTopLeft = 208,

        // Metal Road:
        MetalRoad = 209,

        // Overworld Tiles:
        TheEye = 210,
        EyeStatue = 211,
        TwistedBrain = 212,

        // Overworld Bridge:
        BridgeX = 213,
        BridgeY = 214,

        // Overworld Paths!
        // Gotta make these always be even and odd for checking chart!
        PathLocked = 215,
        /// <summary>
        /// Each group of four starts on an even value, so Right and Top are even and Left and
        /// Bottom are odd. PathLocked, at 215, is odd.
        /// </summary>
        EasyPathUnlockedRight = 216,
        EasyPathUnlockedLeft = 217,
        EasyPathUnlockedTop = 218,
        EasyPathUnlockedBottom = 219,

        EasyPathUnlockedRightA = 220,
        EasyPathUnlockedLeftA = 221,
        EasyPathUnlockedTopA = 222,
        EasyPathUnlockedBottomA = 223,

        EasyPathUnlockedRightB = 224,
        EasyPathUnlockedLeftB = 225,
        EasyPathUnlockedTopB = 226,
        EasyPathUnlockedBottomB = 227,

        EasyPathUnlockedRightC = 228,
        EasyPathUnlockedLeftC = 229,
        EasyPathUnlockedTopC = 230,
        EasyPathUnlockedBottomC = 231,

        EasyPathUnlockedRightD = 232,
        EasyPathUnlockedLeftD = 233,
        EasyPathUnlockedTopD = 234,
        EasyPathUnlockedBottomD = 235,

        EasyPathUnlockedRightE = 236,
        EasyPathUnlockedLeftE = 237,
        EasyPathUnlockedTopE = 238,
        EasyPathUnlockedBottomE = 239,

        /// <summary>
        /// Each difficulty has six groups of four, 24 values in all: Easy 216–239, Medium 240–263,
        /// Hard 264–287. Value = base + 4 × group + side; for example, MediumPathUnlockedTopC is
        /// 240 + 12 + 2 = 254.
        /// </summary>
        MediumPathUnlockedRight = 240,
        MediumPathUnlockedLeft = 241,
        MediumPathUnlockedTop = 242,
        MediumPathUnlockedBottom = 243,

        MediumPathUnlockedRightA = 244,
        MediumPathUnlockedLeftA = 245,
        MediumPathUnlockedTopA = 246,
        MediumPathUnlockedBottomA = 247,

        MediumPathUnlockedRightB = 248,
        MediumPathUnlockedLeftB = 249,
        MediumPathUnlockedTopB = 250,
        MediumPathUnlockedBottomB = 251,

        MediumPathUnlockedRightC = 252,
        MediumPathUnlockedLeftC = 253,
        MediumPathUnlockedTopC = 254,
        MediumPathUnlockedBottomC = 255,

        MediumPathUnlockedRightD = 256,
        MediumPathUnlockedLeftD = 257,
        MediumPathUnlockedTopD = 258,
        MediumPathUnlockedBottomD = 259,

        MediumPathUnlockedRightE = 260,
        MediumPathUnlockedLeftE = 261,
        MediumPathUnlockedTopE = 262,
        MediumPathUnlockedBottomE = 263,
        
        HardPathUnlockedRight = 264,
        HardPathUnlockedLeft = 265,
        HardPathUnlockedTop = 266,
        HardPathUnlockedBottom = 267,

        HardPathUnlockedRightA = 268,
        HardPathUnlockedLeftA = 269,
        HardPathUnlockedTopA = 270,
        HardPathUnlockedBottomA = 271,

        HardPathUnlockedRightB = 272,
        HardPathUnlockedLeftB = 273,
        HardPathUnlockedTopB = 274,
        HardPathUnlockedBottomB = 275,

        HardPathUnlockedRightC = 276,
        HardPathUnlockedLeftC = 277,
        HardPathUnlockedTopC = 278,
        HardPathUnlockedBottomC = 279,

        HardPathUnlockedRightD = 280,
        HardPathUnlockedLeftD = 281,
        HardPathUnlockedTopD = 282,
        HardPathUnlockedBottomD = 283,

        HardPathUnlockedRightE = 284,
        HardPathUnlockedLeftE = 285,
        HardPathUnlockedTopE = 286,
        HardPathUnlockedBottomE = 287,
        

        // Misc.
        PassableBlockD = 288,
        PassableRock = 289,

        GrassOverlay = 290, // The grass that sits ons top of the ground.

        // Tiles for the ground in the HO, DO, and SO worlds:
        DesertOverlay = 291,
        StoneOverlay = 292,

        // Directional Tiles:
        DirectionalRight = 293,
        /// <summary>
        /// These are unrelated to DirectionalBlockRight/Left at 117/118 and to the TileEffect
        /// members.
        /// </summary>
        DirectionalLeft = 294,
        PassableCloud = 295,

        // Level Gates (Crystal):
        // Top:
        Gate1_TopLeft = 296,
        /// <summary>
        /// The crystal gate is a 3x3 grid in reading order. Row r, column c has the value 296 + 3r
        /// + c.
        /// </summary>
        Gate1_TopMiddle = 297,
        Gate1_TopRight = 298,
        // Middle:
        Gate1_Left = 299,
        Gate1_Middle = 300,
        Gate1_Right = 301,
        // Bottom:
        Gate1_BottomLeft = 302,
        Gate1_BottomMiddle = 303,
        Gate1_BottomRight = 304,

        Timebomb = 305,
        NPC_Bill = 306,
        Chest = 307,

        // Portal Letters:
        PortalA = 308,
        /// <summary>
        /// Portal letters run A to Z over 308–333, so value = 308 + letter position (A = 0).
        /// </summary>
        PortalB = 309,
        PortalC = 310,
        PortalD = 311,
        PortalE = 312,
        PortalF = 313,
        PortalG = 314,
        PortalH = 315,
        PortalI = 316,
        PortalJ = 317,
        PortalK = 318,
        PortalL = 319,
        PortalM = 320,
        PortalN = 321,
        PortalO = 322,
        PortalP = 323,
        PortalQ = 324,
        PortalR = 325,
        PortalS = 326,
        PortalT = 327,
        PortalU = 328,
        PortalV = 329,
        PortalW = 330,
        PortalX = 331,
        PortalY = 332,
        PortalZ = 333,

        // Environment Effects:
        ConveyorSpecial = 334,
        /// <summary>
        /// This is a tile type, distinct from TileEffect.Ice and from the Ice tiles at 101–110.
        /// </summary>
        IceSpecial = 335,

        // Way Points:
        WayPoint_A = 336,
        /// <summary>
        /// Waypoints A to J occupy 336–345, which is the highest value in the enum.
        /// </summary>
        WayPoint_B = 337,
        WayPoint_C = 338,
        WayPoint_D = 339,
        WayPoint_E = 340,
        WayPoint_F = 341,
        WayPoint_G = 342,
        WayPoint_H = 343,
        WayPoint_I = 344,
        WayPoint_J = 345,
    };
}
