/*
 * Wraps XNA keyboard and gamepad polling in getters that return 1 when a key, button or stick
 * direction is active and 0 otherwise. Every getter takes a fresh snapshot from Keyboard or
 * GamePad when it is called, so results reflect the current moment and keep no memory of earlier
 * presses. Pad getters without a number in their name read the pad stored in useControlPad. That
 * pad starts as player one and changes through setUseControlPad, while the numbered Start and
 * connection checks each read one fixed pad.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace WindowsGame1
{
    class ControlState
    {
        /// <summary>
        /// Pad read by the unnumbered getPad methods; it starts as PlayerIndex.One and changes only
        /// through setUseControlPad.
        /// </summary>
        private PlayerIndex useControlPad;
        /// <summary>
        /// Both state fields are filled once when the object is built and then overwritten by each
        /// getter, so they hold only the latest poll. Nothing compares against an earlier poll, so
        /// a held key or button reports 1 on every call.
        /// </summary>
        KeyboardState keyState = Keyboard.GetState();
        GamePadState gamePadState = GamePad.GetState(PlayerIndex.One);
        
        public ControlState()
        {
            useControlPad = PlayerIndex.One;
        }
        /// <summary>
        /// Always returns 1; the new pad is used from the next unnumbered pad getter onward,
        /// including getPadLeftStickX.
        /// </summary>
        public int setUseControlPad(PlayerIndex iuseControlPad)
        {
            useControlPad = iuseControlPad;
            return 1;
        }
        public PlayerIndex getUseControlPad()
        {
            return (this.useControlPad);
        }
        /// <summary>
        /// Each keyboard getter takes its own fresh snapshot, so calling two getters in one frame
        /// reads two separate snapshots rather than one shared one.
        /// </summary>
        public int getEnterState()
        {
            keyState = Keyboard.GetState();
            if (keyState.IsKeyDown(Keys.Enter)){ return (1); }
            return (0);
        }
        public int getSpaceState()
        {
            keyState = Keyboard.GetState();
            if (keyState.IsKeyDown(Keys.Space)) { return (1); }
            return (0);
        }
        public int getRightState()
        {
            keyState = Keyboard.GetState();
            if (keyState.IsKeyDown(Keys.Right)) { return (1); }
            return (0);
        }
        public int getLeftState()
        {
            keyState = Keyboard.GetState();
            if (keyState.IsKeyDown(Keys.Left)) { return (1); }
            return (0);
        }
        public int getUpState()
        {
            keyState = Keyboard.GetState();
            if (keyState.IsKeyDown(Keys.Up)) { return (1); }
            return (0);
        }
        public int getDownState()
        {
            keyState = Keyboard.GetState();
            if (keyState.IsKeyDown(Keys.Down)) { return (1); }
            return (0);
        }
        public int getZState()
        {
            keyState = Keyboard.GetState();
            if (keyState.IsKeyDown(Keys.Z)) { return (1); }
            return (0);
        }
        public int getXState()
        {
            keyState = Keyboard.GetState();
            if (keyState.IsKeyDown(Keys.X)) { return (1); }
            return (0);
        }


        /// <summary>
        /// Reads the pad chosen by setUseControlPad rather than a fixed one.
        /// </summary>
        public int getPadStartButton()
        {
            gamePadState = GamePad.GetState(this.useControlPad);
            if (gamePadState.Buttons.Start == ButtonState.Pressed) { return (1); }
            return (0);
        }
        public int getPadAButton()
        {
            gamePadState = GamePad.GetState(this.useControlPad);
            if (gamePadState.Buttons.A == ButtonState.Pressed) { return (1); }
            return (0);
        }
        public int getPadBButton()
        {
            gamePadState = GamePad.GetState(this.useControlPad);
            if (gamePadState.Buttons.B == ButtonState.Pressed) { return (1); }
            return (0);
        }
        public int getPadXButton()
        {
            gamePadState = GamePad.GetState(this.useControlPad);
            if (gamePadState.Buttons.X == ButtonState.Pressed) { return (1); }
            return (0);
        }
        public int getPadYButton()
        {
            gamePadState = GamePad.GetState(this.useControlPad);
            if (gamePadState.Buttons.Y == ButtonState.Pressed) { return (1); }
            return (0);
        }
        public int getPadRightButton()
        {
            gamePadState = GamePad.GetState(this.useControlPad);
            // The direction-pad getters read DPad, whereas the face and shoulder getters read
            // Buttons.
            if (gamePadState.DPad.Right == ButtonState.Pressed) { return (1); }
            return (0);
        }
        public int getPadLeftButton()
        {
            gamePadState = GamePad.GetState(this.useControlPad);
            if (gamePadState.DPad.Left == ButtonState.Pressed) { return (1); }
            return (0);
        }
        public int getPadUpButton()
        {
            gamePadState = GamePad.GetState(this.useControlPad);
            if (gamePadState.DPad.Up == ButtonState.Pressed) { return (1); }
            return (0);
        }
        public int getPadDownButton()
        {
            gamePadState = GamePad.GetState(this.useControlPad);
            if (gamePadState.DPad.Down == ButtonState.Pressed) { return (1); }
            return (0);
        }
        public int getPadLBButton()
        {
            gamePadState = GamePad.GetState(this.useControlPad);
            if (gamePadState.Buttons.LeftShoulder == ButtonState.Pressed) { return (1); }
            return (0);
        }
        public int getPadRBButton()
        {
            gamePadState = GamePad.GetState(this.useControlPad);
            if (gamePadState.Buttons.RightShoulder == ButtonState.Pressed) { return (1); }
            return (0);
        }
        /// <summary>
        /// The stick direction tests compare each axis separately against 0.2. A stick at X 0.15
        /// counts as neither left nor right, and one at X 0.5, Y 0.3 counts as both right and up.
        /// </summary>
        public int getPadLeftStickRightOn()
        {
            gamePadState = GamePad.GetState(this.useControlPad);
            if (gamePadState.ThumbSticks.Left.X > 0.2f) { return (1); }
            return (0);
        }
        public int getPadLeftStickLeftOn()
        {
            gamePadState = GamePad.GetState(this.useControlPad);
            if (gamePadState.ThumbSticks.Left.X < -0.2f) { return (1); }
            return (0);
        }
        public int getPadLeftStickDownOn()
        {
            gamePadState = GamePad.GetState(this.useControlPad);
            // Down tests for a negative Y because in XNA pushing the stick up gives a positive Y.
            if (gamePadState.ThumbSticks.Left.Y < -0.2f) { return (1); }
            return (0);
        }
        public int getPadLeftStickUpOn()
        {
            gamePadState = GamePad.GetState(this.useControlPad);
            if (gamePadState.ThumbSticks.Left.Y > 0.2f) { return (1); }
            return (0);
        }
        /// <summary>
        /// Returns the raw horizontal axis without the 0.2 threshold, so small offsets near the
        /// centre pass through unchanged.
        /// </summary>
        public float getPadLeftStickX()
        {
            gamePadState = GamePad.GetState(this.useControlPad);
            return gamePadState.ThumbSticks.Left.X;
        }


        /// <summary>
        /// The numbered Start and connection checks each read their own fixed pad and ignore
        /// useControlPad, which lets a caller test all four pads before choosing one with
        /// setUseControlPad.
        /// </summary>
        public int getPad1StartButton()
        {
            gamePadState = GamePad.GetState(PlayerIndex.One);
            if (gamePadState.Buttons.Start == ButtonState.Pressed) { return (1); }
            return (0);
        }
        public int getPad2StartButton()
        {
            gamePadState = GamePad.GetState(PlayerIndex.Two);
            if (gamePadState.Buttons.Start == ButtonState.Pressed) { return (1); }
            return (0);
        }
        public int getPad3StartButton()
        {
            gamePadState = GamePad.GetState(PlayerIndex.Three);
            if (gamePadState.Buttons.Start == ButtonState.Pressed) { return (1); }
            return (0);
        }
        public int getPad4StartButton()
        {
            gamePadState = GamePad.GetState(PlayerIndex.Four);
            if (gamePadState.Buttons.Start == ButtonState.Pressed) { return (1); }
            return (0);
        }

        /// <summary>
        /// Returns 1 while pad one is connected; it still overwrites gamePadState with that pad's
        /// snapshot.
        /// </summary>
        public int IsPad1Connect()
        {
            gamePadState = GamePad.GetState(PlayerIndex.One);
            if (gamePadState.IsConnected == true) { return (1); }
            return (0);
        }
        public int IsPad2Connect()
        {
            gamePadState = GamePad.GetState(PlayerIndex.Two);
            if (gamePadState.IsConnected == true) { return (1); }
            return (0);
        }
        public int IsPad3Connect()
        {
            gamePadState = GamePad.GetState(PlayerIndex.Three);
            if (gamePadState.IsConnected == true) { return (1); }
            return (0);
        }
        public int IsPad4Connect()
        {
            gamePadState = GamePad.GetState(PlayerIndex.Four);
            if (gamePadState.IsConnected == true) { return (1); }
            return (0);
        }

    }

}
