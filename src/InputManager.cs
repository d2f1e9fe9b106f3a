/*
 * Gives InputManager one lazily created shared instance through the generic singleton base, and
 * adds no members of its own.
 */
using UnityEngine;

public class InputManager : MonoBehaviourSingleton<InputManager> {

}
