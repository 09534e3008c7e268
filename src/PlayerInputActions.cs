using UnityEngine.InputSystem;

/// <summary>
/// The game's input actions, as the Input System generates them from its asset: the GamePlay map.
/// </summary>
public class PlayerInputActions
{
    public GamePlayActions GamePlay = new GamePlayActions();

    public class GamePlayActions
    {
        // Move1 is digital, so each axis reads exactly -1, 0 or 1.
        public InputAction Move1 = new InputAction("Move1");
        public InputAction Jump = new InputAction("Jump", binding: "<Keyboard>/space");
        public InputAction ESC = new InputAction("ESC", binding: "<Keyboard>/escape");
        public InputAction TALK = new InputAction("TALK", binding: "<Keyboard>/e");

        public GamePlayActions()
        {
            Move1.AddCompositeBinding("2DVector(mode=1)")
                .With("Up", "<Keyboard>/w")
                .With("Down", "<Keyboard>/s")
                .With("Left", "<Keyboard>/a")
                .With("Right", "<Keyboard>/d");
        }

        public void Enable()
        {
            Move1.Enable();
            Jump.Enable();
            ESC.Enable();
            TALK.Enable();
        }

        public void Disable()
        {
            Move1.Disable();
            Jump.Disable();
            ESC.Disable();
            TALK.Disable();
        }
    }
}
