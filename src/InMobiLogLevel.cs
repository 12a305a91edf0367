/*
 * Three log levels with explicit values: None 0, Debug 1, Verbose 2.
 */
using UnityEngine;

public enum InMobiLogLevel
{
	None = 0,
    Debug = 1,
	Verbose = 2
}
