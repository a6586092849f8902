/*
 * Two match kinds, TurnBased as 0 and RealTime as 1.
 */
using UnityEngine;

public enum GK_MatchType{
	TurnBased,
	RealTime
	}
