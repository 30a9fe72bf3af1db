/*
 * An empty behaviour that adds nothing to MonoBehaviour; the example's AI cars carry it.
 */
using UnityEngine;

public class AIRespawnController : MonoBehaviour
{
}
