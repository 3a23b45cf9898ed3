using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace SirBobsAdventure
{
    /// <summary>
    /// Helper for reading input from keyboard and gamepad. This class tracks both
    /// the current and previous state of the input devices, and implements query
    /// properties for high level input actions such as "move up through the menu"
    /// or "pause the game".
    /// </summary>
    public class InputState
    {
        /// <summary>
        /// There is one slot per PlayerIndex value, One to Four. Every array here is indexed by
        /// (int)PlayerIndex.
        /// </summary>
        public const int MaxInputs = 4;

        public readonly KeyboardState[] CurrentKeyboardStates;
        public readonly GamePadState[] CurrentGamePadStates;

        public readonly KeyboardState[] LastKeyboardStates;
        public readonly GamePadState[] LastGamePadStates;

        /// <summary>
        /// Update only ever sets an entry to true, so once a pad has been seen, a later unplug
        /// stays detectable.
        /// </summary>
        public readonly bool[] GamePadWasConnected;

        /// <summary>
        /// This is static, so every InputState shares the player chosen in Update.
        /// </summary>
        public static PlayerIndex globalPlayerIndex;
        /// <summary>
        /// It is PlayerIndex.One, enum value 0, until a player is chosen.
        /// </summary>
        PlayerIndex newControllingPlayer;

        /// <summary>
        /// Constructs a new input state.
        /// </summary>
        public InputState()
        {
            CurrentKeyboardStates = new KeyboardState[MaxInputs];
            CurrentGamePadStates = new GamePadState[MaxInputs];

            LastKeyboardStates = new KeyboardState[MaxInputs];
            LastGamePadStates = new GamePadState[MaxInputs];

            GamePadWasConnected = new bool[MaxInputs];
        }

        /// <summary>
        /// Reads the latest state of the keyboard and gamepad.
        /// </summary>
        public void Update()
        {
            // Last must be copied before Current is refreshed, because the newly-pressed checks
            // compare the two.
            for (int i = 0; i < MaxInputs; i++)
            {
                LastKeyboardStates[i] = CurrentKeyboardStates[i];
                LastGamePadStates[i] = CurrentGamePadStates[i];

                CurrentKeyboardStates[i] = Keyboard.GetState();
                CurrentGamePadStates[i] = GamePad.GetState((PlayerIndex)i);

                // Keep track of whether a gamepad has ever been
                // connected, so we can detect if it is unplugged.
                if (CurrentGamePadStates[i].IsConnected)
                {
                    GamePadWasConnected[i] = true;
                }
            }

            // Until a player is chosen, the first pad in order One to Four holding X becomes the
            // controlling player; the keyboard's X key claims player one. The flag then stops the
            // search, so later presses do not change it. The pad is polled directly, so a held
            // button counts, not only a new press.
            if (PlatformerGame.HasPlayerPressedStart == false)
            {
                // This is reset every frame, so the choice stays One while nobody has pressed X.
                newControllingPlayer = PlayerIndex.One;

                for (PlayerIndex playerIndex = PlayerIndex.One; playerIndex <= PlayerIndex.Four; playerIndex++)
                {
                    if (GamePad.GetState(playerIndex).Buttons.X == ButtonState.Pressed
                        || playerIndex == PlayerIndex.One && CurrentKeyboardStates[0].IsKeyDown(Keys.X))
                    {
                        newControllingPlayer = playerIndex;
                        globalPlayerIndex = newControllingPlayer;
                        PlatformerGame.HasPlayerPressedStart = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Helper for checking if a key was newly pressed during this update.
        /// When a controllingPlayer is given, input is read from the player who
        /// pressed start. If this is null, every player index is checked.
        /// The output playerIndex reports which player was read.
        /// </summary>
        public bool IsNewKeyPress(Keys key, PlayerIndex? controllingPlayer,
                                  out PlayerIndex playerIndex)
        {
            // Any non-null controllingPlayer reads the player chosen in Update; the index passed
            // in is not consulted.
            if (controllingPlayer.HasValue)
            {
                // Read input from the player who pressed start.
                playerIndex = newControllingPlayer;

                // This is true only on the first frame the key is down; while it is held, later
                // frames return false.
                return (CurrentKeyboardStates[(int)playerIndex].IsKeyDown(key) &&
                        LastKeyboardStates[(int)playerIndex].IsKeyUp(key));
            }
            else
            {
                // Accept input from any player.
                return (IsNewKeyPress(key, PlayerIndex.One, out playerIndex) ||
                        IsNewKeyPress(key, PlayerIndex.Two, out playerIndex) ||
                        IsNewKeyPress(key, PlayerIndex.Three, out playerIndex) ||
                        IsNewKeyPress(key, PlayerIndex.Four, out playerIndex));
            }
        }


        /// <summary>
        /// Helper for checking if a button was newly pressed during this update.
        /// When a controllingPlayer is given, input is read from the player who
        /// pressed start. If this is null, every player index is checked.
        /// The output playerIndex reports which player was read.
        /// </summary>
        public bool IsNewButtonPress(Buttons button, PlayerIndex? controllingPlayer,
                                     out PlayerIndex playerIndex)
        {
            // As with keys, a non-null value selects the chosen player, not the index given.
            if (controllingPlayer.HasValue)
            {
                // Read input from the player who pressed start.
                playerIndex = newControllingPlayer;

                // This is true only on the frame the button goes from up to down.
                return (CurrentGamePadStates[(int)playerIndex].IsButtonDown(button) &&
                        LastGamePadStates[(int)playerIndex].IsButtonUp(button));
            }
            else
            {
                // Accept input from any player.
                return (IsNewButtonPress(button, PlayerIndex.One, out playerIndex) ||
                        IsNewButtonPress(button, PlayerIndex.Two, out playerIndex) ||
                        IsNewButtonPress(button, PlayerIndex.Three, out playerIndex) ||
                        IsNewButtonPress(button, PlayerIndex.Four, out playerIndex));
            }
        }

        /// <summary>
        /// Checks for a "menu select" input action.
        /// The controllingPlayer parameter specifies which player to read input for.
        /// If this is null, it will accept input from any player.
        /// </summary>
        public bool IsMenuSelect(PlayerIndex? controllingPlayer,
                                 out PlayerIndex playerIndex)
        {
            // Evaluation stops at the first true check, so playerIndex comes from the last call
            // made.
            return IsNewKeyPress(Keys.Space, controllingPlayer, out playerIndex) ||
                   IsNewKeyPress(Keys.Enter, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.A, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Start, controllingPlayer, out playerIndex);
        }


        /// <summary>
        /// Checks for a "menu cancel" input action.
        /// The controllingPlayer parameter specifies which player to read input for.
        /// If this is null, it will accept input from any player.
        /// </summary>
        public bool IsMenuCancel(PlayerIndex? controllingPlayer,
                                 out PlayerIndex playerIndex)
        {
            return IsNewKeyPress(Keys.Escape, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.B, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Back, controllingPlayer, out playerIndex);
        }


        /// <summary>
        /// Checks for a "menu up" input action.
        /// The controllingPlayer parameter specifies which player to read input for.
        /// If this is null, it will accept input from any player.
        /// </summary>
        public bool IsMenuUp(PlayerIndex? controllingPlayer)
        {
            // This is only needed for the out parameter; which player pressed is not reported.
            PlayerIndex playerIndex;

            return IsNewKeyPress(Keys.Up, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.DPadUp, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.LeftThumbstickUp, controllingPlayer, out playerIndex);
        }


        /// <summary>
        /// Checks for a "menu down" input action.
        /// The controllingPlayer parameter specifies which player to read input for.
        /// If this is null, it will accept input from any player.
        /// </summary>
        public bool IsMenuDown(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;

            return IsNewKeyPress(Keys.Down, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.DPadDown, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.LeftThumbstickDown, controllingPlayer, out playerIndex);
        }


        /// <summary>
        /// Checks for a "pause the game" input action.
        /// The controllingPlayer parameter specifies which player to read input for.
        /// If this is null, it will accept input from any player.
        /// </summary>
        public bool IsPauseGame(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;

            // Escape is also menu cancel, and Start is also menu select, so one press can match
            // both actions.
            return IsNewKeyPress(Keys.Escape, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Start, controllingPlayer, out playerIndex);
        }
    }
}
