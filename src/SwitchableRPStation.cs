/*
 * Keeps the base no-op Turn and has an empty trigger handler.
 */
using UnityEngine;

public class SwitchableRPStation : SwitchableObject
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        
    }
}
