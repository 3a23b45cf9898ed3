/*
 * Shows a popup menu of story progress: a Back entry, then one slot per level, labelled with the
 * level number when that level's gate flag in PlatformerGame is set and with ??? otherwise. Level
 * entries are grouped, and choosing one opens a message screen that says whether every gate in its
 * group is complete. LoadContent has to run before Draw, because Draw reads the sizes of the
 * puzzle and solved pictures loaded there for each of thirty levels. Each frame Draw paints a
 * background and centres the selected level's picture when its gate is complete, using the solved
 * picture once its whole group is complete; the base menu then draws the entries. Labels are fixed
 * when the screen is built, while the handlers and Draw read the flags afresh on every call.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
namespace SirBobsAdventure
{
    /// <summary>
    /// The story progress menu screen.
    /// </summary>
    class StoryGameMenuScreen : MenuScreen
    {
        #region Texture Loading

        // Load textures: one solved (secret gate uncovered) version and one non-completed (level gate not solved) version of each

        ContentManager content;
        /// <summary>
        /// Picture for a level whose own gate is complete while at least one other gate in its
        /// group is still open; Draw uses level N's field when SelectedEntry is N. Like every
        /// texture field here it stays null until LoadContent assigns it.
        /// </summary>
        Texture2D puzzlelevel1Texture;
        Texture2D puzzlelevel2Texture;
        Texture2D puzzlelevel3Texture;
        Texture2D puzzlelevel4Texture;
        Texture2D puzzlelevel5Texture;
        Texture2D puzzlelevel6Texture;
        Texture2D puzzlelevel7Texture;
        Texture2D puzzlelevel8Texture;
        Texture2D puzzlelevel9Texture;
        Texture2D puzzlelevel10Texture;
        Texture2D puzzlelevel11Texture;
        Texture2D puzzlelevel12Texture;
        Texture2D puzzlelevel13Texture;
        Texture2D puzzlelevel14Texture;
        Texture2D puzzlelevel15Texture;
        Texture2D puzzlelevel16Texture;
        Texture2D puzzlelevel17Texture;
        Texture2D puzzlelevel18Texture;
        Texture2D puzzlelevel19Texture;
        Texture2D puzzlelevel20Texture;
        Texture2D puzzlelevel21Texture;
        Texture2D puzzlelevel22Texture;
        Texture2D puzzlelevel23Texture;
        Texture2D puzzlelevel24Texture;
        Texture2D puzzlelevel25Texture;
        Texture2D puzzlelevel26Texture;
        Texture2D puzzlelevel27Texture;
        Texture2D puzzlelevel28Texture;
        Texture2D puzzlelevel29Texture;
        Texture2D puzzlelevel30Texture;

        /// <summary>
        /// Drawn in place of the matching puzzle field once every gate in the level's group is set;
        /// for example, level 5 shows this version only when gates 4, 5, 6 and 7 are all complete.
        /// </summary>
        Texture2D solvedlevel1Texture;
        Texture2D solvedlevel2Texture;
        Texture2D solvedlevel3Texture;
        Texture2D solvedlevel4Texture;
        Texture2D solvedlevel5Texture;
        Texture2D solvedlevel6Texture;
        Texture2D solvedlevel7Texture;
        Texture2D solvedlevel8Texture;
        Texture2D solvedlevel9Texture;
        Texture2D solvedlevel10Texture;
        Texture2D solvedlevel11Texture;
        Texture2D solvedlevel12Texture;
        Texture2D solvedlevel13Texture;
        Texture2D solvedlevel14Texture;
        Texture2D solvedlevel15Texture;
        Texture2D solvedlevel16Texture;
        Texture2D solvedlevel17Texture;
        Texture2D solvedlevel18Texture;
        Texture2D solvedlevel19Texture;
        Texture2D solvedlevel20Texture;
        Texture2D solvedlevel21Texture;
        Texture2D solvedlevel22Texture;
        Texture2D solvedlevel23Texture;
        Texture2D solvedlevel24Texture;
        Texture2D solvedlevel25Texture;
        Texture2D solvedlevel26Texture;
        Texture2D solvedlevel27Texture;
        Texture2D solvedlevel28Texture;
        Texture2D solvedlevel29Texture;
        Texture2D solvedlevel30Texture;


        /// <summary>
        /// Stretched over the whole viewport and drawn under everything else in Draw.
        /// </summary>
        Texture2D bgTexture;

        #endregion

        #region Initialization

        /// <summary>
        /// Builds the entry list once, when the screen is constructed: Back first, then one slot
        /// per level from 1 to 30. Each slot's label is chosen from the gate flags at this moment,
        /// so a gate completed while this screen is open does not relabel its slot until a new
        /// screen is built. The handlers and Draw re-read the flags each time they run.
        /// </summary>
        public StoryGameMenuScreen()
            : base("Story Progress")
        {

            // Set popup
            IsPopup = true;

            // Create our menu entries.
                MenuEntry backMenuEntry = new MenuEntry("Back");

                // Choosing Back runs the base class cancel handler. Back is added before any level
                // entry, so level N follows in position N, which is the index Draw compares
                // SelectedEntry against. Inserting another entry ahead of the levels would shift
                // every level picture by one.
                backMenuEntry.Selected += OnCancel;

                // Add back entry to the list
                MenuEntries.Add(backMenuEntry);

                // Create entries for the game progress screen, one per level
                MenuEntry defaultLevelEntry = new MenuEntry("Level 1");
                // All thirty level entries are created whether or not they reach the menu. An
                // entry whose gate is open is never added, so its Selected handler, hooked below,
                // can never fire.
                MenuEntry defaultSecondLevelEntry = new MenuEntry("Level 2");
                MenuEntry defaultThirdLevelEntry = new MenuEntry("Level 3");
                MenuEntry defaultFourthLevelEntry = new MenuEntry("Level 4");
                MenuEntry defaultFifthLevelEntry = new MenuEntry("Level 5");
                MenuEntry defaultSixthLevelEntry = new MenuEntry("Level 6");
                MenuEntry defaultSeventhLevelEntry = new MenuEntry("Level 7");
                MenuEntry defaultEighthLevelEntry = new MenuEntry("Level 8");
                MenuEntry defaultNinthLevelEntry = new MenuEntry("Level 9");
                MenuEntry defaultTenthLevelEntry = new MenuEntry("Level 10");
                MenuEntry defaultEleventhLevelEntry = new MenuEntry("Level 11");
                MenuEntry defaultTwelfthLevelEntry = new MenuEntry("Level 12");
                MenuEntry defaultThirteenthLevelEntry = new MenuEntry("Level 13");
                MenuEntry defaultFourteenthLevelEntry = new MenuEntry("Level 14");
                MenuEntry defaultFifteenthLevelEntry = new MenuEntry("Level 15");
                MenuEntry defaultSixteenthLevelEntry = new MenuEntry("Level 16");
                MenuEntry defaultSeventeenthLevelEntry = new MenuEntry("Level 17");
                MenuEntry defaultEighteenthLevelEntry = new MenuEntry("Level 18");
                MenuEntry defaultNineteethLevelEntry = new MenuEntry("Level 19");
                MenuEntry defaultTwentethLevelEntry = new MenuEntry("Level 20");
                MenuEntry defaultTwentyFirstLevelEntry = new MenuEntry("Level 21");
                MenuEntry defaultTwentySecondLevelEntry = new MenuEntry("Level 22");
                MenuEntry defaultTwentyThirdLevelEntry = new MenuEntry("Level 23");
                MenuEntry defaultTwentyFourthLevelEntry = new MenuEntry("Level 24");
                MenuEntry defaultTwentyFifthLevelEntry = new MenuEntry("Level 25");
                MenuEntry defaultTwentySixthLevelEntry = new MenuEntry("Level 26");
                MenuEntry defaultTwentySeventhLevelEntry = new MenuEntry("Level 27");
                MenuEntry defaultTwentyEighthLevelEntry = new MenuEntry("Level 28");
                MenuEntry defaultTwentyNinethLevelEntry = new MenuEntry("Level 29");
                MenuEntry defaultThirtiethLevelEntry = new MenuEntry("Level 30");

                // One ??? entry is shared by every locked slot. The chain below adds this same
                // object once for each open gate, so MenuEntries can hold it several times, and
                // the single handler hooked at the end serves all of those slots.
                MenuEntry notCompletedEntry = new MenuEntry("???");

                // Display level only if its gate is complete, otherwise display ???

                if (PlatformerGame.LevelGate01Completed)
                    MenuEntries.Add(defaultLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                // Each gate test appends exactly one entry, either the numbered one or the shared
                // ???, so a slot's position never depends on the other gates. With gates 1 and 3
                // set but not gate 2, the list reads Back, Level 1, ???, Level 3, and so on.
                if (PlatformerGame.LevelGate02Completed)
                    MenuEntries.Add(defaultSecondLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate03Completed)
                    MenuEntries.Add(defaultThirdLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate04Completed)
                    MenuEntries.Add(defaultFourthLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate05Completed)
                    MenuEntries.Add(defaultFifthLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate06Completed)
                    MenuEntries.Add(defaultSixthLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate07Completed)
                    MenuEntries.Add(defaultSeventhLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate08Completed)
                    MenuEntries.Add(defaultEighthLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate09Completed)
                    MenuEntries.Add(defaultNinthLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate10Completed)
                    MenuEntries.Add(defaultTenthLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate11Completed)
                    MenuEntries.Add(defaultEleventhLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate12Completed)
                    MenuEntries.Add(defaultTwelfthLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate13Completed)
                    MenuEntries.Add(defaultThirteenthLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate14Completed)
                    MenuEntries.Add(defaultFourteenthLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate15Completed)
                    MenuEntries.Add(defaultFifteenthLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate16Completed)
                    MenuEntries.Add(defaultSixteenthLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate17Completed)
                    MenuEntries.Add(defaultSeventeenthLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate18Completed)
                    MenuEntries.Add(defaultEighteenthLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate19Completed)
                    MenuEntries.Add(defaultNineteethLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate20Completed)
                    MenuEntries.Add(defaultTwentethLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate21Completed)
                    MenuEntries.Add(defaultTwentyFirstLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate22Completed)
                    MenuEntries.Add(defaultTwentySecondLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate23Completed)
                    MenuEntries.Add(defaultTwentyThirdLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate24Completed)
                    MenuEntries.Add(defaultTwentyFourthLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate25Completed)
                    MenuEntries.Add(defaultTwentyFifthLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate26Completed)
                    MenuEntries.Add(defaultTwentySixthLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate27Completed)
                    MenuEntries.Add(defaultTwentySeventhLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate28Completed)
                    MenuEntries.Add(defaultTwentyEighthLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                if (PlatformerGame.LevelGate29Completed)
                    MenuEntries.Add(defaultTwentyNinethLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                // This last test fills slot 30, so by this point the constructor has added 31
                // entries: Back plus one per level.
                if (PlatformerGame.LevelGate30Completed)
                    MenuEntries.Add(defaultThirtiethLevelEntry);
                else
                    MenuEntries.Add(notCompletedEntry);

                // Hook up menu event handlers
                defaultLevelEntry.Selected += Secret1MenuEntrySelected;
                // Levels 1, 2 and 3 form the first group and share Secret1MenuEntrySelected, which
                // tests gates 1 to 3 together. The player sees the same message whichever of the
                // three is picked.
                defaultSecondLevelEntry.Selected += Secret1MenuEntrySelected;
                defaultThirdLevelEntry.Selected += Secret1MenuEntrySelected;
                // Levels 4 to 7 share Secret2MenuEntrySelected, which needs all four of gates 4,
                // 5, 6 and 7.
                defaultFourthLevelEntry.Selected += Secret2MenuEntrySelected;
                defaultFifthLevelEntry.Selected += Secret2MenuEntrySelected;
                defaultSixthLevelEntry.Selected += Secret2MenuEntrySelected;
                defaultSeventhLevelEntry.Selected += Secret2MenuEntrySelected;
                // Levels 8 and 9 share Secret3MenuEntrySelected; this group has only two gates.
                defaultEighthLevelEntry.Selected += Secret3MenuEntrySelected;
                defaultNinthLevelEntry.Selected += Secret3MenuEntrySelected;
                // Level 10 leaves the running sequence and joins levels 20 and 30 under
                // Secret10MenuEntrySelected, so every tenth level forms a group of its own.
                defaultTenthLevelEntry.Selected += Secret10MenuEntrySelected;
                // Levels 11 to 14 share Secret4MenuEntrySelected, which tests four gates; gate 10
                // is not among them.
                defaultEleventhLevelEntry.Selected += Secret4MenuEntrySelected;
                defaultTwelfthLevelEntry.Selected += Secret4MenuEntrySelected;
                defaultThirteenthLevelEntry.Selected += Secret4MenuEntrySelected;
                defaultFourteenthLevelEntry.Selected += Secret4MenuEntrySelected;
                // Levels 15 and 16 share Secret5MenuEntrySelected, the second two-gate group.
                defaultFifteenthLevelEntry.Selected += Secret5MenuEntrySelected;
                defaultSixteenthLevelEntry.Selected += Secret5MenuEntrySelected;
                // Levels 17 to 19 share Secret6MenuEntrySelected.
                defaultSeventeenthLevelEntry.Selected += Secret6MenuEntrySelected;
                defaultEighteenthLevelEntry.Selected += Secret6MenuEntrySelected;
                defaultNineteethLevelEntry.Selected += Secret6MenuEntrySelected;
                // Level 20 is the second member of the tenth-level group handled by
                // Secret10MenuEntrySelected.
                defaultTwentethLevelEntry.Selected += Secret10MenuEntrySelected;
                // Levels 21 to 23 share Secret7MenuEntrySelected.
                defaultTwentyFirstLevelEntry.Selected += Secret7MenuEntrySelected;
                defaultTwentySecondLevelEntry.Selected += Secret7MenuEntrySelected;
                defaultTwentyThirdLevelEntry.Selected += Secret7MenuEntrySelected;
                // Levels 24 to 26 share Secret8MenuEntrySelected.
                defaultTwentyFourthLevelEntry.Selected += Secret8MenuEntrySelected;
                defaultTwentyFifthLevelEntry.Selected += Secret8MenuEntrySelected;
                defaultTwentySixthLevelEntry.Selected += Secret8MenuEntrySelected;
                // Levels 27 to 29 share Secret9MenuEntrySelected.
                defaultTwentySeventhLevelEntry.Selected += Secret9MenuEntrySelected;
                defaultTwentyEighthLevelEntry.Selected += Secret9MenuEntrySelected;
                defaultTwentyNinethLevelEntry.Selected += Secret9MenuEntrySelected;
                // Level 30 completes the tenth-level group. Draw pairs gates 10, 20 and 30 in the
                // same way when it picks the solved pictures for these three levels.
                defaultThirtiethLevelEntry.Selected += Secret10MenuEntrySelected;
                // Subscribed once on the shared ??? object, so every locked slot gives the same
                // missing-fragment message, whichever level it stands for.
                notCompletedEntry.Selected += NotCompletedMenuEntrySelected;
        }

        /// <summary>
        /// Creates the content manager on first use and loads the sixty-one textures Draw needs.
        /// Draw reads Width and Height from the level textures to centre them, so drawing a level
        /// picture before this has run would dereference a null field.
        /// </summary>
        public override void LoadContent()
        {
            // Keeps the existing manager if LoadContent runs again on this instance instead of
            // building another. The manager is rooted at Content and built from the game's
            // services, so the asset names below are relative to that folder.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            // Load textures

            puzzlelevel1Texture = content.Load<Texture2D>("StoryProgress/story01_Puzzle");
            // Asset names follow StoryProgress/storyNN_Puzzle with a two-digit level number, so
            // level 7 loads story07_Puzzle and level 12 loads story12_Puzzle. A missing asset
            // makes Load throw, and the loads after it never run.
            puzzlelevel2Texture = content.Load<Texture2D>("StoryProgress/story02_Puzzle");
            puzzlelevel3Texture = content.Load<Texture2D>("StoryProgress/story03_Puzzle");
            puzzlelevel4Texture = content.Load<Texture2D>("StoryProgress/story04_Puzzle");
            puzzlelevel5Texture = content.Load<Texture2D>("StoryProgress/story05_Puzzle");
            puzzlelevel6Texture = content.Load<Texture2D>("StoryProgress/story06_Puzzle");
            puzzlelevel7Texture = content.Load<Texture2D>("StoryProgress/story07_Puzzle");
            puzzlelevel8Texture = content.Load<Texture2D>("StoryProgress/story08_Puzzle");
            puzzlelevel9Texture = content.Load<Texture2D>("StoryProgress/story09_Puzzle");
            puzzlelevel10Texture = content.Load<Texture2D>("StoryProgress/story10_Puzzle");
            puzzlelevel11Texture = content.Load<Texture2D>("StoryProgress/story11_Puzzle");
            puzzlelevel12Texture = content.Load<Texture2D>("StoryProgress/story12_Puzzle");
            puzzlelevel13Texture = content.Load<Texture2D>("StoryProgress/story13_Puzzle");
            puzzlelevel14Texture = content.Load<Texture2D>("StoryProgress/story14_Puzzle");
            puzzlelevel15Texture = content.Load<Texture2D>("StoryProgress/story15_Puzzle");
            puzzlelevel16Texture = content.Load<Texture2D>("StoryProgress/story16_Puzzle");
            puzzlelevel17Texture = content.Load<Texture2D>("StoryProgress/story17_Puzzle");
            puzzlelevel18Texture = content.Load<Texture2D>("StoryProgress/story18_Puzzle");
            puzzlelevel19Texture = content.Load<Texture2D>("StoryProgress/story19_Puzzle");
            puzzlelevel20Texture = content.Load<Texture2D>("StoryProgress/story20_Puzzle");
            puzzlelevel21Texture = content.Load<Texture2D>("StoryProgress/story21_Puzzle");
            puzzlelevel22Texture = content.Load<Texture2D>("StoryProgress/story22_Puzzle");
            puzzlelevel23Texture = content.Load<Texture2D>("StoryProgress/story23_Puzzle");
            puzzlelevel24Texture = content.Load<Texture2D>("StoryProgress/story24_Puzzle");
            puzzlelevel25Texture = content.Load<Texture2D>("StoryProgress/story25_Puzzle");
            puzzlelevel26Texture = content.Load<Texture2D>("StoryProgress/story26_Puzzle");
            puzzlelevel27Texture = content.Load<Texture2D>("StoryProgress/story27_Puzzle");
            puzzlelevel28Texture = content.Load<Texture2D>("StoryProgress/story28_Puzzle");
            puzzlelevel29Texture = content.Load<Texture2D>("StoryProgress/story29_Puzzle");
            puzzlelevel30Texture = content.Load<Texture2D>("StoryProgress/story30_Puzzle");

            // Solved pictures use the same two-digit numbering with a _Solved suffix, so level 7
            // pairs story07_Puzzle with story07_Solved.
            solvedlevel1Texture = content.Load<Texture2D>("StoryProgress/story01_Solved");
            solvedlevel2Texture = content.Load<Texture2D>("StoryProgress/story02_Solved");
            solvedlevel3Texture = content.Load<Texture2D>("StoryProgress/story03_Solved");
            solvedlevel4Texture = content.Load<Texture2D>("StoryProgress/story04_Solved");
            solvedlevel5Texture = content.Load<Texture2D>("StoryProgress/story05_Solved");
            solvedlevel6Texture = content.Load<Texture2D>("StoryProgress/story06_Solved");
            solvedlevel7Texture = content.Load<Texture2D>("StoryProgress/story07_Solved");
            solvedlevel8Texture = content.Load<Texture2D>("StoryProgress/story08_Solved");
            solvedlevel9Texture = content.Load<Texture2D>("StoryProgress/story09_Solved");
            solvedlevel10Texture = content.Load<Texture2D>("StoryProgress/story10_Solved");
            solvedlevel11Texture = content.Load<Texture2D>("StoryProgress/story11_Solved");
            solvedlevel12Texture = content.Load<Texture2D>("StoryProgress/story12_Solved");
            solvedlevel13Texture = content.Load<Texture2D>("StoryProgress/story13_Solved");
            solvedlevel14Texture = content.Load<Texture2D>("StoryProgress/story14_Solved");
            solvedlevel15Texture = content.Load<Texture2D>("StoryProgress/story15_Solved");
            solvedlevel16Texture = content.Load<Texture2D>("StoryProgress/story16_Solved");
            solvedlevel17Texture = content.Load<Texture2D>("StoryProgress/story17_Solved");
            solvedlevel18Texture = content.Load<Texture2D>("StoryProgress/story18_Solved");
            solvedlevel19Texture = content.Load<Texture2D>("StoryProgress/story19_Solved");
            solvedlevel20Texture = content.Load<Texture2D>("StoryProgress/story20_Solved");
            solvedlevel21Texture = content.Load<Texture2D>("StoryProgress/story21_Solved");
            solvedlevel22Texture = content.Load<Texture2D>("StoryProgress/story22_Solved");
            solvedlevel23Texture = content.Load<Texture2D>("StoryProgress/story23_Solved");
            solvedlevel24Texture = content.Load<Texture2D>("StoryProgress/story24_Solved");
            solvedlevel25Texture = content.Load<Texture2D>("StoryProgress/story25_Solved");
            solvedlevel26Texture = content.Load<Texture2D>("StoryProgress/story26_Solved");
            solvedlevel27Texture = content.Load<Texture2D>("StoryProgress/story27_Solved");
            solvedlevel28Texture = content.Load<Texture2D>("StoryProgress/story28_Solved");
            solvedlevel29Texture = content.Load<Texture2D>("StoryProgress/story29_Solved");
            solvedlevel30Texture = content.Load<Texture2D>("StoryProgress/story30_Solved");
            // The background texture comes from a different folder than the level pictures.
            bgTexture = content.Load<Texture2D>("Backgrounds/Vortex1");
        }

        #endregion

        #region Handle Input

        /// <summary>
        /// Handles levels 1 to 3. It reads the gate flags when the entry is chosen, not when the
        /// screen was built, and both branches add a DisabledMessageScreen through ScreenManager
        /// for ControllingPlayer, so the player sees a message either way.
        /// </summary>
        void Secret1MenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // All three gates must be set. This handler is reachable only from an entry whose own
            // gate was set at construction, so the else branch means another gate of the group is
            // still open; for example, gates 1 and 2 are set but gate 3 is not.
            if (PlatformerGame.LevelGate01Completed && PlatformerGame.LevelGate02Completed && PlatformerGame.LevelGate03Completed)
            {
                // Group-complete message. Each group handler has its own text here, and the
                // tenth-level group uses a wording of its own.
                DisabledMessageScreen screen = new DisabledMessageScreen("The letters in red form thought one.");
                ScreenManager.AddScreen(screen, ControllingPlayer);
            }
            else
            {
                // The same fallback text is used by every group handler when any gate of its group
                // is open.
                DisabledMessageScreen screen = new DisabledMessageScreen("You need more thought fragments!");
                ScreenManager.AddScreen(screen, ControllingPlayer);
            }
        }
        /// <summary>
        /// Handles levels 4 to 7 and needs all of gates 4, 5, 6 and 7. Picking level 5 while gate 7
        /// is still open gives the fragments message.
        /// </summary>
        void Secret2MenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            if (PlatformerGame.LevelGate04Completed && PlatformerGame.LevelGate05Completed && PlatformerGame.LevelGate06Completed && PlatformerGame.LevelGate07Completed)
            {
                DisabledMessageScreen screen = new DisabledMessageScreen("The letters in red form thought two.");
                ScreenManager.AddScreen(screen, ControllingPlayer);
            }
            else
            {
                DisabledMessageScreen screen = new DisabledMessageScreen("You need more thought fragments!");
                ScreenManager.AddScreen(screen, ControllingPlayer);
            }
        }
        /// <summary>
        /// Handles levels 8 and 9; the group counts as complete once both gate 8 and gate 9 are
        /// set.
        /// </summary>
        void Secret3MenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            if (PlatformerGame.LevelGate08Completed && PlatformerGame.LevelGate09Completed)
            {
                DisabledMessageScreen screen = new DisabledMessageScreen("The letters in red form thought three.");
                ScreenManager.AddScreen(screen, ControllingPlayer);
            }
            else
            {
                DisabledMessageScreen screen = new DisabledMessageScreen("You need more thought fragments!");
                ScreenManager.AddScreen(screen, ControllingPlayer);
            }
        }
        /// <summary>
        /// Handles levels 11 to 14 and tests gates 11 through 14. Gate 10 plays no part here
        /// because it belongs to the tenth-level group.
        /// </summary>
        void Secret4MenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            if (PlatformerGame.LevelGate11Completed && PlatformerGame.LevelGate12Completed && PlatformerGame.LevelGate13Completed && PlatformerGame.LevelGate14Completed)
            {
                DisabledMessageScreen screen = new DisabledMessageScreen("The letters in red form thought four.");
                ScreenManager.AddScreen(screen, ControllingPlayer);
            }
            else
            {
                DisabledMessageScreen screen = new DisabledMessageScreen("You need more thought fragments!");
                ScreenManager.AddScreen(screen, ControllingPlayer);
            }
        }
        /// <summary>
        /// Handles levels 15 and 16, the other two-gate group.
        /// </summary>
        void Secret5MenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            if (PlatformerGame.LevelGate15Completed && PlatformerGame.LevelGate16Completed)
            {
                DisabledMessageScreen screen = new DisabledMessageScreen("The letters in red form thought five.");
                ScreenManager.AddScreen(screen, ControllingPlayer);
            }
            else
            {
                DisabledMessageScreen screen = new DisabledMessageScreen("You need more thought fragments!");
                ScreenManager.AddScreen(screen, ControllingPlayer);
            }
        }
        /// <summary>
        /// Handles levels 17 to 19 and tests gates 17, 18 and 19; gate 20 belongs to the
        /// tenth-level group instead.
        /// </summary>
        void Secret6MenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            if (PlatformerGame.LevelGate17Completed && PlatformerGame.LevelGate18Completed && PlatformerGame.LevelGate19Completed)
            {
                DisabledMessageScreen screen = new DisabledMessageScreen("The letters in red form thought six.");
                ScreenManager.AddScreen(screen, ControllingPlayer);
            }
            else
            {
                DisabledMessageScreen screen = new DisabledMessageScreen("You need more thought fragments!");
                ScreenManager.AddScreen(screen, ControllingPlayer);
            }
        }
        /// <summary>
        /// Handles levels 21 to 23 and tests gates 21, 22 and 23.
        /// </summary>
        void Secret7MenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            if (PlatformerGame.LevelGate21Completed && PlatformerGame.LevelGate22Completed && PlatformerGame.LevelGate23Completed)
            {
                DisabledMessageScreen screen = new DisabledMessageScreen("The letters in red form thought seven.");
                ScreenManager.AddScreen(screen, ControllingPlayer);
            }
            else
            {
                DisabledMessageScreen screen = new DisabledMessageScreen("You need more thought fragments!");
                ScreenManager.AddScreen(screen, ControllingPlayer);
            }
        }
        /// <summary>
        /// Handles levels 24 to 26 and tests gates 24, 25 and 26.
        /// </summary>
        void Secret8MenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            if (PlatformerGame.LevelGate24Completed && PlatformerGame.LevelGate25Completed && PlatformerGame.LevelGate26Completed)
            {
                DisabledMessageScreen screen = new DisabledMessageScreen("The letters in red form thought eight.");
                ScreenManager.AddScreen(screen, ControllingPlayer);
            }
            else
            {
                DisabledMessageScreen screen = new DisabledMessageScreen("You need more thought fragments!");
                ScreenManager.AddScreen(screen, ControllingPlayer);
            }
        }
        /// <summary>
        /// Handles levels 27 to 29 and tests gates 27, 28 and 29.
        /// </summary>
        void Secret9MenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            if (PlatformerGame.LevelGate27Completed && PlatformerGame.LevelGate28Completed && PlatformerGame.LevelGate29Completed)
            {
                DisabledMessageScreen screen = new DisabledMessageScreen("The letters in red form thought nine.");
                ScreenManager.AddScreen(screen, ControllingPlayer);
            }
            else
            {
                DisabledMessageScreen screen = new DisabledMessageScreen("You need more thought fragments!");
                ScreenManager.AddScreen(screen, ControllingPlayer);
            }
        }
        /// <summary>
        /// Handles levels 10, 20 and 30, the only group whose members are not neighbours. It needs
        /// gates 10, 20 and 30, so finishing levels 21 to 29 adds nothing here.
        /// </summary>
        void Secret10MenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            if (PlatformerGame.LevelGate10Completed && PlatformerGame.LevelGate20Completed && PlatformerGame.LevelGate30Completed)
            {
                DisabledMessageScreen screen = new DisabledMessageScreen("The letters in red form the last thought.");
                ScreenManager.AddScreen(screen, ControllingPlayer);
            }
            else
            {
                DisabledMessageScreen screen = new DisabledMessageScreen("You need more thought fragments!");
                ScreenManager.AddScreen(screen, ControllingPlayer);
            }
        }
        /// <summary>
        /// Handles every ??? slot without reading any flag, because a slot shows ??? only when its
        /// gate was open at construction. It keeps giving this message even if that gate is
        /// completed later while the screen stays open.
        /// </summary>
        void NotCompletedMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            DisabledMessageScreen screen = new DisabledMessageScreen("You are missing this thought fragment.");
            ScreenManager.AddScreen(screen, ControllingPlayer);
        }

        #endregion // Handle Input

        #region Draw

        /// <summary>
        /// Overridden Draw method draws the background texture and centers the picture of the selected level.
        /// The menu entries are drawn by the base class's Draw method, after this one.
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Draw(GameTime gameTime)
        {
            // Retrieve the sprite batch from the screenmanager class
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            // Retrieve the current viewport from the graphicsdevice class
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;

            // Create a rectangle compatible with the viewport dimensions
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);

            // Save the center of the screen as a vector in a new vector2 object
            Vector2 screenCenter = new Vector2(viewport.Width / 2, viewport.Height / 2);

            // Get the alpha to use for various things
            byte fade = TransitionAlpha;

            // Clearing to black first replaces whatever the device already holds. The frame is
            // then built in three steps in this order: the background in its own batch, the
            // selected level's picture in a second batch, and the menu through base.Draw, so the
            // entry text lands on top of both images.
            ScreenManager.GraphicsDevice.Clear(Color.Black);

            // Draw background image

            spriteBatch.Begin();

            // At a given alpha level, draw the texture stretched over the whole screen

            spriteBatch.Draw(bgTexture, fullscreen,
                                                    new Color(fade, fade, fade));

            // The background batch ends before the picture batch begins, so the picture is drawn
            // over the background. Both use Color(fade, fade, fade) as a tint, which scales each
            // pixel's red, green and blue. At a fade of 255 the image shows as loaded, at 128
            // about half as bright, and at 0 black.
            spriteBatch.End();

            // Second batch, for the level picture. SelectedEntry holds a single index, so at most
            // one picture is drawn per frame. Index 0, the Back entry, matches none of the tests
            // below and leaves only the background showing.
            spriteBatch.Begin();

            // Retrieve font from screen manager
            SpriteFont font = ScreenManager.Font;
            Vector2 TextPosition = new Vector2(300, 400);
            Vector2 offset = new Vector2(0, 40);
            Color textColor = Color.PeachPuff;
            Vector2 boxtextposition = new Vector2(475, 125);

            // Draw the picture of the currently selected level

            // ----
            // Level 1 or 2 or 3

            if (SelectedEntry == 1 && PlatformerGame.LevelGate01Completed)
            {
                // Inside each branch the group decides the picture: with gates 1, 2 and 3 all set
                // the solved version is drawn, otherwise the puzzle version. The outer test
                // already requires the level's own gate, so a ??? slot draws nothing. Placement
                // subtracts half the texture size from the screen centre using integer division;
                // on a 1280 by 720 viewport a 400 by 300 texture gets its top-left corner at 440,
                // 210.
                if (PlatformerGame.LevelGate01Completed && PlatformerGame.LevelGate02Completed && PlatformerGame.LevelGate03Completed)
                    spriteBatch.Draw(solvedlevel1Texture, screenCenter - new Vector2(solvedlevel1Texture.Width / 2, solvedlevel1Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel1Texture, screenCenter - new Vector2(puzzlelevel1Texture.Width / 2, puzzlelevel1Texture.Height / 2), new Color(fade, fade, fade));
            }

            else if (SelectedEntry == 2 && PlatformerGame.LevelGate02Completed)
            {
                // Level 2 uses the same group test as level 1, so all three pictures in this group
                // switch to their solved versions together.
                if (PlatformerGame.LevelGate01Completed && PlatformerGame.LevelGate02Completed && PlatformerGame.LevelGate03Completed)
                    spriteBatch.Draw(solvedlevel2Texture, screenCenter - new Vector2(solvedlevel2Texture.Width / 2, solvedlevel2Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel2Texture, screenCenter - new Vector2(puzzlelevel2Texture.Width / 2, puzzlelevel2Texture.Height / 2), new Color(fade, fade, fade));
            }
            else if (SelectedEntry == 3 && PlatformerGame.LevelGate03Completed)
            {
                // Level 3, the last of the first group, uses the same three-gate test.
                if (PlatformerGame.LevelGate01Completed && PlatformerGame.LevelGate02Completed && PlatformerGame.LevelGate03Completed)
                    spriteBatch.Draw(solvedlevel3Texture, screenCenter - new Vector2(solvedlevel3Texture.Width / 2, solvedlevel3Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel3Texture, screenCenter - new Vector2(puzzlelevel3Texture.Width / 2, puzzlelevel3Texture.Height / 2), new Color(fade, fade, fade));
            }

            // ----
            // Level 4 or 5 or 6 or 7

            else if (SelectedEntry == 4 && PlatformerGame.LevelGate04Completed)
            {
                // Levels 4 to 7 show solved pictures only when all of gates 4 through 7 are set.
                // With gates 4, 5 and 6 set but not gate 7, level 4 still shows its puzzle
                // picture.
                if (PlatformerGame.LevelGate04Completed && PlatformerGame.LevelGate05Completed && PlatformerGame.LevelGate06Completed && PlatformerGame.LevelGate07Completed)
                    spriteBatch.Draw(solvedlevel4Texture, screenCenter - new Vector2(solvedlevel4Texture.Width / 2, solvedlevel4Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel4Texture, screenCenter - new Vector2(puzzlelevel4Texture.Width / 2, puzzlelevel4Texture.Height / 2), new Color(fade, fade, fade));
            }

            else if (SelectedEntry == 5 && PlatformerGame.LevelGate05Completed)
            {
                // Level 5 repeats the four-gate test used for level 4.
                if (PlatformerGame.LevelGate04Completed && PlatformerGame.LevelGate05Completed && PlatformerGame.LevelGate06Completed && PlatformerGame.LevelGate07Completed)
                    spriteBatch.Draw(solvedlevel5Texture, screenCenter - new Vector2(solvedlevel5Texture.Width / 2, solvedlevel5Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel5Texture, screenCenter - new Vector2(puzzlelevel5Texture.Width / 2, puzzlelevel5Texture.Height / 2), new Color(fade, fade, fade));
            }
            else if (SelectedEntry == 6 && PlatformerGame.LevelGate06Completed)
            {
                // Level 6 repeats the same four-gate test.
                if (PlatformerGame.LevelGate04Completed && PlatformerGame.LevelGate05Completed && PlatformerGame.LevelGate06Completed && PlatformerGame.LevelGate07Completed)
                    spriteBatch.Draw(solvedlevel6Texture, screenCenter - new Vector2(solvedlevel6Texture.Width / 2, solvedlevel6Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel6Texture, screenCenter - new Vector2(puzzlelevel6Texture.Width / 2, puzzlelevel6Texture.Height / 2), new Color(fade, fade, fade));
            }
            else if (SelectedEntry == 7 && PlatformerGame.LevelGate07Completed)
            {
                // Level 7, the last of the four-level group, uses the same test.
                if (PlatformerGame.LevelGate04Completed && PlatformerGame.LevelGate05Completed && PlatformerGame.LevelGate06Completed && PlatformerGame.LevelGate07Completed)
                    spriteBatch.Draw(solvedlevel7Texture, screenCenter - new Vector2(solvedlevel7Texture.Width / 2, solvedlevel7Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel7Texture, screenCenter - new Vector2(puzzlelevel7Texture.Width / 2, puzzlelevel7Texture.Height / 2), new Color(fade, fade, fade));
            }

            // ----
            // Level 8 or 9

            else if (SelectedEntry == 8 && PlatformerGame.LevelGate08Completed)
            {
                // Levels 8 and 9 need only their two gates for the solved picture.
                if (PlatformerGame.LevelGate08Completed && PlatformerGame.LevelGate09Completed)
                    spriteBatch.Draw(solvedlevel8Texture, screenCenter - new Vector2(solvedlevel8Texture.Width / 2, solvedlevel8Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel8Texture, screenCenter - new Vector2(puzzlelevel8Texture.Width / 2, puzzlelevel8Texture.Height / 2), new Color(fade, fade, fade));
            }

            else if (SelectedEntry == 9 && PlatformerGame.LevelGate09Completed)
            {
                if (PlatformerGame.LevelGate08Completed && PlatformerGame.LevelGate09Completed)
                    spriteBatch.Draw(solvedlevel9Texture, screenCenter - new Vector2(solvedlevel9Texture.Width / 2, solvedlevel9Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel9Texture, screenCenter - new Vector2(puzzlelevel9Texture.Width / 2, puzzlelevel9Texture.Height / 2), new Color(fade, fade, fade));
            }

            else if (SelectedEntry == 10 && PlatformerGame.LevelGate10Completed)
            {
                // Level 10 is tested with gates 20 and 30 instead of its neighbours, matching
                // Secret10MenuEntrySelected. Its solved picture therefore appears only once gates
                // 20 and 30 are also set.
                if (PlatformerGame.LevelGate10Completed && PlatformerGame.LevelGate20Completed && PlatformerGame.LevelGate30Completed)
                    spriteBatch.Draw(solvedlevel10Texture, screenCenter - new Vector2(solvedlevel10Texture.Width / 2, solvedlevel10Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel10Texture, screenCenter - new Vector2(puzzlelevel10Texture.Width / 2, puzzlelevel10Texture.Height / 2), new Color(fade, fade, fade));
            }

            // ----
            // Level 11 or 12 or 13 or 14

            else if (SelectedEntry == 11 && PlatformerGame.LevelGate11Completed)
            {
                // Levels 11 to 14 use the four-gate test on gates 11 through 14.
                if (PlatformerGame.LevelGate11Completed && PlatformerGame.LevelGate12Completed && PlatformerGame.LevelGate13Completed && PlatformerGame.LevelGate14Completed)
                    spriteBatch.Draw(solvedlevel11Texture, screenCenter - new Vector2(solvedlevel11Texture.Width / 2, solvedlevel11Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel11Texture, screenCenter - new Vector2(puzzlelevel11Texture.Width / 2, puzzlelevel11Texture.Height / 2), new Color(fade, fade, fade));
            }

            else if (SelectedEntry == 12 && PlatformerGame.LevelGate12Completed)
            {
                // Level 12 repeats the four-gate test of level 11.
                if (PlatformerGame.LevelGate11Completed && PlatformerGame.LevelGate12Completed && PlatformerGame.LevelGate13Completed && PlatformerGame.LevelGate14Completed)
                    spriteBatch.Draw(solvedlevel12Texture, screenCenter - new Vector2(solvedlevel12Texture.Width / 2, solvedlevel12Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel12Texture, screenCenter - new Vector2(puzzlelevel12Texture.Width / 2, puzzlelevel12Texture.Height / 2), new Color(fade, fade, fade));
            }
            else if (SelectedEntry == 13 && PlatformerGame.LevelGate13Completed)
            {
                if (PlatformerGame.LevelGate11Completed && PlatformerGame.LevelGate12Completed && PlatformerGame.LevelGate13Completed && PlatformerGame.LevelGate14Completed)
                    spriteBatch.Draw(solvedlevel13Texture, screenCenter - new Vector2(solvedlevel13Texture.Width / 2, solvedlevel13Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel13Texture, screenCenter - new Vector2(puzzlelevel13Texture.Width / 2, puzzlelevel13Texture.Height / 2), new Color(fade, fade, fade));
            }
            else if (SelectedEntry == 14 && PlatformerGame.LevelGate14Completed)
            {
                if (PlatformerGame.LevelGate11Completed && PlatformerGame.LevelGate12Completed && PlatformerGame.LevelGate13Completed && PlatformerGame.LevelGate14Completed)
                    spriteBatch.Draw(solvedlevel14Texture, screenCenter - new Vector2(solvedlevel14Texture.Width / 2, solvedlevel14Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel14Texture, screenCenter - new Vector2(puzzlelevel14Texture.Width / 2, puzzlelevel14Texture.Height / 2), new Color(fade, fade, fade));
            }

            // ----
            // Level 15 or 16

            else if (SelectedEntry == 15 && PlatformerGame.LevelGate15Completed)
            {
                // Levels 15 and 16 form a two-gate group, so both gates together are enough for
                // the solved picture.
                if (PlatformerGame.LevelGate15Completed && PlatformerGame.LevelGate16Completed)
                    spriteBatch.Draw(solvedlevel15Texture, screenCenter - new Vector2(solvedlevel15Texture.Width / 2, solvedlevel15Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel15Texture, screenCenter - new Vector2(puzzlelevel15Texture.Width / 2, puzzlelevel15Texture.Height / 2), new Color(fade, fade, fade));
            }

            else if (SelectedEntry == 16 && PlatformerGame.LevelGate16Completed)
            {
                if (PlatformerGame.LevelGate15Completed && PlatformerGame.LevelGate16Completed)
                    spriteBatch.Draw(solvedlevel16Texture, screenCenter - new Vector2(solvedlevel16Texture.Width / 2, solvedlevel16Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel16Texture, screenCenter - new Vector2(puzzlelevel16Texture.Width / 2, puzzlelevel16Texture.Height / 2), new Color(fade, fade, fade));
            }

            // ----
            // Level 17 or 18 or 19

            else if (SelectedEntry == 17 && PlatformerGame.LevelGate17Completed)
            {
                // Levels 17 to 19 use gates 17, 18 and 19.
                if (PlatformerGame.LevelGate17Completed && PlatformerGame.LevelGate18Completed && PlatformerGame.LevelGate19Completed)
                    spriteBatch.Draw(solvedlevel17Texture, screenCenter - new Vector2(solvedlevel17Texture.Width / 2, solvedlevel17Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel17Texture, screenCenter - new Vector2(puzzlelevel17Texture.Width / 2, puzzlelevel17Texture.Height / 2), new Color(fade, fade, fade));
            }

            else if (SelectedEntry == 18 && PlatformerGame.LevelGate18Completed)
            {
                // Level 18 repeats the test of level 17.
                if (PlatformerGame.LevelGate17Completed && PlatformerGame.LevelGate18Completed && PlatformerGame.LevelGate19Completed)
                    spriteBatch.Draw(solvedlevel18Texture, screenCenter - new Vector2(solvedlevel18Texture.Width / 2, solvedlevel18Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel18Texture, screenCenter - new Vector2(puzzlelevel18Texture.Width / 2, puzzlelevel18Texture.Height / 2), new Color(fade, fade, fade));
            }

            else if (SelectedEntry == 19 && PlatformerGame.LevelGate19Completed)
            {
                if (PlatformerGame.LevelGate17Completed && PlatformerGame.LevelGate18Completed && PlatformerGame.LevelGate19Completed)
                    spriteBatch.Draw(solvedlevel19Texture, screenCenter - new Vector2(solvedlevel19Texture.Width / 2, solvedlevel19Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel19Texture, screenCenter - new Vector2(puzzlelevel19Texture.Width / 2, puzzlelevel19Texture.Height / 2), new Color(fade, fade, fade));
            }

            // ----
            // Level 20

            else if (SelectedEntry == 20 && PlatformerGame.LevelGate20Completed)
            {
                // Level 20 belongs to the tenth-level group and is tested on gates 10, 20 and 30,
                // not on gates 17 to 19.
                if (PlatformerGame.LevelGate10Completed && PlatformerGame.LevelGate20Completed && PlatformerGame.LevelGate30Completed)
                    spriteBatch.Draw(solvedlevel20Texture, screenCenter - new Vector2(solvedlevel20Texture.Width / 2, solvedlevel20Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel20Texture, screenCenter - new Vector2(puzzlelevel20Texture.Width / 2, puzzlelevel20Texture.Height / 2), new Color(fade, fade, fade));
            }

            // ----
            // Level 21 or 22 or 23

            else if (SelectedEntry == 21 && PlatformerGame.LevelGate21Completed)
            {
                // Levels 21 to 23 use gates 21, 22 and 23.
                if (PlatformerGame.LevelGate21Completed && PlatformerGame.LevelGate22Completed && PlatformerGame.LevelGate23Completed)
                    spriteBatch.Draw(solvedlevel21Texture, screenCenter - new Vector2(solvedlevel21Texture.Width / 2, solvedlevel21Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel21Texture, screenCenter - new Vector2(puzzlelevel21Texture.Width / 2, puzzlelevel21Texture.Height / 2), new Color(fade, fade, fade));
            }

            else if (SelectedEntry == 22 && PlatformerGame.LevelGate22Completed)
            {
                // Level 22 repeats the test of level 21.
                if (PlatformerGame.LevelGate21Completed && PlatformerGame.LevelGate22Completed && PlatformerGame.LevelGate23Completed)
                    spriteBatch.Draw(solvedlevel22Texture, screenCenter - new Vector2(solvedlevel22Texture.Width / 2, solvedlevel22Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel22Texture, screenCenter - new Vector2(puzzlelevel22Texture.Width / 2, puzzlelevel22Texture.Height / 2), new Color(fade, fade, fade));
            }

            else if (SelectedEntry == 23 && PlatformerGame.LevelGate23Completed)
            {
                if (PlatformerGame.LevelGate21Completed && PlatformerGame.LevelGate22Completed && PlatformerGame.LevelGate23Completed)
                    spriteBatch.Draw(solvedlevel23Texture, screenCenter - new Vector2(solvedlevel23Texture.Width / 2, solvedlevel23Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel23Texture, screenCenter - new Vector2(puzzlelevel23Texture.Width / 2, puzzlelevel23Texture.Height / 2), new Color(fade, fade, fade));
            }

            // ----
            // Level 24 or 25 or 26

            else if (SelectedEntry == 24 && PlatformerGame.LevelGate24Completed)
            {
                // Levels 24 to 26 use gates 24, 25 and 26.
                if (PlatformerGame.LevelGate24Completed && PlatformerGame.LevelGate25Completed && PlatformerGame.LevelGate26Completed)
                    spriteBatch.Draw(solvedlevel24Texture, screenCenter - new Vector2(solvedlevel24Texture.Width / 2, solvedlevel24Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel24Texture, screenCenter - new Vector2(puzzlelevel24Texture.Width / 2, puzzlelevel24Texture.Height / 2), new Color(fade, fade, fade));
            }

            // A new if chain starts here instead of continuing with else. SelectedEntry holds one
            // value, so at most one test across both chains can match, and a frame still draws no
            // more than one picture.
            if (SelectedEntry == 25 && PlatformerGame.LevelGate25Completed)
            {
                if (PlatformerGame.LevelGate24Completed && PlatformerGame.LevelGate25Completed && PlatformerGame.LevelGate26Completed)
                    spriteBatch.Draw(solvedlevel25Texture, screenCenter - new Vector2(solvedlevel25Texture.Width / 2, solvedlevel25Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel25Texture, screenCenter - new Vector2(puzzlelevel25Texture.Width / 2, puzzlelevel25Texture.Height / 2), new Color(fade, fade, fade));
            }

            else if (SelectedEntry == 26 && PlatformerGame.LevelGate26Completed)
            {
                if (PlatformerGame.LevelGate24Completed && PlatformerGame.LevelGate25Completed && PlatformerGame.LevelGate26Completed)
                    spriteBatch.Draw(solvedlevel26Texture, screenCenter - new Vector2(solvedlevel26Texture.Width / 2, solvedlevel26Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel26Texture, screenCenter - new Vector2(puzzlelevel26Texture.Width / 2, puzzlelevel26Texture.Height / 2), new Color(fade, fade, fade));
            }

            // ----
            // Level 27 or 28 or 29

            else if (SelectedEntry == 27 && PlatformerGame.LevelGate27Completed)
            {
                // Levels 27 to 29 use gates 27, 28 and 29.
                if (PlatformerGame.LevelGate27Completed && PlatformerGame.LevelGate28Completed && PlatformerGame.LevelGate29Completed)
                    spriteBatch.Draw(solvedlevel27Texture, screenCenter - new Vector2(solvedlevel27Texture.Width / 2, solvedlevel27Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel27Texture, screenCenter - new Vector2(puzzlelevel27Texture.Width / 2, puzzlelevel27Texture.Height / 2), new Color(fade, fade, fade));
            }

            else if (SelectedEntry == 28 && PlatformerGame.LevelGate28Completed)
            {
                // Level 28 repeats the test of level 27.
                if (PlatformerGame.LevelGate27Completed && PlatformerGame.LevelGate28Completed && PlatformerGame.LevelGate29Completed)
                    spriteBatch.Draw(solvedlevel28Texture, screenCenter - new Vector2(solvedlevel28Texture.Width / 2, solvedlevel28Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel28Texture, screenCenter - new Vector2(puzzlelevel28Texture.Width / 2, puzzlelevel28Texture.Height / 2), new Color(fade, fade, fade));
            }

            else if (SelectedEntry == 29 && PlatformerGame.LevelGate29Completed)
            {
                if (PlatformerGame.LevelGate27Completed && PlatformerGame.LevelGate28Completed && PlatformerGame.LevelGate29Completed)
                    spriteBatch.Draw(solvedlevel29Texture, screenCenter - new Vector2(solvedlevel29Texture.Width / 2, solvedlevel29Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel29Texture, screenCenter - new Vector2(puzzlelevel29Texture.Width / 2, puzzlelevel29Texture.Height / 2), new Color(fade, fade, fade));
            }

            // ----
            // Level 30

            else if (SelectedEntry == 30 && PlatformerGame.LevelGate30Completed)
            {
                // Level 30 closes the tenth-level group. Once gates 10, 20 and 30 are all set,
                // levels 10, 20 and 30 all show solved pictures.
                if (PlatformerGame.LevelGate10Completed && PlatformerGame.LevelGate20Completed && PlatformerGame.LevelGate30Completed)
                    spriteBatch.Draw(solvedlevel30Texture, screenCenter - new Vector2(solvedlevel30Texture.Width / 2, solvedlevel30Texture.Height / 2), new Color(fade, fade, fade));
                else
                    spriteBatch.Draw(puzzlelevel30Texture, screenCenter - new Vector2(puzzlelevel30Texture.Width / 2, puzzlelevel30Texture.Height / 2), new Color(fade, fade, fade));
            }


            // SpriteBatch does not allow Begin while a batch is still open, so the picture batch
            // is ended before base.Draw takes over drawing.
            spriteBatch.End();

            // Base class continues drawing the menu

            base.Draw(gameTime);
        }

        #endregion
    }
}
