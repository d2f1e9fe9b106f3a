/*
 * Log accepts a message and discards it; the body is empty.
 */
using UnityEngine;

public class Logger : MonoBehaviour {

	public static void Log(string message) {
	}
}
