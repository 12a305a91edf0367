/*
 * Four ping kinds, numbered zero to three: impression, click, goal success, goal failure.
 */
using UnityEngine;

public enum IMLTVPPingType
{	
    IMPRESSION,
    CLICK,
    GOAL_SUCCESS,
	GOAL_FAILURE
}
