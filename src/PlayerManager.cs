/*
 * Keeps the player's transform on a singleton, where PlayerController stores it and
 * SwitchInterruptor reads its position.
 */
using UnityEngine;

public class PlayerManager : Singleton<PlayerManager>
{
    [SerializeField]
    private Transform _playerTrans;

    public static Transform PlayerTrans => Instance._playerTrans;

    public static void SetPlayerTransform(Transform player)
    {
        Instance._playerTrans = player;
    }


    
}
