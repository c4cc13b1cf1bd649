/*
 * Enum of outburst states, where InitState is 0, the default of an unset field.
 */
using UnityEngine;
namespace CommonGameFightingOutburst
{
    public enum GameFightingOutburstStates
    {
        InitState,
        PlayAni_BeforeSlow,
        PlayAni_IsSlowing,
        PlayAni_AfterSlow,
        FinishOutburst,
    }
}
