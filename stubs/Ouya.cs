// Stand-in for the console controller's plug-in (OuyaSDK, OuyaExampleCommon), a device: the host raises
// its events and sets its input.
using System.Collections.Generic;

public class OuyaSDK
{
    public interface IMenuButtonUpListener
    {
        void OuyaMenuButtonUp();
    }

    public interface IMenuAppearingListener
    {
        void OuyaMenuAppearing();
    }

    public interface IPauseListener
    {
        void OuyaOnPause();
    }

    public interface IResumeListener
    {
        void OuyaOnResume();
    }

    public enum KeyEnum
    {
        BUTTON_O,
        BUTTON_U,
        BUTTON_Y,
        BUTTON_A
    }

    public enum OuyaPlayer
    {
        player1,
        player2,
        player3,
        player4
    }

    private static readonly List<IMenuButtonUpListener> menuButtonUpListeners = new List<IMenuButtonUpListener>();
    private static readonly List<IMenuAppearingListener> menuAppearingListeners = new List<IMenuAppearingListener>();
    private static readonly List<IPauseListener> pauseListeners = new List<IPauseListener>();
    private static readonly List<IResumeListener> resumeListeners = new List<IResumeListener>();

    public static void registerMenuButtonUpListener(IMenuButtonUpListener listener)
    {
        Add(menuButtonUpListeners, listener);
    }

    public static void unregisterMenuButtonUpListener(IMenuButtonUpListener listener)
    {
        menuButtonUpListeners.Remove(listener);
    }

    public static void registerMenuAppearingListener(IMenuAppearingListener listener)
    {
        Add(menuAppearingListeners, listener);
    }

    public static void unregisterMenuAppearingListener(IMenuAppearingListener listener)
    {
        menuAppearingListeners.Remove(listener);
    }

    public static void registerPauseListener(IPauseListener listener)
    {
        Add(pauseListeners, listener);
    }

    public static void unregisterPauseListener(IPauseListener listener)
    {
        pauseListeners.Remove(listener);
    }

    public static void registerResumeListener(IResumeListener listener)
    {
        Add(resumeListeners, listener);
    }

    public static void unregisterResumeListener(IResumeListener listener)
    {
        resumeListeners.Remove(listener);
    }

    // Host side: raise an event to the listeners registered now (a copy, so listeners may unregister meanwhile).
    public static void RaiseMenuButtonUp()
    {
        foreach (IMenuButtonUpListener listener in menuButtonUpListeners.ToArray())
        {
            listener.OuyaMenuButtonUp();
        }
    }

    public static void RaiseMenuAppearing()
    {
        foreach (IMenuAppearingListener listener in menuAppearingListeners.ToArray())
        {
            listener.OuyaMenuAppearing();
        }
    }

    public static void RaisePause()
    {
        foreach (IPauseListener listener in pauseListeners.ToArray())
        {
            listener.OuyaOnPause();
        }
    }

    public static void RaiseResume()
    {
        foreach (IResumeListener listener in resumeListeners.ToArray())
        {
            listener.OuyaOnResume();
        }
    }

    // Host side: drop all listeners and all controller input.
    public static void Reset()
    {
        menuButtonUpListeners.Clear();
        menuAppearingListeners.Clear();
        pauseListeners.Clear();
        resumeListeners.Clear();
        OuyaExampleCommon.Reset();
    }

    private static void Add<T>(List<T> list, T listener)
    {
        if (listener != null && !list.Contains(listener))
        {
            list.Add(listener);
        }
    }
}

public class OuyaExampleCommon
{
    public static OuyaSDK.OuyaPlayer Player = OuyaSDK.OuyaPlayer.player1;

    private static readonly Dictionary<(OuyaSDK.OuyaPlayer, string), float> axes = new Dictionary<(OuyaSDK.OuyaPlayer, string), float>();
    private static readonly HashSet<(OuyaSDK.OuyaPlayer, OuyaSDK.KeyEnum)> pressed = new HashSet<(OuyaSDK.OuyaPlayer, OuyaSDK.KeyEnum)>();

    // Input only changes through the host side.
    public static void UpdateJoysticks()
    {
    }

    public static float GetAxis(string axis, OuyaSDK.OuyaPlayer player)
    {
        float value;
        return axes.TryGetValue((player, axis), out value) ? value : 0f;
    }

    public static bool GetButton(OuyaSDK.KeyEnum key, OuyaSDK.OuyaPlayer player)
    {
        return pressed.Contains((player, key));
    }

    // Host side: set input for a player (the first player when none is named).
    public static void SetAxis(string axis, float value, OuyaSDK.OuyaPlayer player = OuyaSDK.OuyaPlayer.player1)
    {
        axes[(player, axis)] = value;
    }

    public static void SetButton(OuyaSDK.KeyEnum key, bool down, OuyaSDK.OuyaPlayer player = OuyaSDK.OuyaPlayer.player1)
    {
        if (down)
        {
            pressed.Add((player, key));
        }
        else
        {
            pressed.Remove((player, key));
        }
    }

    // Host side: nothing pressed, all axes at rest, first player selected.
    public static void Reset()
    {
        axes.Clear();
        pressed.Clear();
        Player = OuyaSDK.OuyaPlayer.player1;
    }
}
