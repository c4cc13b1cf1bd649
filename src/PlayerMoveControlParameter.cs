using UnityEngine;

/// <summary>
/// Move-control values of one fighter: where the Arrive and AppointVel run modes head. A struct,
/// as its siblings PlayerRunPara and PlayerRotatePara, so PlayerData holds it without creating it.
/// </summary>
public struct PlayerMoveControlParameter
{
    public Vector3 runDestination;

    public PlayerMoveControlParameter(PlayerMoveControlParameter copy)
    {
        runDestination = copy.runDestination;
    }
}
