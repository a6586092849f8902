/*
 * Two send modes for match data, RELIABLE as 0 and UNRELIABLE as 1.
 */
using UnityEngine;


public enum GK_MatchSendDataMode
{
	RELIABLE,
	UNRELIABLE
}
