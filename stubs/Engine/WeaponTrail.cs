// Stand-in for the third-party WeaponTrail script (a sword-trail mesh builder, not here): HeroStandBy
// only asks whether a renderer has one.
using UnityEngine;

public class WeaponTrail : MonoBehaviour
{
}
