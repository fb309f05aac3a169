/*
 * Holds string keys shared by the game, one per constant.
 */
using UnityEngine;

public static class Constants
{
    public const string BGM = "bgm";
    public const string GAIN_SCORE = "gainscore";
    public const string HIT = "hit";
    public const string GAME_OVER = "gameover";
}
