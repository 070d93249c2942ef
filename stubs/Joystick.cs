// Stand-in for the engine's mobile sample on-screen joystick; the game only declares a field of this type.
public class Joystick : UnityEngine.MonoBehaviour
{
}
