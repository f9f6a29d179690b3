// Plain stand-in for the MouseOrbit camera script: only its enabled flag is used.
using UnityEngine;

public class MouseOrbit : MonoBehaviour { }
