/*
 * Names six scenes as enum constants, valued zero through five in order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


namespace FenveFen
{
    public enum Scenes
    {
        InitScene,
        OBTAVEL_Splash,
        Push,
        MainScene,
        RateMeScene,
        game
    }
}
