/*
 * Holds the shared topping state and forwards placement events by name to a configured object.
 */
using UnityEngine;

public class StateManager : MonoBehaviour
{
    public GameObject methodGO;
    public string methodToCall;

    public enum GameState
    {
        canNotTopping,
        canTopping
    }

    public GameState _gameState;

    public static StateManager _stateManager;

    // Use this for initialization
    private void Start()
    {
        _gameState = GameState.canNotTopping;
        // Set in Start, so other scripts must not read it before then.
        _stateManager = this;
    }

    public void MethodCall()
    {
        methodGO.SendMessage(methodToCall);
    }
}
