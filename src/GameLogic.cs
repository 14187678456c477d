/*
 * Keeps the match state in one static field, which OnGameOver sets to GAME_OVER and which outlives
 * any instance.
 */
using UnityEngine;

public class GameLogic : MonoBehaviour
{
    public enum GameState
    {
        IN_GAME,
        GAME_OVER
    }

    public static GameState gameState = GameState.IN_GAME;

    public void OnGameOver()
    {
        gameState = GameState.GAME_OVER;
    }
}
