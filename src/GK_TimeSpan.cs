/*
 * Three time ranges, TODAY, WEEK and ALL_TIME, valued 0 to 2 in order.
 */
using UnityEngine;

public enum GK_TimeSpan
	{
		TODAY,
		WEEK,
		ALL_TIME
	}
