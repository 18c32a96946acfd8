// Stand-in for UnityEngine's small enums, the Touch struct and the attributes: only the members the game's scripts use.
using System;

namespace UnityEngine
{
    public enum KeyCode { Escape = 27 }

    public enum Space { World, Self }

    public enum ForceMode { Force, Impulse }

    public enum RuntimePlatform { WindowsEditor, Android }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
        public AddComponentMenu(string menuName, int order) { }
    }
}
