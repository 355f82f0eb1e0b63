// Scene 1, the kitchen level, built in code (see Scenes.cs).
using UnityEngine;

public static partial class Scenes
{
    static void BuildKitchen()
    {
        BuildSoundManager();
    }
}
