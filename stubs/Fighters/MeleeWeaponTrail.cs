// Stand-in for outside code: the weapon-trail mesh between the blade's base and tip bones. It
// holds its ends and material; nothing is drawn.
using UnityEngine;

public class MeleeWeaponTrail : MonoBehaviour
{
	public Transform _base;
	public Transform _tip;
	public Material _material;
}
