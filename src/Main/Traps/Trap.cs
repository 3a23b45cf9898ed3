/*
 * Keeps the state of the player's ten placeable traps. It reads gamepad and keyboard input to
 * choose the selected trap and to flag when the set button is held, starts each new trap at a spot
 * tied to the player, moves some traps with gravity and tile collisions, and draws active traps
 * while advancing a timer for each. Each Update runs GetInput, which sets the m_IsSetting flags
 * and cycles the selection, then GetTrapLocation, which moves any flagged trap whose timer is
 * still zero to the player. Draw advances each running timer and, at its end, copies the
 * m_IsSetting flags into the m_WasSetting flags only while the largest timer is zero. A latched
 * flag starts that trap's timer on the next Draw. The Apply*Physics methods share one velocity,
 * one ground flag and one previous-bottom value, and several read m_equippedTrapPosition, which
 * Update sets to the player's position.
 */
#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

#endregion

namespace SirBobsAdventure.Main.Traps
{
    /// <summary>
    /// The sounds, animations, m_Sprite and m_TrapLevel are protected and nothing in this class
    /// assigns them. Subclasses must fill them before Update or Draw run, because GetInput
    /// dereferences m_TrapLevel.Player and Draw plays the sounds and animations.
    /// </summary>
    abstract class Trap
    {
        /// <summary>
        /// These are the values m_selectTrap takes. GetInput steps through 1 to 10 and wraps at
        /// both ends, so the values must stay consecutive, with BRAINRECHARGE_SELECTED lowest and
        /// BOMB_SELECTED highest.
        /// </summary>
        const int BRAINRECHARGE_SELECTED = 1;
        const int PHASESHIFT_SELECTED = 2;
        const int FAN_SELECTED = 3;
        const int FLASHLIGHT_SELECTED = 4;
        const int HOVERBOARD_SELECTED = 5;
        const int CLOUD_SELECTED = 6;
        const int UMBRELLA_SELECTED = 7;
        const int STOP_SELECTED = 8;
        const int LADDER_SELECTED = 9;
        const int BOMB_SELECTED = 10;
        
        //Graphic stuff. Numerous animations for multiple instances.
        protected AnimationPlayer m_Sprite;
        /// <summary>
        /// Each trap has a placement sound, which Draw plays on the first frame the trap's timer
        /// runs, and an animation that Draw hands to the shared m_Sprite. Draw in this class plays
        /// no animation for Brainrecharge or Flashlight.
        /// </summary>
        protected SoundEffect m_SetBrainrechargeSound;
        protected Animation m_BrainrechargeAnimation;
        protected SoundEffect m_SetPhaseshiftSound;
        protected Animation m_PhaseshiftAnimation;
        protected SoundEffect m_SetFanSound;
        protected Animation m_FanAnimation;
        protected SoundEffect m_SetFlashlightSound;
        protected Animation m_FlashlightAnimation;
        protected SoundEffect m_SetHoverboardSound;
        protected Animation m_HoverboardAnimation;
        protected SoundEffect m_SetCloudSound;
        protected Animation m_CloudAnimation;
        protected SoundEffect m_SetUmbrellaSound;
        protected Animation m_UmbrellaAnimation;
        protected SoundEffect m_SetStopSound;
        protected Animation m_StopAnimation;
        protected SoundEffect m_SetLadderSound;
        protected Animation m_LadderAnimation;
        protected SoundEffect m_SetBombSound;
        protected Animation m_BombAnimation;
        

        // Physics state
        protected Level m_TrapLevel;
        /// <summary>
        /// The Fan, Stop, Ladder and Bomb physics methods share this one velocity. Each call adds
        /// gravity to it and zeroes any axis on which the rounded position ended up unchanged.
        /// </summary>
        protected Vector2 m_TrapVelocity;
        /// <summary>
        /// Whichever Handle*Collisions ran last sets this flag. The next physics step reads it to
        /// choose ground drag (0.58) or air drag (0.65).
        /// </summary>
        bool m_IsOnGround;
        protected Color m_Color;
        /// <summary>
        /// Holds the bottom edge of the last resolved bounds. A tile counts as ground only when
        /// this value was less than or equal to the tile's top, which is above it because Y grows
        /// downward. Every collision handler reads and overwrites it.
        /// </summary>
        float m_PreviousBottom;
        
        #region Traps positions and bounding rectangles
        
        // Equipped trap
        float m_cloudMovement = 0f;
        /// <summary>
        /// Update copies player.Position here after GetTrapLocation. The Phaseshift, Flashlight,
        /// Hoverboard and Umbrella physics methods place their trap relative to it, so those traps
        /// keep following the player instead of staying where GetTrapLocation put them.
        /// </summary>
        protected Vector2 m_equippedTrapPosition;
        /// <summary>
        /// Hitbox offset and size relative to the sprite's top-left corner. Every trap's bounding
        /// rectangle uses it, and only LoadContent sets it.
        /// </summary>
        Rectangle m_LocalBounds;
        
        /// <summary>
        /// Subtracting the shared sprite origin from the position gives the sprite's top-left
        /// corner, which is rounded to whole pixels before the local-bounds offset is added.
        /// Example: position (200, 300), origin (32, 64) and local bounds (10, 20, 100, 40) give
        /// left 168 + 10 = 178 and top 236 + 20 = 256, so the rectangle is (178, 256, 100, 40).
        /// </summary>
        public Rectangle PhaseshiftBoundingRectangle
        {
            get
            {
                int left = (int)Math.Round(m_PhaseshiftPosition.X - m_Sprite.Origin.X) + m_LocalBounds.X;
                int top = (int)Math.Round(m_PhaseshiftPosition.Y - m_Sprite.Origin.Y) + m_LocalBounds.Y;

                return new Rectangle(left, top, m_LocalBounds.Width, m_LocalBounds.Height);
            }
        }

        /// <summary>
        /// Built the same way as PhaseshiftBoundingRectangle, anchored at m_FanPosition.
        /// HandleFanCollisions reads it again after every push, so later tiles are tested against
        /// the moved box.
        /// </summary>
        public Rectangle FanBoundingRectangle
        {
            get
            {
                int left = (int)Math.Round(m_FanPosition.X - m_Sprite.Origin.X) + m_LocalBounds.X;
                int top = (int)Math.Round(m_FanPosition.Y - m_Sprite.Origin.Y) + m_LocalBounds.Y;

                return new Rectangle(left, top, m_LocalBounds.Width, m_LocalBounds.Height);
            }
        }

        /// <summary>
        /// Built the same way as PhaseshiftBoundingRectangle, from m_FlashlightPosition.
        /// </summary>
        public Rectangle FlashlightBoundingRectangle
        {
            get
            {
                int left = (int)Math.Round(m_FlashlightPosition.X - m_Sprite.Origin.X) + m_LocalBounds.X;
                int top = (int)Math.Round(m_FlashlightPosition.Y - m_Sprite.Origin.Y) + m_LocalBounds.Y;

                return new Rectangle(left, top, m_LocalBounds.Width, m_LocalBounds.Height);
            }
        }

        /// <summary>
        /// Built the same way as PhaseshiftBoundingRectangle, from m_HoverboardPosition.
        /// </summary>
        public Rectangle HoverboardBoundingRectangle
        {
            get
            {
                int left = (int)Math.Round(m_HoverboardPosition.X - m_Sprite.Origin.X) + m_LocalBounds.X;
                int top = (int)Math.Round(m_HoverboardPosition.Y - m_Sprite.Origin.Y) + m_LocalBounds.Y;

                return new Rectangle(left, top, m_LocalBounds.Width, m_LocalBounds.Height);
            }
        }

        /// <summary>
        /// Built the same way as PhaseshiftBoundingRectangle, from m_CloudPosition.
        /// HandleCloudCollisions resolves against it.
        /// </summary>
        public Rectangle CloudBoundingRectangle
        {
            get
            {
                int left = (int)Math.Round(m_CloudPosition.X - m_Sprite.Origin.X) + m_LocalBounds.X;
                int top = (int)Math.Round(m_CloudPosition.Y - m_Sprite.Origin.Y) + m_LocalBounds.Y;

                return new Rectangle(left, top, m_LocalBounds.Width, m_LocalBounds.Height);
            }
        }

        /// <summary>
        /// Built the same way as PhaseshiftBoundingRectangle, from m_UmbrellaPosition.
        /// </summary>
        public Rectangle UmbrellaBoundingRectangle
        {
            get
            {
                int left = (int)Math.Round(m_UmbrellaPosition.X - m_Sprite.Origin.X) + m_LocalBounds.X;
                int top = (int)Math.Round(m_UmbrellaPosition.Y - m_Sprite.Origin.Y) + m_LocalBounds.Y;

                return new Rectangle(left, top, m_LocalBounds.Width, m_LocalBounds.Height);
            }
        }

        /// <summary>
        /// Built the same way as PhaseshiftBoundingRectangle, from m_StopPosition.
        /// HandleStopCollisions resolves against it.
        /// </summary>
        public Rectangle StopBoundingRectangle
        {
            get
            {
                int left = (int)Math.Round(m_StopPosition.X - m_Sprite.Origin.X) + m_LocalBounds.X;
                int top = (int)Math.Round(m_StopPosition.Y - m_Sprite.Origin.Y) + m_LocalBounds.Y;

                return new Rectangle(left, top, m_LocalBounds.Width, m_LocalBounds.Height);
            }
        }

        /// <summary>
        /// Unlike the other trap boxes, this one is reshaped after the usual corner calculation.
        /// HandleLadderCollisions uses it.
        /// </summary>
        public Rectangle LadderBoundingRectangle
        {
            get
            {
                int left = (int)Math.Round(m_LadderPosition.X - m_Sprite.Origin.X) + m_LocalBounds.X;
                int top = (int)Math.Round(m_LadderPosition.Y - m_Sprite.Origin.Y) + m_LocalBounds.Y;

                // Trims 42 from each side, raises the top by 86 and grows the height by the same
                // 86, so the bottom edge stays where the plain box would end. With the example
                // values from PhaseshiftBoundingRectangle this gives (220, 170, 16, 126), and the
                // bottom is 170 + 126 = 296 = 256 + 40. The width stays positive only while
                // m_LocalBounds.Width is above 84.
                return new Rectangle(left + 42, top - 86, m_LocalBounds.Width - 84, m_LocalBounds.Height + 86);
            }
        }

        /// <summary>
        /// Built the same way as PhaseshiftBoundingRectangle, from m_BombPosition.
        /// HandleBombCollisions resolves against it.
        /// </summary>
        public Rectangle BombBoundingRectangle
        {
            get
            {
                int left = (int)Math.Round(m_BombPosition.X - m_Sprite.Origin.X) + m_LocalBounds.X;
                int top = (int)Math.Round(m_BombPosition.Y - m_Sprite.Origin.Y) + m_LocalBounds.Y;

                return new Rectangle(left, top, m_LocalBounds.Width, m_LocalBounds.Height);
            }
        }

        // Traps
        protected Vector2 m_BrainrechargePosition;
        /// <summary>
        /// Each trap's position is Draw's sprite anchor and the base of that trap's bounding
        /// rectangle. GetTrapLocation seeds a trap's position while its set flag is up and its
        /// timer is still zero.
        /// </summary>
        protected Vector2 m_PhaseshiftPosition;
        protected Vector2 m_FanPosition;
        protected Vector2 m_FlashlightPosition;
        protected Vector2 m_HoverboardPosition;
        protected Vector2 m_CloudPosition;
        protected Vector2 m_UmbrellaPosition;
        protected Vector2 m_StopPosition;
        protected Vector2 m_LadderPosition;
        protected Vector2 m_BombPosition;
        
        #endregion       

        #region Traps times management
        
        // Traps' times for game HUD management and audible duration
        protected float m_BrainrechargeTime = 0f;
        /// <summary>
        /// Seconds since the trap's first drawn frame. Draw adds elapsed time while the trap is
        /// active. Zero means the trap has not started, and GetTrapLocation and the sound check in
        /// Draw both test for it with exact equality.
        /// </summary>
        protected float m_PhaseshiftTime = 0f;
        protected float m_FanTime = 0f;
        protected float m_FlashlightTime = 0f;
        protected float m_HoverboardTime = 0f;
        protected float m_CloudTime = 0f;
        protected float m_UmbrellaTime = 0f;
        protected float m_StopTime = 0f;
        protected float m_LadderTime = 0f;
        protected float m_BombTime = 0f;
        /// <summary>
        /// Holds the largest trap timer Draw has seen. While it is above zero Draw clears every
        /// m_WasSetting flag, and nothing in this class lowers it.
        /// </summary>
        float m_TrapTime = 0f;

        #region Expose traps times
        
        /// <summary>
        /// With a value of zero, Draw treats the trap as inactive unless its m_WasSetting flag is
        /// set. Any positive value keeps Draw counting it up and, for the drawn traps, drawing it.
        /// </summary>
        public float BrainrechargeTime 
        {
            get { return m_BrainrechargeTime; }
            set { m_BrainrechargeTime = value; }
        }
        
        public float PhaseshiftTime 
        {
            get { return m_PhaseshiftTime; }
            set { m_PhaseshiftTime = value; }
        }
        
        public float FanTime 
        {
            get { return m_FanTime; }
            set { m_FanTime = value; }
        }
        
        public float FlashlightTime 
        {
            get { return m_FlashlightTime; }
            set { m_FlashlightTime = value; }
        }
        
        public float HoverboardTime 
        {
            get { return m_HoverboardTime; }
            set { m_HoverboardTime = value; }
        }
        
        public float CloudTime 
        {
            get { return m_CloudTime; }
            set { m_CloudTime = value; }
        }
        
        public float UmbrellaTime 
        {
             get { return m_UmbrellaTime; }
             set { m_UmbrellaTime = value; }
        }
        
        public float StopTime 
        {
            get { return m_StopTime; }
            set { m_StopTime = value; }
        }
        
        public float LadderTime 
        {
            get { return m_LadderTime; }
            set { m_LadderTime = value; }
        }
        
        public float BombTime 
        {
            get { return m_BombTime; }
            set { m_BombTime = value; }
        }
        #endregion
        #endregion

        #region Trap ability management

        // Selecting traps
        #region Trap parameters
        
        protected bool m_IsSettingBrainrecharge = false;
        /// <summary>
        /// GetInput recomputes each m_IsSetting flag on every call from the held set button. The
        /// m_WasSetting flag is the copy Draw latches at its end, and it is the m_WasSetting flag
        /// that starts a trap's timer on the following Draw.
        /// </summary>
        protected bool m_WasSettingBrainrecharge = false;

        protected bool m_IsSettingPhaseshift = false;
        protected bool m_WasSettingPhaseshift = false;

        protected bool m_IsSettingFan = false;
        protected bool m_WasSettingFan = false;

        protected bool m_IsSettingFlashlight = false;
        protected bool m_WasSettingFlashlight = false;

        protected bool m_IsSettingHoverboard = false;
        protected bool m_WasSettingHoverboard = false;

        protected bool m_IsSettingCloud = false;
        protected bool m_WasSettingCloud = false;

        protected bool m_IsSettingUmbrella = false;
        protected bool m_WasSettingUmbrella = false;

        protected bool m_IsSettingStop = false;
        protected bool m_WasSettingStop = false;

        protected bool m_IsSettingLadder = false;
        protected bool m_WasSettingLadder = false;

        protected bool m_IsSettingBomb = false;
        protected bool m_WasSettingBomb = false;

        /// <summary>
        /// One-shot flags: GetInput raises them from the held select inputs and clears them in the
        /// same call once it has moved the selection.
        /// </summary>
        protected bool m_IsSelectingLeftTrap = false;
        protected bool m_IsSelectingRightTrap = false;
        /// <summary>
        /// Gates that GetInput clears after each move. A gate opens again only when all three
        /// inputs for its direction are up, so a held button moves the selection once and then
        /// waits for m_selectTimer to run out.
        /// </summary>
        protected bool m_IsSelectLeftAllowed = false;
        protected bool m_IsSelectRightAllowed = false;

        #endregion
        #region Keys and buttons
        
        /// <summary>
        /// Tab on the keyboard stands in for the set trigger, and Z and C stand in for the left and
        /// right select buttons. Each direction accepts either its D-pad button or its shoulder
        /// button.
        /// </summary>
        protected readonly Buttons m_SetTrapButton = Buttons.RightTrigger;
        protected readonly Buttons m_SelectLeftTrapButton = Buttons.DPadLeft;
        protected readonly Buttons m_SelectRightTrapButton = Buttons.DPadRight;
        protected readonly Buttons m_SelectLeft2TrapButton = Buttons.LeftShoulder;
        protected readonly Buttons m_SelectRight2TrapButton = Buttons.RightShoulder;

        /// <summary>
        /// The field initializer reads InputState.globalPlayerIndex once, when the trap is
        /// constructed, so later changes to it do not reach this instance.
        /// </summary>
        PlayerIndex controllingPlayerIndex = InputState.globalPlayerIndex;
        #endregion
        /// <summary>
        /// Starts at BRAINRECHARGE_SELECTED. The setter takes any value. A value outside 1 to 10
        /// matches no branch in GetInput, so no trap can be set until a select press wraps it: 0
        /// pressed left becomes -1 and wraps to 10, and 15 pressed right becomes 16 and wraps to 1.
        /// </summary>
        int m_selectTrap = 1;
        public int SelectTrap
        {
            get { return m_selectTrap; }
            set { m_selectTrap = value; }
        }

        // Evaluate the button and key pressed to set the appropriate trap.
        protected virtual void GetInput()
        {
            // Both devices are polled on every call, and a set or select input counts if either
            // device reports it.
            GamePadState gamepadState = GamePad.GetState(controllingPlayerIndex);
            KeyboardState keyboardState = Keyboard.GetState();

            // Reset trap flags
            m_IsSettingBrainrecharge = false;
            // Clearing all ten flags first, together with the else-if chain below, leaves at most
            // one m_IsSetting flag true: the one matching m_selectTrap.
            m_IsSettingPhaseshift = false;
            m_IsSettingFan = false;
            m_IsSettingFlashlight = false;
            m_IsSettingHoverboard = false;
            m_IsSettingCloud = false;
            m_IsSettingUmbrella = false;
            m_IsSettingStop = false;      
            m_IsSettingLadder = false;
            m_IsSettingBomb = false;

            // A trap can be flagged only while it is selected and the player's ammo for it is
            // above zero. This method reads the ammo but does not change it, however long the
            // button is held.
            if (m_selectTrap == BRAINRECHARGE_SELECTED) 
            {
                if (m_TrapLevel.Player.BrainrechargeAmmo > 0)
                    m_IsSettingBrainrecharge = gamepadState.IsButtonDown(m_SetTrapButton) || keyboardState.IsKeyDown(Keys.Tab);
                else
                    m_IsSettingBrainrecharge = false;
            }
            else if (m_selectTrap == PHASESHIFT_SELECTED)
            {
                if (m_TrapLevel.Player.PhaseshiftAmmo > 0)
                    m_IsSettingPhaseshift = gamepadState.IsButtonDown(m_SetTrapButton) || keyboardState.IsKeyDown(Keys.Tab);
                else
                    m_IsSettingPhaseshift = false;
            }
            else if (m_selectTrap == FAN_SELECTED)
            {
                if (m_TrapLevel.Player.FanAmmo > 0)
                    m_IsSettingFan = gamepadState.IsButtonDown(m_SetTrapButton) || keyboardState.IsKeyDown(Keys.Tab);
                else
                    m_IsSettingFan = false;
            }
            else if (m_selectTrap == FLASHLIGHT_SELECTED)
            {
                if (m_TrapLevel.Player.FlashlightAmmo > 0)
                    m_IsSettingFlashlight = gamepadState.IsButtonDown(m_SetTrapButton) || keyboardState.IsKeyDown(Keys.Tab);
                else
                    m_IsSettingFlashlight = false;
            }
            else if (m_selectTrap == HOVERBOARD_SELECTED)
            {
                if (m_TrapLevel.Player.HoverboardAmmo > 0)
                    m_IsSettingHoverboard = gamepadState.IsButtonDown(m_SetTrapButton) || keyboardState.IsKeyDown(Keys.Tab);
                else
                    m_IsSettingHoverboard = false;
            }
            else if (m_selectTrap == CLOUD_SELECTED)
            {
                if (m_TrapLevel.Player.CloudAmmo > 0)
                    m_IsSettingCloud = gamepadState.IsButtonDown(m_SetTrapButton) || keyboardState.IsKeyDown(Keys.Tab);
                else
                    m_IsSettingCloud = false;
            }
            else if (m_selectTrap == UMBRELLA_SELECTED)
            {
                if (m_TrapLevel.Player.UmbrellaAmmo > 0)
                    m_IsSettingUmbrella = gamepadState.IsButtonDown(m_SetTrapButton) || keyboardState.IsKeyDown(Keys.Tab);
                else
                    m_IsSettingUmbrella = false;
            }
            else if (m_selectTrap == STOP_SELECTED)
            {
                if (m_TrapLevel.Player.StopAmmo > 0)
                    m_IsSettingStop = gamepadState.IsButtonDown(m_SetTrapButton) || keyboardState.IsKeyDown(Keys.Tab);
                else
                    m_IsSettingStop = false;
            }
            else if (m_selectTrap == LADDER_SELECTED)
            {
                if (m_TrapLevel.Player.LadderAmmo > 0)
                    m_IsSettingLadder = gamepadState.IsButtonDown(m_SetTrapButton) || keyboardState.IsKeyDown(Keys.Tab);
                else
                    m_IsSettingLadder = false;
            }
            else if (m_selectTrap == BOMB_SELECTED)
            {
                if (m_TrapLevel.Player.BombAmmo > 0)
                    m_IsSettingBomb = gamepadState.IsButtonDown(m_SetTrapButton) || keyboardState.IsKeyDown(Keys.Tab);
                else
                    m_IsSettingBomb = false;
            }

            // Allow a new selection once the select buttons are released
            if (gamepadState.IsButtonUp(m_SelectLeftTrapButton) && keyboardState.IsKeyUp(Keys.Z) && gamepadState.IsButtonUp(m_SelectLeft2TrapButton))
                m_IsSelectLeftAllowed = true;
            if (gamepadState.IsButtonUp(m_SelectRightTrapButton) && keyboardState.IsKeyUp(Keys.C) && gamepadState.IsButtonUp(m_SelectRight2TrapButton))
                m_IsSelectRightAllowed = true;

            // The selection moves either on a fresh press after release or, while a button stays
            // held, whenever m_selectTimer has run out. Update subtracts elapsed time after this
            // call, so holding Z steps the selection left about every 0.15 seconds.
            if (m_IsSelectLeftAllowed || m_selectTimer <= TimeSpan.Zero)
                m_IsSelectingLeftTrap = gamepadState.IsButtonDown(m_SelectLeftTrapButton) || keyboardState.IsKeyDown(Keys.Z) || gamepadState.IsButtonDown(m_SelectLeft2TrapButton);
            if (m_IsSelectRightAllowed || m_selectTimer <= TimeSpan.Zero)
                m_IsSelectingRightTrap = gamepadState.IsButtonDown(m_SelectRightTrapButton) || keyboardState.IsKeyDown(Keys.C) || gamepadState.IsButtonDown(m_SelectRight2TrapButton);

            // Cycle through the traps
            if (m_IsSelectingLeftTrap)
            {
                // Left steps down and wraps. From 1 (BRAINRECHARGE_SELECTED) it goes to 0, which
                // is below the minimum, so it becomes 10 (BOMB_SELECTED).
                m_selectTrap--;
                if (m_selectTrap < BRAINRECHARGE_SELECTED)
                    m_selectTrap = BOMB_SELECTED;
                // Clearing the flag and the gate and re-arming the timer keeps the same press from
                // moving the selection again on the next frame.
                m_IsSelectingLeftTrap = false;
                m_IsSelectLeftAllowed = false;
                m_selectTimer = TimeSpan.FromSeconds(.15);
            }
            // Right steps up and wraps from 10 to 1. If left and right are both pressed in one
            // call, the two steps cancel, but the timer is still set to 0.15 seconds.
            if (m_IsSelectingRightTrap)
            {
                m_selectTrap++;
                if (m_selectTrap > BOMB_SELECTED)
                    m_selectTrap = BRAINRECHARGE_SELECTED;
                m_IsSelectingRightTrap = false;
                m_IsSelectRightAllowed = false;
                m_selectTimer = TimeSpan.FromSeconds(.15);
            }
        }
        #endregion

        // Trap physics constants
        protected readonly float m_MaxMoveSpeed = 2000.0f;
        /// <summary>
        /// The drag factors multiply X velocity once per call rather than per second. Nothing in
        /// this class adds X velocity, so it only decays: 100 becomes 58 after one grounded call
        /// and about 34 after two.
        /// </summary>
        protected readonly float m_GroundDragFactor = 0.58f;
        protected readonly float m_AirDragFactor = 0.65f;
        protected readonly float m_GravityAcceleration = 3500.0f;
        /// <summary>
        /// Gravity adds 3500 × elapsed to Y velocity, and the clamp holds it between -600 and 600.
        /// With 1/60-second steps that is about 58 per call, so the cap is reached after 11 calls.
        /// </summary>
        protected readonly float m_MaxFallSpeed = 600.0f;
        // Time delay on switching between traps.
        TimeSpan m_selectTimer;

        // Sets the local bounds and the initial selection delay
        public void LoadContent(int width, int top, int left, int height)
        {
            // The parameters arrive as width, top, left, height, but the Rectangle constructor
            // takes x, y, width, height, so they are reordered here. Callers must pass them in
            // this method's order.
            m_LocalBounds = new Rectangle(left, top, width, height);
            // The initial 0.12-second delay means a select button already held when content loads
            // does nothing until it is released or the delay runs out.
            m_selectTimer = TimeSpan.FromSeconds(.12);
        }

        /// <summary>
        /// Order matters here. GetInput must run first so GetTrapLocation sees this frame's
        /// m_IsSetting flags. m_equippedTrapPosition and the select timer are updated after both
        /// calls.
        /// </summary>
        public virtual void Update(GameTime gameTime, Player player)
        {
            GetInput();

            // These locals are handed to GetTrapLocation, which fills tileX and tileY from the
            // bomb's position.
            float posX = 0;
            int tileX = 0;
            int tileY = 0;

            // player.LastDirection multiplies the 100-unit horizontal offset that GetTrapLocation
            // gives the forward-placed traps.
            GetTrapLocation(player.Position, player.LastDirection, posX, ref tileX, ref tileY);            
            m_equippedTrapPosition = player.Position;
            // The timer is decremented after GetInput, so a 0.15 value set this frame is first
            // tested on the next call, by which time one frame's time has already been taken off.
            m_selectTimer -= gameTime.ElapsedGameTime;
        }
        /// <summary>
        /// Not simulated. Each call pins the trap 25 units below the player's position as of the
        /// last Update.
        /// </summary>
        public virtual void ApplyPhaseshiftPhysics(GameTime gameTime)
        {
            m_PhaseshiftPosition = m_equippedTrapPosition + new Vector2(0, 25.0f);
        }

        /// <summary>
        /// Velocity is updated first, then applied to the position, then the result is rounded and
        /// pushed out of tiles. Comparing against previousPosition afterward zeroes any axis with
        /// no net change. For example, a fan resting on a tile is pushed back to its old Y, so its
        /// Y velocity is cleared instead of building up.
        /// </summary>
        public virtual void ApplyFanPhysics(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            Vector2 previousPosition = m_FanPosition;

            // Base velocity is a combination of horizontal movement control and
            // acceleration downward due to gravity.
            m_TrapVelocity.Y = MathHelper.Clamp(m_TrapVelocity.Y + m_GravityAcceleration * elapsed, -m_MaxFallSpeed, m_MaxFallSpeed);

            // m_IsOnGround reflects the previous collision pass, whichever trap's handler ran it.
            if (m_IsOnGround)
                m_TrapVelocity.X *= m_GroundDragFactor;
            else
                m_TrapVelocity.X *= m_AirDragFactor;
            // Prevent the trap from moving faster than its top speed.            
            m_TrapVelocity.X = MathHelper.Clamp(m_TrapVelocity.X, -m_MaxMoveSpeed, m_MaxMoveSpeed);

            // Apply velocity.
            m_FanPosition += m_TrapVelocity * elapsed;

            // Snap the position to integers to avoid tearing the graphics
            m_FanPosition = new Vector2((float)Math.Round(m_FanPosition.X), (float)Math.Round(m_FanPosition.Y));

            // Take care of collisions
            HandleFanCollisions();

            // If the position did not change then velocity shall be 0.
            if (m_FanPosition.X == previousPosition.X)
                m_TrapVelocity.X = 0;
            if (m_FanPosition.Y == previousPosition.Y)
                m_TrapVelocity.Y = 0;
        }

        /// <summary>
        /// Follows the player exactly; the zero offset leaves the position equal to
        /// m_equippedTrapPosition.
        /// </summary>
        public virtual void ApplyFlashlightPhysics(GameTime gameTime)
        {
            m_FlashlightPosition = m_equippedTrapPosition + new Vector2(0, 0f);
        }

        /// <summary>
        /// The hoverboard is placed at the player's position on every call, like the flashlight.
        /// </summary>
        public virtual void ApplyHoverboardPhysics(GameTime gameTime)
        {
            m_HoverboardPosition = m_equippedTrapPosition;
        }

        /// <summary>
        /// Drifts down a fixed 0.05 units per call, with no elapsed-time scaling and no rounding,
        /// so 20 calls move it one unit. This method applies no collision handling.
        /// </summary>
        public virtual void ApplyCloudPhysics(GameTime gameTime)
        {
            m_cloudMovement = 0.05f;
            m_CloudPosition += new Vector2(0, m_cloudMovement);
        }

        /// <summary>
        /// Each call holds the umbrella 40 units above the player's position.
        /// </summary>
        public virtual void ApplyUmbrellaPhysics(GameTime gameTime)
        {
            m_UmbrellaPosition = m_equippedTrapPosition + new Vector2(0, -40f);
        }

        /// <summary>
        /// Same integration as ApplyFanPhysics, applied to m_StopPosition and resolved by
        /// HandleStopCollisions. It uses the same m_TrapVelocity as the other falling traps.
        /// </summary>
        public virtual void ApplyStopPhysics(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            Vector2 previousPosition = m_StopPosition;

            // Base velocity is a combination of horizontal movement control and
            // acceleration downward due to gravity.
            m_TrapVelocity.Y = MathHelper.Clamp(m_TrapVelocity.Y + m_GravityAcceleration * elapsed, -m_MaxFallSpeed, m_MaxFallSpeed);

            if (m_IsOnGround)
                m_TrapVelocity.X *= m_GroundDragFactor;
            else
                m_TrapVelocity.X *= m_AirDragFactor;
            // Prevent the trap from moving faster than its top speed.            
            m_TrapVelocity.X = MathHelper.Clamp(m_TrapVelocity.X, -m_MaxMoveSpeed, m_MaxMoveSpeed);

            // Apply velocity.
            m_StopPosition += m_TrapVelocity * elapsed;

            // Snap the position to integers to avoid tearing the graphics
            m_StopPosition = new Vector2((float)Math.Round(m_StopPosition.X), (float)Math.Round(m_StopPosition.Y));

            // Take care of collisions
            HandleStopCollisions();

            // If the position did not change then velocity shall be 0.
            if (m_StopPosition.X == previousPosition.X)
                m_TrapVelocity.X = 0;
            if (m_StopPosition.Y == previousPosition.Y)
                m_TrapVelocity.Y = 0;
        }

        /// <summary>
        /// Same integration as ApplyFanPhysics. Its collision handler treats solid tiles only as
        /// surfaces to land on, so the ladder stops on tiles it falls onto but is never pushed
        /// sideways.
        /// </summary>
        public virtual void ApplyLadderPhysics(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            Vector2 previousPosition = m_LadderPosition;

            // Base velocity is a combination of horizontal movement control and
            // acceleration downward due to gravity.
            m_TrapVelocity.Y = MathHelper.Clamp(m_TrapVelocity.Y + m_GravityAcceleration * elapsed, -m_MaxFallSpeed, m_MaxFallSpeed);

            if (m_IsOnGround)
                m_TrapVelocity.X *= m_GroundDragFactor;
            else
                m_TrapVelocity.X *= m_AirDragFactor;
            // Prevent the trap from moving faster than its top speed.            
            m_TrapVelocity.X = MathHelper.Clamp(m_TrapVelocity.X, -m_MaxMoveSpeed, m_MaxMoveSpeed);

            // Apply velocity.
            m_LadderPosition += m_TrapVelocity * elapsed;

            // Snap the position to integers to avoid tearing the graphics
            m_LadderPosition = new Vector2((float)Math.Round(m_LadderPosition.X), (float)Math.Round(m_LadderPosition.Y));

            // Take care of collisions
            HandleLadderCollisions();

            // If the position did not change then velocity shall be 0.
            if (m_LadderPosition.X == previousPosition.X)
                m_TrapVelocity.X = 0;
             if (m_LadderPosition.Y == previousPosition.Y)
                m_TrapVelocity.Y = 0;
        }

        /// <summary>
        /// Same integration as ApplyFanPhysics, applied to m_BombPosition. The resulting bomb
        /// position is also what GetTrapLocation turns into tile coordinates.
        /// </summary>
        public virtual void ApplyBombPhysics(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            Vector2 previousPosition = m_BombPosition;

            // Base velocity is a combination of horizontal movement control and
            // acceleration downward due to gravity.
            m_TrapVelocity.Y = MathHelper.Clamp(m_TrapVelocity.Y + m_GravityAcceleration * elapsed, -m_MaxFallSpeed, m_MaxFallSpeed);

            if (m_IsOnGround)
                m_TrapVelocity.X *= m_GroundDragFactor;
            else
                m_TrapVelocity.X *= m_AirDragFactor;
                                        
            // Prevent the trap from moving faster than its top speed.            
            m_TrapVelocity.X = MathHelper.Clamp(m_TrapVelocity.X, -m_MaxMoveSpeed, m_MaxMoveSpeed);

            // Apply velocity.
            m_BombPosition += m_TrapVelocity * elapsed ;

            // Snap the position to integers to avoid tearing the graphics
            m_BombPosition = new Vector2((float)Math.Round(m_BombPosition.X), (float)Math.Round(m_BombPosition.Y));
            
            // Take care of collisions
            HandleBombCollisions();

            // If the position did not change then velocity shall be 0.
            if (m_BombPosition.X == previousPosition.X)
                m_TrapVelocity.X = 0;

            if (m_BombPosition.Y == previousPosition.Y)
                m_TrapVelocity.Y = 0;
        }

        /// <summary>
        /// Pushes the fan's box out of each non-passable tile it overlaps, one tile at a time. It
        /// reads the box again after every push, so the next tile is tested against the corrected
        /// position.
        /// </summary>
        void HandleFanCollisions()
        {
            // Get the trap's bounding rectangle and find neighboring tiles.      
            Rectangle bounds = FanBoundingRectangle;
            // Converts pixel edges to an inclusive range of tiles; Right and Bottom are exclusive
            // edges, hence ceiling minus one. With a tile width of 40, a box from 178 to 222 spans
            // tiles 4 to 5, and a right edge of exactly 240 still ends at tile 5.
            int leftTile = (int)Math.Floor((float)bounds.Left / Tile.Width);
            int rightTile = (int)Math.Ceiling(((float)bounds.Right / Tile.Width)) - 1;
            int topTile = (int)Math.Floor((float)bounds.Top / Tile.Height);
            int bottomTile = (int)Math.Ceiling(((float)bounds.Bottom / Tile.Height)) - 1;

            // Reset flag to search for ground collision.
            m_IsOnGround = false;

            // For each potentially colliding tile,
            for (int y = topTile; y <= bottomTile; ++y)
            {
                for (int x = leftTile; x <= rightTile; ++x)
                {
                    // If this tile is collidable,
                    TileCollision collision = m_TrapLevel.GetCollision(x, y);
                    // Platforms stop the trap only when it comes from above. They always take the
                    // Y branch, and there a push happens only if m_PreviousBottom was at or above
                    // the tile's top, which also sets m_IsOnGround. Impassable tiles push on
                    // either axis.
                    if (collision != TileCollision.Passable)
                    {
                        // Determine collision depth (with direction) and magnitude.
                        Rectangle tileBounds = m_TrapLevel.GetBounds(x, y);
                        Vector2 depth = bounds.GetIntersectionDepth(tileBounds);

                        // A zero depth is skipped, so only a nonzero depth from
                        // GetIntersectionDepth moves the trap.
                        if (depth != Vector2.Zero)
                        {
                            // The axis with the smaller overlap is resolved. For a depth of (-3,
                            // 12), 12 is not less than 3, so an impassable tile pushes the trap -3
                            // along X.
                            float absDepthX = Math.Abs(depth.X);
                            float absDepthY = Math.Abs(depth.Y);

                            // Resolve the collision along the shallow axis.
                            if (absDepthY < absDepthX || collision == TileCollision.Platform)
                            {
                                // If we crossed the top of a tile, we are on the ground.
                                if (m_PreviousBottom <= tileBounds.Top)
                                    m_IsOnGround = true;

                                // Ignore platforms, unless we are on the ground.
                                if (collision == TileCollision.Impassable || m_IsOnGround)
                                {
                                    // Resolve the collision along the Y axis.
                                    m_FanPosition = new Vector2(m_FanPosition.X, m_FanPosition.Y + depth.Y);
                                    // Perform further collisions with the new bounds.
                                    bounds = FanBoundingRectangle;
                                }
                            }
                            else if (collision == TileCollision.Impassable) // Ignore platforms.
                            {
                                // Resolve the collision along the X axis.
                                m_FanPosition = new Vector2(m_FanPosition.X + depth.X, m_FanPosition.Y);

                                // Perform further collisions with the new bounds.
                                bounds = FanBoundingRectangle;
                            }
                        }
                    }
                }
            }
            // Save the new bounds bottom.
            m_PreviousBottom = bounds.Bottom;
        }

        /// <summary>
        /// Same resolution as HandleFanCollisions, applied to m_CloudPosition through
        /// CloudBoundingRectangle. Like the other handlers, it overwrites the shared m_IsOnGround
        /// and m_PreviousBottom.
        /// </summary>
        void HandleCloudCollisions()
        {
            // Get the trap's bounding rectangle and find neighboring tiles.
            Rectangle bounds = CloudBoundingRectangle;
            int leftTile = (int)Math.Floor((float)bounds.Left / Tile.Width);
            int rightTile = (int)Math.Ceiling(((float)bounds.Right / Tile.Width)) - 1;
            int topTile = (int)Math.Floor((float)bounds.Top / Tile.Height);
            int bottomTile = (int)Math.Ceiling(((float)bounds.Bottom / Tile.Height)) - 1;

            // Reset flag to search for ground collision.
            m_IsOnGround = false;

            // For each potentially colliding tile,
            for (int y = topTile; y <= bottomTile; ++y)
            {
                for (int x = leftTile; x <= rightTile; ++x)
                {
                    // If this tile is collidable,
                    TileCollision collision = m_TrapLevel.GetCollision(x, y);
                    if (collision != TileCollision.Passable)
                    {
                        // Determine collision depth (with direction) and magnitude.
                        Rectangle tileBounds = m_TrapLevel.GetBounds(x, y);
                        Vector2 depth = bounds.GetIntersectionDepth(tileBounds);

                        if (depth != Vector2.Zero)
                        {
                            float absDepthX = Math.Abs(depth.X);
                            float absDepthY = Math.Abs(depth.Y);

                            // Resolve the collision along the shallow axis.
                            if (absDepthY < absDepthX || collision == TileCollision.Platform)
                            {
                                // If we crossed the top of a tile, we are on the ground.
                                if (m_PreviousBottom <= tileBounds.Top)
                                    m_IsOnGround = true;

                                // Ignore platforms, unless we are on the ground.
                                if (collision == TileCollision.Impassable || m_IsOnGround)
                                {
                                    // Resolve the collision along the Y axis.
                                    m_CloudPosition = new Vector2(m_CloudPosition.X, m_CloudPosition.Y + depth.Y);
                                     // Perform further collisions with the new bounds.
                                    bounds = CloudBoundingRectangle;
                                }
                            }
                            else if (collision == TileCollision.Impassable) // Ignore platforms.
                            {
                                // Resolve the collision along the X axis.
                                m_CloudPosition = new Vector2(m_CloudPosition.X + depth.X, m_CloudPosition.Y);

                                // Perform further collisions with the new bounds.
                                bounds = CloudBoundingRectangle;
                            }
                        }
                    }
                }
            }
            // Save the new bounds bottom.
            m_PreviousBottom = bounds.Bottom;
        }

        /// <summary>
        /// Same resolution as HandleFanCollisions, applied to m_StopPosition. ApplyStopPhysics
        /// calls it after rounding.
        /// </summary>
        void HandleStopCollisions()
        {
            // Get the trap's bounding rectangle and find neighboring tiles.
            Rectangle bounds = StopBoundingRectangle;
            int leftTile = (int)Math.Floor((float)bounds.Left / Tile.Width);
            int rightTile = (int)Math.Ceiling(((float)bounds.Right / Tile.Width)) - 1;
            int topTile = (int)Math.Floor((float)bounds.Top / Tile.Height);
            int bottomTile = (int)Math.Ceiling(((float)bounds.Bottom / Tile.Height)) - 1;

            // Reset flag to search for ground collision.
            m_IsOnGround = false;

            // For each potentially colliding tile,
            for (int y = topTile; y <= bottomTile; ++y)
            {
                for (int x = leftTile; x <= rightTile; ++x)
                {
                    // If this tile is collidable,
                    TileCollision collision = m_TrapLevel.GetCollision(x, y);
                    if (collision != TileCollision.Passable)
                    {
                        // Determine collision depth (with direction) and magnitude.
                        Rectangle tileBounds = m_TrapLevel.GetBounds(x, y);
                        Vector2 depth = bounds.GetIntersectionDepth(tileBounds);

                        if (depth != Vector2.Zero)
                        {
                            float absDepthX = Math.Abs(depth.X);
                            float absDepthY = Math.Abs(depth.Y);

                            // Resolve the collision along the shallow axis.
                            if (absDepthY < absDepthX || collision == TileCollision.Platform)
                            {
                                // If we crossed the top of a tile, we are on the ground.
                                if (m_PreviousBottom <= tileBounds.Top)
                                    m_IsOnGround = true;

                                // Ignore platforms, unless we are on the ground.
                                if (collision == TileCollision.Impassable || m_IsOnGround)
                                {
                                    // Resolve the collision along the Y axis.
                                    m_StopPosition = new Vector2(m_StopPosition.X, m_StopPosition.Y + depth.Y);
                                    // Perform further collisions with the new bounds.
                                    bounds = StopBoundingRectangle;
                                }
                            }
                            else if (collision == TileCollision.Impassable) // Ignore platforms.
                            {
                                // Resolve the collision along the X axis.
                                m_StopPosition = new Vector2(m_StopPosition.X + depth.X, m_StopPosition.Y);

                                // Perform further collisions with the new bounds.
                                bounds = StopBoundingRectangle;
                            }
                        }
                    }
                }
            }
            // Save the new bounds bottom.
            m_PreviousBottom = bounds.Bottom;
        }

        /// <summary>
        /// A variant of HandleFanCollisions that changes tile types before resolving, and uses the
        /// taller, narrower LadderBoundingRectangle.
        /// </summary>
        void HandleLadderCollisions()
        {
            // Get the trap's bounding rectangle and find neighboring tiles.
            Rectangle bounds = LadderBoundingRectangle;
            int leftTile = (int)Math.Floor((float)bounds.Left / Tile.Width);
            int rightTile = (int)Math.Ceiling(((float)bounds.Right / Tile.Width)) - 1;
            int topTile = (int)Math.Floor((float)bounds.Top / Tile.Height);
            int bottomTile = (int)Math.Ceiling(((float)bounds.Bottom / Tile.Height)) - 1;

            // Reset flag to search for ground collision.
            m_IsOnGround = false;

            // For each potentially colliding tile,
            for (int y = topTile; y <= bottomTile; ++y)
            {
                for (int x = leftTile; x <= rightTile; ++x)
                {
                    // If this tile is collidable,
                    TileCollision collision = m_TrapLevel.GetCollision(x, y);
                    // Platform tiles are treated as passable, so the ladder falls through them.
                    if (collision == TileCollision.Platform)
                        collision = TileCollision.Passable;

                    if (collision != TileCollision.Passable)
                    {
                        // Determine collision depth (with direction) and magnitude.
                        collision = TileCollision.Platform;
                        // Every remaining solid tile has just been relabelled Platform, so the
                        // Impassable checks below never match. Resolution is always along Y, and
                        // only when m_PreviousBottom was at or above the tile's top. Once one tile
                        // sets m_IsOnGround in a call, later overlapping tiles in the same call
                        // are pushed along Y as well.
                        Rectangle tileBounds = m_TrapLevel.GetBounds(x, y);
                        Vector2 depth = bounds.GetIntersectionDepth(tileBounds);

                        if (depth != Vector2.Zero)
                        {
                            float absDepthX = Math.Abs(depth.X);
                            float absDepthY = Math.Abs(depth.Y);

                            // Resolve the collision along the shallow axis.
                            if (absDepthY < absDepthX || collision == TileCollision.Platform)
                            {
                                // If we crossed the top of a tile, we are on the ground.
                                if (m_PreviousBottom <= tileBounds.Top)
                                    m_IsOnGround = true;

                                // Ignore platforms, unless we are on the ground.
                                if (collision == TileCollision.Impassable || m_IsOnGround)
                                {
                                    // Resolve the collision along the Y axis.
                                    m_LadderPosition = new Vector2(m_LadderPosition.X, m_LadderPosition.Y + depth.Y);
                                    // Perform further collisions with the new bounds.
                                    bounds = LadderBoundingRectangle;
                                }
                            }
                            else if (collision == TileCollision.Impassable) // Ignore platforms.
                            {
                                // Resolve the collision along the X axis.
                                m_LadderPosition = new Vector2(m_LadderPosition.X + depth.X, m_LadderPosition.Y);

                                // Perform further collisions with the new bounds.
                                bounds = LadderBoundingRectangle;
                            }
                        }
                    }
                }
            }
            // Save the new bounds bottom.
            m_PreviousBottom = bounds.Bottom;
        }

        /// <summary>
        /// Same resolution as HandleFanCollisions, applied to m_BombPosition. The position it
        /// leaves is the one GetTrapLocation reads for tile coordinates.
        /// </summary>
        void HandleBombCollisions()
        {
            // Get the trap's bounding rectangle and find neighboring tiles.
            Rectangle bounds = BombBoundingRectangle;
            int leftTile = (int)Math.Floor((float)bounds.Left / Tile.Width);
            int rightTile = (int)Math.Ceiling(((float)bounds.Right / Tile.Width)) - 1;
            int topTile = (int)Math.Floor((float)bounds.Top / Tile.Height);
            int bottomTile = (int)Math.Ceiling(((float)bounds.Bottom / Tile.Height)) - 1;

            // Reset flag to search for ground collision.
            m_IsOnGround = false;

            // For each potentially colliding tile,
            for (int y = topTile; y <= bottomTile; ++y)
            {
                for (int x = leftTile; x <= rightTile; ++x)
                {
                    // If this tile is collidable,
                    TileCollision collision = m_TrapLevel.GetCollision(x, y);
                    if (collision != TileCollision.Passable)
                    {
                        // Determine collision depth (with direction) and magnitude.
                        Rectangle tileBounds = m_TrapLevel.GetBounds(x, y);
                        Vector2 depth = bounds.GetIntersectionDepth(tileBounds);

                        if (depth != Vector2.Zero)
                        {
                            float absDepthX = Math.Abs(depth.X);
                            float absDepthY = Math.Abs(depth.Y);

                            // Resolve the collision along the shallow axis.
                            if (absDepthY < absDepthX || collision == TileCollision.Platform)
                            {
                                // If we crossed the top of a tile, we are on the ground.
                                if (m_PreviousBottom <= tileBounds.Top)
                                    m_IsOnGround = true;

                                // Ignore platforms, unless we are on the ground.
                                if (collision == TileCollision.Impassable || m_IsOnGround)
                                {
                                    // Resolve the collision along the Y axis.
                                    m_BombPosition = new Vector2(m_BombPosition.X, m_BombPosition.Y + depth.Y);
                                    // Perform further collisions with the new bounds.
                                    bounds = BombBoundingRectangle;
                                }
                            }
                            else if (collision == TileCollision.Impassable) // Ignore platforms.
                            {
                                // Resolve the collision along the X axis.
                                m_BombPosition = new Vector2(m_BombPosition.X + depth.X, m_BombPosition.Y);

                                // Perform further collisions with the new bounds.
                                bounds = BombBoundingRectangle;
                            }
                        }
                    }
                }
            }
            // Save the new bounds bottom.
            m_PreviousBottom = bounds.Bottom;
        }

        /// <summary>
        /// Advances the trap timers as well as drawing, so the timers move only while Draw is
        /// called. A trap is active when its m_WasSetting flag is set or its timer is above zero.
        /// Trace for the fan: Update flags it and this Draw latches m_WasSettingFan at its end. The
        /// next Draw sees the flag with FanTime 0, plays the sound, sets FanTime to one frame's
        /// time and draws. From then on FanTime above zero keeps the fan running.
        /// </summary>
        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Keep trap time during a while
            if (m_WasSettingBrainrecharge || m_BrainrechargeTime > 0)
            {
                // Play sound on creation
                if (m_BrainrechargeTime == 0) m_SetBrainrechargeSound.Play();

                // Brainrecharge draws nothing but still keeps a timer and raises m_TrapTime, so it
                // also stops the flag latch at the end of Draw.
                m_BrainrechargeTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (m_TrapTime < m_BrainrechargeTime)
                    m_TrapTime = m_BrainrechargeTime;

                // Instant effect, no trap persistence on scene so nothing to draw
            }

            if (m_WasSettingPhaseshift || m_PhaseshiftTime > 0)
            {
                // Play sound on creation
                if (m_PhaseshiftTime == 0) m_SetPhaseshiftSound.Play();
                m_PhaseshiftTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (m_TrapTime < m_PhaseshiftTime)
                    m_TrapTime = m_PhaseshiftTime;
                // All traps share the single m_Sprite, so each block selects its animation
                // immediately before drawing.
                m_Sprite.PlayAnimation(m_PhaseshiftAnimation);
                m_Sprite.Draw(gameTime, spriteBatch, m_PhaseshiftPosition, SpriteEffects.None);
            }

            if (m_WasSettingFan || m_FanTime > 0)
            {
                // Play sound on creation
                if (m_FanTime == 0) m_SetFanSound.Play();
                m_FanTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (m_TrapTime < m_FanTime)
                    m_TrapTime = m_FanTime;
                m_Sprite.PlayAnimation(m_FanAnimation);
                m_Sprite.Draw(gameTime, spriteBatch, m_FanPosition, SpriteEffects.None);
            }

            if (m_WasSettingFlashlight || m_FlashlightTime > 0)
            {
                // Play sound on creation
                if (m_FlashlightTime == 0) m_SetFlashlightSound.Play();
                // Flashlight is timed and raises m_TrapTime, like Brainrecharge, but draws nothing
                // here.
                m_FlashlightTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (m_TrapTime < m_FlashlightTime)
                    m_TrapTime = m_FlashlightTime;
            }

            if (m_WasSettingHoverboard || m_HoverboardTime > 0)
            {
                // Play sound on creation
                if (m_HoverboardTime == 0) m_SetHoverboardSound.Play();
                m_HoverboardTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (m_TrapTime < m_HoverboardTime)
                    m_TrapTime = m_HoverboardTime;
                m_Sprite.PlayAnimation(m_HoverboardAnimation);
                m_Sprite.Draw(gameTime, spriteBatch, m_HoverboardPosition, SpriteEffects.None);
            }

            if (m_WasSettingCloud || m_CloudTime > 0)
            {
                // Play sound on creation
                if (m_CloudTime == 0) m_SetCloudSound.Play();
                // The cloud is drawn at its unrounded position, which ApplyCloudPhysics moves in
                // steps of 0.05.
                m_CloudTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (m_TrapTime < m_CloudTime)
                    m_TrapTime = m_CloudTime;
                m_Sprite.PlayAnimation(m_CloudAnimation);
                m_Sprite.Draw(gameTime, spriteBatch, m_CloudPosition, SpriteEffects.None);
            }

            if (m_WasSettingUmbrella || m_UmbrellaTime > 0)
            {
                // Play sound on creation
                if (m_UmbrellaTime == 0) m_SetUmbrellaSound.Play();
                m_UmbrellaTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (m_TrapTime < m_UmbrellaTime)
                    m_TrapTime = m_UmbrellaTime;
                m_Sprite.PlayAnimation(m_UmbrellaAnimation);
                m_Sprite.Draw(gameTime, spriteBatch, m_UmbrellaPosition, SpriteEffects.None);
            }

            if (m_WasSettingStop || m_StopTime > 0)
            {
                // Play sound on creation
                if (m_StopTime == 0) m_SetStopSound.Play();
                m_StopTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (m_TrapTime < m_StopTime)
                    m_TrapTime = m_StopTime;
                m_Sprite.PlayAnimation(m_StopAnimation);
                m_Sprite.Draw(gameTime, spriteBatch, m_StopPosition, SpriteEffects.None);
            }

            if (m_WasSettingLadder || m_LadderTime > 0)
            {
                // Play sound on creation
                if (m_LadderTime == 0) m_SetLadderSound.Play();
                m_LadderTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (m_TrapTime < m_LadderTime)
                    m_TrapTime = m_LadderTime;
                m_Sprite.PlayAnimation(m_LadderAnimation);
                m_Sprite.Draw(gameTime, spriteBatch, m_LadderPosition, SpriteEffects.None);
            }

            if (m_WasSettingBomb || m_BombTime > 0)
            {
                // Play sound on creation
                if (m_BombTime == 0) m_SetBombSound.Play();
                m_BombTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (m_TrapTime < m_BombTime)
                    m_TrapTime = m_BombTime;
                m_Sprite.PlayAnimation(m_BombAnimation);
                m_Sprite.Draw(gameTime, spriteBatch, m_BombPosition, SpriteEffects.None);
            }

            // Update trap flags
            if (m_TrapTime <= 0)
            {
                // Flags latch only while no timer has started. The first latched trap raises
                // m_TrapTime above zero on the next Draw. After that, the else branch clears all
                // ten flags on every call, because nothing here lowers m_TrapTime.
                m_WasSettingBrainrecharge = m_IsSettingBrainrecharge;
                m_WasSettingPhaseshift = m_IsSettingPhaseshift;
                m_WasSettingFan = m_IsSettingFan;
                m_WasSettingFlashlight = m_IsSettingFlashlight;
                m_WasSettingHoverboard = m_IsSettingHoverboard;
                m_WasSettingCloud = m_IsSettingCloud;
                m_WasSettingUmbrella = m_IsSettingUmbrella;
                m_WasSettingStop = m_IsSettingStop;
                m_WasSettingLadder = m_IsSettingLadder;
                m_WasSettingBomb = m_IsSettingBomb;
            }
            else
            {
                // While m_TrapTime is above zero, this method ignores a held set button and no new
                // trap can latch.
                m_WasSettingBrainrecharge = false;
                m_WasSettingPhaseshift = false;
                m_WasSettingFan = false;
                m_WasSettingFlashlight = false;
                m_WasSettingHoverboard = false;
                m_WasSettingCloud = false;
                m_WasSettingUmbrella = false;
                m_WasSettingStop = false;
                m_WasSettingLadder = false;
                m_WasSettingBomb = false;
            }
        }

        /// <summary>
        /// Seeds the start position of each trap whose set flag is up and whose timer is still
        /// zero. A trap therefore follows the player each frame while the button is held, and stops
        /// being moved here once Draw starts its timer.
        /// </summary>
        void GetTrapLocation(Vector2 playerPosition, int playerDirection, float posX, ref int tileX, ref int tileY)
        {
            // Sets trap initial position depending on player.
            if (m_IsSettingBrainrecharge && m_BrainrechargeTime == 0) 
            {
                m_BrainrechargePosition.Y = playerPosition.Y;
                m_BrainrechargePosition.X = playerPosition.X;
            }
            if (m_IsSettingPhaseshift && m_PhaseshiftTime == 0)
            {
                m_PhaseshiftPosition.Y = playerPosition.Y;
                m_PhaseshiftPosition.X = playerPosition.X;
            }
            if (m_IsSettingFan && m_FanTime == 0)
            {
                // Forward-placed traps start 30 units up and 100 units along the direction
                // multiplier: a player at (400, 500) with direction -1 gives (300, 470).
                m_FanPosition.Y = playerPosition.Y - 30;
                m_FanPosition.X = playerPosition.X + 100 * playerDirection;
            }
            if (m_IsSettingFlashlight && m_FlashlightTime == 0)
            {
                m_FlashlightPosition.Y = playerPosition.Y;
                m_FlashlightPosition.X = playerPosition.X;
            }
            if (m_IsSettingHoverboard && m_HoverboardTime == 0)
            {
                m_HoverboardPosition.Y = playerPosition.Y;
                m_HoverboardPosition.X = playerPosition.X;
            }
            if (m_IsSettingCloud && m_CloudTime == 0)
            {
                m_CloudPosition.Y = playerPosition.Y - 30;
                m_CloudPosition.X = playerPosition.X + 100 * playerDirection;
            }
            if (m_IsSettingUmbrella && m_UmbrellaTime == 0)
            {
                m_UmbrellaPosition.Y = playerPosition.Y;
                m_UmbrellaPosition.X = playerPosition.X;
            }
            if (m_IsSettingStop && m_StopTime == 0)
            {
                m_StopPosition.Y = playerPosition.Y - 30;
                m_StopPosition.X = playerPosition.X + 100 * playerDirection;
            }
            if (m_IsSettingLadder && m_LadderTime == 0)
            {
                // The ladder starts 150 units up instead of 30, and ApplyLadderPhysics then pulls
                // it down under gravity.
                m_LadderPosition.Y = playerPosition.Y - 150;
                m_LadderPosition.X = playerPosition.X + 100 * playerDirection;
            }
            if (m_IsSettingBomb && m_BombTime == 0)
            {
                m_BombPosition.Y = playerPosition.Y - 30;
                m_BombPosition.X = playerPosition.X + 100 * playerDirection;
            }
            // Tile coordinates always come from the bomb's position, whichever trap is set,
            // shifted right by half the local-bounds width. With X 300 and width 45, integer
            // division adds 22 to give 322, and a tile width of 40 gives tileX 8. posX is a value
            // parameter, so only tileX and tileY reach the caller, through ref.
            posX = m_BombPosition.X + m_LocalBounds.Width/2;
            tileX = (int)Math.Floor(posX / Tile.Width);
            // Y uses the bomb's Y with no half-height shift, so tileY is the row containing the
            // bomb's anchor point.
            tileY = (int)Math.Floor(m_BombPosition.Y / Tile.Height);
        }
    }
}
