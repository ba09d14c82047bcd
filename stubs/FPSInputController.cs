// Stand-in for Unity's standard first-person input script: the game only sets its enabled flag,
// so here it is a bare behaviour.
using UnityEngine;

public class FPSInputController : MonoBehaviour
{
}
