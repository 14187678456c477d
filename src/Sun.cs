/*
 * Runs the match clock while in play, ends the game on the single frame the one-shot timer
 * completes, and grows the sun with match progress.
 */
using UnityEngine;

public class Sun : MonoBehaviour
{
    [SerializeField] float matchTime = 180.0f;
    [SerializeField] float maxSunSize = 3.0f;

    public TimerOnce matchTimer;

    private void Awake()
    {
        matchTimer = new TimerOnce(matchTime);
    }

    private void Update()
    {
        if (GameLogic.gameState != GameLogic.GameState.IN_GAME)
            return;

        if(matchTimer.Tick(Time.deltaTime))
		{
            GameLogic gameLogic = FindObjectOfType<GameLogic>();
            gameLogic.OnGameOver();
        }

        // Scale goes from 1 at the start to 1 + maxSunSize, 4 by default, at the end.
        transform.localScale = Vector3.one * (1.0f + matchTimer.GetProgression() * maxSunSize);
    }
}
